/*
 * Click handler that switches the weapons controller to its Bombs pane and returns 0.
 */
using UnityEngine;

public class BombsButton : MonoBehaviour, IClickable
{
    public WeaponsController controller;

    #region IClickable Members

    public float Clicked()
    {
        controller.SwitchEnum(WeaponsPaneEnum.Bombs);
        return 0;
    }

    #endregion
}
