/*
 * Sells three grenades for 11 gold. Clicked compares the gold balance with 11 and opens the
 * purchase popup with GrenadeIIIBuy as its callback, or shows an info popup. GrenadeIIIBuy debits
 * 11, adds three to Global.Grenade and refreshes the HUD.
 */
using UnityEngine;

public class Buy3Grenade : MonoBehaviour, IClickable
{
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;
    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 11)
        {
            popupController.ShowBuyItemGoldPopup(11, GrenadeIIIBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.", null);
        }
        return 0;
    }

    void GrenadeIIIBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 11);
        Global.Grenade += 3;
        buyItemHUDController.UpdateAmount();
    }
}
