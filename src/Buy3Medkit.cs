/*
 * Sells three medkits for 8 gold. Clicked opens the purchase popup with MedkitIIIBuy as its
 * callback if at least 8 gold is held, and otherwise shows "Not enough Gold.". MedkitIIIBuy debits
 * 8, adds three medkits and updates the HUD.
 */
using UnityEngine;

public class Buy3Medkit : MonoBehaviour, IClickable
{
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;
    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 8)
        {
            popupController.ShowBuyItemGoldPopup(8, MedkitIIIBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.", null);
        }
        return 0;
    }

    void MedkitIIIBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 8);
        Global.Medkit += 3;
        buyItemHUDController.UpdateAmount();
    }
}
