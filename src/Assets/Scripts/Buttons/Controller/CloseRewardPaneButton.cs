/*
 * Click handler that hides the current menu, first setting tutorial page 1 when the tutorial is
 * on.
 */
using UnityEngine;

public class CloseRewardPaneButton : MonoBehaviour, IClickable
{
    public MenuController menucontroller;

    #region IClickable Members

    public float Clicked()
    {
        if (MenuController.IsTutorial)
        {
            MenuController.TutorialPage = 1;
        }
        menucontroller.HideCurrent();
        return 0;
    }

    #endregion
    
}
