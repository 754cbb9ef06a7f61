/*
 * Click handler that asks the guns menu controller to switch to the weapon at this button's Index.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class ButtonSwitchWeapon : MonoBehaviour, IClickable {

    public GunsMenuController controller;
    public int Index;
    #region IClickable Members

    public float Clicked()
    {
        controller.SwitchWeapon(Index);
        return 0;
    }

    #endregion
}
