/*
 * Boost slot button: on a locked slot a click offers to unlock it for gold, or shows a
 * not-enough-gold popup leading to the shop; on an unlocked slot it unequips that slot's boost.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class UnequipBoost : MonoBehaviour, IClickable
{
    public int slot;
    public MissionArmory missionArmory;

    #region IClickable Members

    public float Clicked()
    {
        if (!BoostData.GetBoostSlotUnlocked(slot))
        {
            //show buy
            int price = (int) (5*Mathf.Pow(2, slot - 1));
            // Price doubles per slot as 5 times 2 to the power slot minus 1: slot 1 costs 5, slot
            // 2 costs 10, slot 3 costs 20.
            if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= price)
            {
                missionArmory.popupcontroller.ShowBuyItemGoldPopup(price, UnlockBoostSlot, null, "Unlock extra boost slot?");
            }
            else
                missionArmory.popupcontroller.ShowBuyItemNoEnoughtGoldPopup(price, missionArmory.popupcontroller.GoToShop, null);
        }
        else
            missionArmory.UnequipBoost(slot);

        return 0;
    }

    /// <summary>
    /// Confirm callback: unlocks the slot, debits the same price recomputed from slot, then
    /// refreshes the armory slots and the upper bar.
    /// </summary>
    private void UnlockBoostSlot()
    {
        BoostData.BoostSlotUnlock(slot);
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), (int)(5 * Mathf.Pow(2, slot - 1)));
        missionArmory.BoostSlotUpdate();
        missionArmory.upperBarcontroller.UpdateStats();
    }

    #endregion
}
