/*
 * Click handler that switches the shop controller to this button's ShopEnum menu, returning 0.5.
 */
using UnityEngine;

public class ShopEnumButton : MonoBehaviour, IClickable
{
    public ShopController shopcontroller;
    public ShopEnum ShopEnum;

    #region IClickable Members

    public float Clicked()
    {
        shopcontroller.SwitchMenu(ShopEnum);
        return 0.5f;
    }

    #endregion
}
