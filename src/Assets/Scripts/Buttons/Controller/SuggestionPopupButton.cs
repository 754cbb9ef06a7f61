using System;
using UnityEngine;
using Math = System.Math;

/// <summary>
/// Forwards the click to the popup's CheckItSuggestionPopup.
/// </summary>
public class SuggestionPopupButton : MonoBehaviour, IClickable
{
    public PopupController popupController;

    #region IClickable Members

    public float Clicked()
    {
        popupController.CheckItSuggestionPopup();
        return 0;
    }

    #endregion
}
