/*
 * Medkit purchase button: a click opens a gold confirmation popup priced at 3 when the GoldCoins
 * balance covers it, or a not-enough-gold popup that leads to the shop.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class BuyOneMedKit : MonoBehaviour, IClickable {
    public PopupController popupController;
    public UpperBarcontroller upperBarcontroller;
    public MissionArmory missionArmory;

    #region IClickable Members

    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 3)
        {
            popupController.ShowBuyItemGoldPopup(3, BuyMedkit, null, "Are you sure you\n want buy Medkit?\n It will cost");
        }
        else
        {
            popupController.ShowBuyItemGoldPopup(3, popupController.GoToShop, null, "You don't have enough gold!");
        }
        return 0;
    }

    /// <summary>
    /// Confirm callback: debits 3 gold, adds one medkit and refreshes whichever views are linked.
    /// </summary>
    private void BuyMedkit()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 3);
        Global.Medkit++;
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
