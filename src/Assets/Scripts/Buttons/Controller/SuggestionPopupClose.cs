using System;
using UnityEngine;
using Math = System.Math;

/// <summary>
/// Forwards the click to the popup's CloseSuggestionPopup.
/// </summary>
public class SuggestionPopupClose : MonoBehaviour, IClickable
{
    public PopupController popupController;

    #region IClickable Members

    public float Clicked()
    {
        popupController.CloseSuggestionPopup();
        return 0;
    }

    #endregion
}
