/*
 * Grenade purchase button: a click opens a gold confirmation popup priced at 4 when the GoldCoins
 * balance covers it, or a not-enough-gold popup that leads to the shop.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class BuyOneGrenade : MonoBehaviour, IClickable
{
    public PopupController popupController;
    public UpperBarcontroller upperBarcontroller;
    public MissionArmory missionArmory;

    #region IClickable Members

    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 4)
        {
            popupController.ShowBuyItemGoldPopup(4, BuyGrenade, null, "Are you sure you\n want buy Grenade?\n It will cost");
        }
        else
        {
            popupController.ShowBuyItemGoldPopup(4, popupController.GoToShop, null, "You don't have enough gold!");
        }
        return 0;
    }

    /// <summary>
    /// Confirm callback: debits 4 gold, adds one grenade and refreshes whichever views are linked.
    /// </summary>
    private void BuyGrenade()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 4);
        Global.Grenade++;
        // Both views are optional; a null reference is skipped.
        if (upperBarcontroller != null)
        {
            upperBarcontroller.UpdateStats();
        }
        if (missionArmory != null)
        {
            missionArmory.BoostUpdate();
        }
    }

    #endregion
}
