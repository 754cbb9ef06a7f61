/*
 * Click handler that forwards each click to the popup controller's Button1 method and returns 0.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class Button1 : MonoBehaviour, IClickable {

    public PopupController popupController;

    #region IClickable Members

    public float Clicked()
    {
        popupController.Button1();
        return 0;
    }

    #endregion

}
