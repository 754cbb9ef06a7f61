/*
 * Click handler that switches the weapons controller to its Weapons pane and returns 0.
 */
using UnityEngine;

public class WeaponsButton : MonoBehaviour, IClickable
{
    public WeaponsController controller;

    #region IClickable Members

    public float Clicked()
    {
        controller.SwitchEnum(WeaponsPaneEnum.Weapons);
        return 0;
    }

    #endregion
}
