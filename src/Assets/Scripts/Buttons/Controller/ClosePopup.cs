/*
 * Click handler that clears Global.BackAction and then deactivates the assigned popup object.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class ClosePopup : MonoBehaviour, IClickable
{
    public GameObject Popup;

    #region IClickable Members

    public float Clicked()
    {

        Global.BackAction = null;

        Popup.SetActive(false);
        return 0;
    }

    #endregion
}
