/*
 * Click handler that asks the menu controller to show the options pane, returning 1.
 */
using UnityEngine;

public class OptionsButton : MonoBehaviour, IClickable
{
    public MenuController menuController;

    #region IClickable implementation


    public float Clicked()
    {

        menuController.ShowOptionsPane();
        return 1;
    }
    #endregion
}
