/*
 * Sells one medkit for 3 gold. Clicked opens the gold purchase popup with MedkitIBuy as its
 * callback when the balance is 3 or more, and shows "Not enough Gold." otherwise. MedkitIBuy
 * debits 3, adds one medkit and updates the HUD.
 */
using UnityEngine;

public class Buy1Medkit : MonoBehaviour, IClickable
{
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;
    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 3)
        {
            popupController.ShowBuyItemGoldPopup(3, MedkitIBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.", null);
        }
        return 0;
    }

    void MedkitIBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 3);
        Global.Medkit++;
        buyItemHUDController.UpdateAmount();
    }
}
