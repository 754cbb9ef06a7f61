/*
 * On click, sets the tutorial page to 4 while the tutorial runs, then calls UnlockWeapon on the
 * weapon controller.
 */
using UnityEngine;


public class WeaponUnlockButton : MonoBehaviour, IClickable
{
    public WeaponController weaponController;
    #region IClickable implementation

    public float Clicked()
    {
        if (MenuController.IsTutorial)
        {
            MenuController.TutorialPage = 4;
        }

        weaponController.UnlockWeapon();

        return 0;
    }

    #endregion
}
