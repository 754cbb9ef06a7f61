/*
 * Back click handler that runs and then clears a one-shot Global.BackAction when one is set, and
 * otherwise hides the current menu.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class BackButton : MonoBehaviour, IClickable
{
    public MenuController menuController;

    #region IClickable Members

    public float Clicked()
    {
        // In tutorial mode this moves the tutorial to page 11 and hides the current menu before
        // the normal back handling runs.
        if (MenuController.IsTutorial)
        {
            MenuController.TutorialPage = 11;
            menuController.HideCurrent();
        }
        if (Global.BackAction == null)
            menuController.HideCurrent();
        else
        {
            Global.BackAction();
            Global.BackAction = null;
        }
        return 0;
    }

    #endregion

}
