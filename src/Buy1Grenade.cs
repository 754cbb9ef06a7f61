/*
 * Sells one grenade for 4 gold. Clicked checks the gold balance and, if it is at least 4, opens
 * the purchase popup with GrenadeIBuy as its callback; otherwise it reports too little gold.
 * GrenadeIBuy debits 4, adds one grenade and refreshes the HUD count.
 */
using UnityEngine;

public class Buy1Grenade : MonoBehaviour, IClickable
{
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;
    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 4)
        {
            popupController.ShowBuyItemGoldPopup(4, GrenadeIBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.", null);
        }
        return 0;
    }

    void GrenadeIBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 4);
        Global.Grenade++;
        buyItemHUDController.UpdateAmount();
    }
}
