/*
 * Click handler that forwards each click to the popup controller's Button2 method and returns 0.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class Button2 : MonoBehaviour, IClickable {

    public PopupController popupController;

    #region IClickable Members

    public float Clicked()
    {
        popupController.Button2();
        return 0;
    }

    #endregion

}
