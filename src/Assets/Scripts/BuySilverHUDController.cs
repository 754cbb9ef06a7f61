/*
 * Shows a paused purchase HUD. Enabling it sets Time.timeScale to 0, shows the one-magazine cost
 * of whichever gun is selected, and refreshes the silver label now and after each completed
 * purchase. The handler is removed on disable.
 */
using UnityEngine;


public class BuySilverHUDController : MonoBehaviour
{
    public TextMesh SilverAmount;
    public TextMesh SliverCSCost;

    void OnEnable()
    {
        Time.timeScale = 0;
        UpdateCSCost();
        UpdateSilverAmount();
        Unibiller.onPurchaseComplete += UpdateSilverAmount;

    }

    void OnDisable()
    {
        Unibiller.onPurchaseComplete -= UpdateSilverAmount;
    }

    /// <summary>
    /// The default null lets OnEnable call this directly while it also serves as the
    /// onPurchaseComplete handler.
    /// </summary>
    void UpdateSilverAmount(PurchasableItem purchasableItem = null)
    {
        SilverAmount.text = "Your silver: ";
    }

    private void UpdateCSCost()
    {
        if (GameController.instance.playercontroller.weaponenum == WeaponEnum.Primary)
        {
            SliverCSCost.text = "I magazine cost : " + GameController.instance.playercontroller.PrimaryGun.CsCost;
        }
        else
        {
            SliverCSCost.text = "I magazine cost : " + GameController.instance.playercontroller.SecondaryGun.CsCost;
        }
    }
}
