/*
 * Sells ten medkits for 24 gold. Clicked opens the gold purchase popup with MedkitXBuy as its
 * callback only if the balance reaches 24; otherwise it shows an info popup. MedkitXBuy debits the
 * gold, adds ten to Global.Medkit and updates the HUD.
 */
using UnityEngine;

public class Buy10Medkit : MonoBehaviour, IClickable
{
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;

    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 24)
        {
            popupController.ShowBuyItemGoldPopup(24, MedkitXBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.", null);
        }
        return 0;
    }

    void MedkitXBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 24);
        Global.Medkit += 10;
        buyItemHUDController.UpdateAmount();
    }
}
