/*
 * Click handler that tells the guns menu controller to show its next page, returning 0.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class ButtonsNextWeapons : MonoBehaviour, IClickable {

    public GunsMenuController controller;
    #region IClickable Members

    public float Clicked()
    {
        controller.NextPage();
        return 0;
    }

    #endregion
}
