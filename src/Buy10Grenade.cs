/*
 * Sells ten grenades for 33 gold. Clicked opens the gold purchase popup only when the balance
 * covers the price, with GrenadeXBuy as its callback; otherwise it shows "Not enough Gold.".
 * GrenadeXBuy takes the gold, adds ten grenades to Global and refreshes the HUD.
 */
using UnityEngine;

public class Buy10Grenade : MonoBehaviour, IClickable
{
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;
    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 33)
        {
            popupController.ShowBuyItemGoldPopup(33, GrenadeXBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.", null);
        }
        return 0;
    }

    void GrenadeXBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 33);
        Global.Grenade += 10;
        buyItemHUDController.UpdateAmount();
    }
}
