/*
 * Click handler that switches the weapons controller to its Armors pane and returns 0.
 */
using UnityEngine;

public class ArmorsButton : MonoBehaviour, IClickable
{
    public WeaponsController controller;

    #region IClickable Members

    public float Clicked()
    {
        controller.SwitchEnum(WeaponsPaneEnum.Armors);
        return 0;
    }

    #endregion
}
