/*
 * Drives a mercenary screen made of a right-hand book panel that slides in, five portrait slots,
 * one 3D model per mercenary, and buttons to unlock, upgrade, hire or release the focused
 * mercenary. Show calls Init, which fills each Mercenary entry's ID and stats from MercenaryData,
 * and then UpdateMercenary, which restyles the slots, caches three prices for the focused entry
 * and picks which buttons appear. The purchase methods compare the Unibiller balance with those
 * cached prices and open a confirm popup whose callback debits coins, writes MercenaryData and
 * refreshes. SetFocus chooses the entry that every other method indexes.
 */
using System;
using UnityEngine;

public class MercenaryController : MonoBehaviour, IPane 
{
    public static MercenaryController instance;

    public MenuController menuController;
    public GameObject RightBook;

    public MecenaryDesc mercenaryDesc;

    public MercenaryPhoto Mercenary1;
    public MercenaryPhoto Mercenary2;
    public MercenaryPhoto Mercenary3;
    public MercenaryPhoto Mercenary4;
    public MercenaryPhoto Mercenary5;

    public GameObject MercenaryLocked;
    public GameObject ButtonUnlock;
    public GameObject ButtonUpgrade;
    public GameObject ButtonHire;
    public GameObject ButtonFree;
    public GameObject ButtonGoldUnlock;

    public TextMesh UnlockPrice;
    public TextMesh UpgradePrice;
    public TextMesh GoldUnlockPrice;
    public TextMesh UnlockLv;

    public AudioSource ShowHideAudio;

    /// <summary>
    /// Its integer value indexes mercenarys directly, so it must stay below that array's length;
    /// UpdateMercenary's switch also maps it to a Models slot.
    /// </summary>
    private MercenaryEnum MercenaryFocus;
    private MercenaryEnum Choosen;

    /// <summary>
    /// InitMercenary numbers the entries by their position, so element i gets ID i + 1.
    /// </summary>
    public Mercenary[] mercenarys;

    public GameObject Fade;

    public GameObject Model;
    /// <summary>
    /// The focus switch uses indexes 0 to 4, so at least five models are required; every refresh
    /// turns all of them off first.
    /// </summary>
    public GameObject[] Models;

    
    /// <summary>
    /// These three prices are cached by UpdateMercenary for the focused entry and read by the
    /// purchase methods and their confirm callbacks.
    /// </summary>
    private int MercenaryUpgradeCost;
    private int MercenaryUnlockCost;
    private int MercenaryGoldUnlockCost;
   

    public void Start()
    {
        // Assigned in Start, so the static reference is not set during other components' Awake.
        instance = this;
    }

    public float Show()
    {
        Debug.Log("+++ showbanner role");
        // A banner is requested while the pane is open, and Hide closes it.
        Adunion4Unity.Instance.ShowBanner("8");
        ShowHideAudio.Play();
        // The target is adjusted for the right side; Hide tweens the same panel to an adjusted x
        // of 760.
        iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(0f, 0f, 0f), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        Model.SetActive(true);
        Fade.SetActive(true);
        // Init must run before UpdateMercenary so that SetStats receives stats computed from the
        // current upgrade levels.
        Init();
        UpdateMercenary();
        return 0f;
    }

    public float Hide()
    {
        Debug.Log("+++ closebanner role");
        Adunion4Unity.Instance.CloseBanner();
        ShowHideAudio.Play();
        iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(760f, 0f, 0f), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        Model.SetActive(false);
        Fade.SetActive(false);
        return 0f;
    }

    public void Init()
    {
        InitMercenary();
    }

    public void UnlockMercenary()
    {
        // The check uses MercenaryUnlockCost as last cached by UpdateMercenary for the focused
        // entry.
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= MercenaryUnlockCost)
        {
           menuController.popupController.ShowBuyItemNormalPopup(MercenaryUnlockCost, UnlockMercenaryConfirm, null,"Are you sure you want to \n unlock?");
        }
        else
        {
            // When the balance is too low, the popup offers GoToShop instead of the purchase.
            menuController.popupController.ShowBuyItemNoEnoughtNormalPopup(MercenaryUnlockCost, menuController.popupController.GoToShop, null,"You don't have enough silver!");
        }
    }

    private void UnlockMercenaryConfirm()
    {
        Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), MercenaryUnlockCost);
        // Marks the focused entry's ID as bought; the following refresh swaps the unlock buttons
        // for hire and upgrade.
        MercenaryData.MercenaryBuy(mercenarys[(int)MercenaryFocus].ID);
        UpdateMercenary();
        menuController.upperBarcontroller.UpdateStats();
    }

   

    public void UpgradeMercenary()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= MercenaryUpgradeCost)
        {
            menuController.popupController.ShowBuyItemNormalPopup(MercenaryUpgradeCost, UpgradeMercenaryConfirm, null, "Are you sure you want to \n upgrade?");
        }
        else
        {
            menuController.popupController.ShowBuyItemNoEnoughtNormalPopup(MercenaryUpgradeCost, menuController.popupController.GoToShop, null,"You don't have enough silver!");
        }
    }

    private void UpgradeMercenaryConfirm()
    {
        Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), MercenaryUpgradeCost);
        // Raises the stored upgrade level by one. InitMercenary then recomputes every stat,
        // because the stats are looked up by level, and UpdateMercenary prices the next level.
        MercenaryData.SetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID, MercenaryData.GetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID) + 1);
        InitMercenary();
        UpdateMercenary();
        menuController.upperBarcontroller.UpdateStats();
    }

    public void HireMercenary()
    {
        // Records the focused entry's ID as the hired one; the refresh then shows Free instead of
        // Hire for it.
        MercenaryData.MercenaryHire(mercenarys[(int)MercenaryFocus].ID);
        UpdateMercenary();
    }

    public void FreeMercenary()
    {
        // Passes ID 0, which no entry carries because InitMercenary numbers them from 1, so
        // afterwards the Hire button is shown again for the focused entry.
        MercenaryData.MercenaryHire(0);
        UpdateMercenary();
    }

    public void GoldUnlockMercenary()
    {
        // The gold path uses GoldCoins and its own cached price, separate from the silver unlock.
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= MercenaryGoldUnlockCost)
        {
            menuController.popupController.ShowBuyItemGoldPopup(MercenaryGoldUnlockCost, GoldUnlockMercenaryConfirm, null, "Are you sure you want to \n unlock?");
        }
        else
        {
            menuController.popupController.ShowBuyItemNoEnoughtGoldPopup(MercenaryGoldUnlockCost, menuController.popupController.GoToShop, null, "You don't have enough gold!");
        }
    }

    private void GoldUnlockMercenaryConfirm()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), MercenaryGoldUnlockCost);
        MercenaryData.MercenaryBuy(mercenarys[(int)MercenaryFocus].ID);
        UpdateMercenary();
        menuController.upperBarcontroller.UpdateStats();
    }

    public void SetFocus(MercenaryEnum focus)
    {
        MercenaryFocus = focus;
        UpdateMercenary();
    }
    /// <summary>
    /// Rebuilds the whole screen from MercenaryData for the current focus and caches its prices;
    /// the purchase methods depend on this having run for the current focus.
    /// </summary>
    public void UpdateMercenary()
    {
        // All five slots are dimmed to half alpha here, and the switch at the end restores full
        // alpha for the focused slot only.
        Mercenary1.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 0.5f);
        Mercenary2.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 0.5f);
        Mercenary3.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 0.5f);
        Mercenary4.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 0.5f);
        Mercenary5.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 0.5f);

        // Locks are only ever hidden here, never shown again.
        if (MercenaryData.MercenaryIsBought(1))
        {
            Mercenary1.Lock.SetActive(false);
        }
        if (MercenaryData.MercenaryIsBought(2))
        {
            Mercenary2.Lock.SetActive(false);
        }
        if (MercenaryData.MercenaryIsBought(3))
        {
            Mercenary3.Lock.SetActive(false);
        }
        if (MercenaryData.MercenaryIsBought(4))
        {
            Mercenary4.Lock.SetActive(false);
        }
        if (MercenaryData.MercenaryIsBought(5))
        {
            Mercenary5.Lock.SetActive(false);
        }

        mercenaryDesc.SetStats(mercenarys[(int)MercenaryFocus]);
        MercenaryUnlockCost = MercenaryData.GetMercenaryCost(mercenarys[(int)MercenaryFocus].ID, 0);
        MercenaryGoldUnlockCost = MercenaryData.GetMercenaryGoldUnlock(mercenarys[(int)MercenaryFocus].ID);

        // Unlock cost is looked up at level 0, and upgrade cost at the next level. Example: at
        // upgrade level 2 the price for level 3 is shown.
        MercenaryUpgradeCost = MercenaryData.GetMercenaryCost(mercenarys[(int)MercenaryFocus].ID, MercenaryData.GetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID) + 1);

        UnlockPrice.text = MercenaryUnlockCost.ToString();
        UnlockLv.text = "at Lv. " + MercenaryData.GetMercenaryLevelLock(mercenarys[(int)MercenaryFocus].ID);
        GoldUnlockPrice.text = MercenaryGoldUnlockCost.ToString();
        UpgradePrice.text = MercenaryUpgradeCost.ToString();

        // Below player level 5 the details and every action button are hidden regardless of focus.
        if (Global.Lvl < 5)
        {
            MercenaryLocked.SetActive(true);
            mercenaryDesc.gameObject.SetActive(false);

            ButtonHire.SetActive(false);
            ButtonFree.SetActive(false);
            ButtonUpgrade.SetActive(false);
            ButtonUnlock.SetActive(false);
            ButtonGoldUnlock.SetActive(false);
            ButtonFree.SetActive(false);
        }
        else
        {
            MercenaryLocked.SetActive(false);
            mercenaryDesc.gameObject.SetActive(true);
            ButtonFree.SetActive(false);
            if (MercenaryData.MercenaryIsBought(mercenarys[(int)MercenaryFocus].ID))
            {
                
                // The focused entry shows Free if it is the hired one, and Hire otherwise.
                if (MercenaryData.MercenaryHired() == mercenarys[(int)MercenaryFocus].ID)
                {
                    ButtonHire.SetActive(false);
                    ButtonFree.SetActive(true);
                }
                else
                {
                    ButtonHire.SetActive(true);
                    ButtonFree.SetActive(false);
                }

                // Upgrades stop at level 5. Level 4 still shows the button, which then buys level
                // 5.
                if (MercenaryData.GetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID) < 5)
                {
                    ButtonUpgrade.SetActive(true);
                }
                else
                {
                    ButtonUpgrade.SetActive(false);
                }

                ButtonUnlock.SetActive(false);
                ButtonGoldUnlock.SetActive(false);
            }
            else
            {
                ButtonFree.SetActive(false);
                ButtonHire.SetActive(false);
                ButtonUpgrade.SetActive(false);


                // An entry whose level lock is above the player's level can only be unlocked with
                // gold. Example: lock 10 at player level 7 shows only the gold button, and at
                // level 10 or more only the silver one.
                if (MercenaryData.GetMercenaryLevelLock(mercenarys[(int)MercenaryFocus].ID) > Global.Lvl)
                {
                    ButtonUnlock.SetActive(false);
                    ButtonGoldUnlock.SetActive(true);
                }
                else
                {
                    ButtonUnlock.SetActive(true);
                    ButtonGoldUnlock.SetActive(false);
                }
            }
        }

        for (int i = 0; i < Models.Length; i++)
        {
            Models[i].SetActive(false);
        }

        // A focus outside these five cases leaves every model off and every slot dimmed.
        switch (MercenaryFocus)
        {
            case MercenaryEnum.MERCENARY1:
                Mercenary1.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 1);
                Models[0].SetActive(true);
                break;
            case MercenaryEnum.MERCENARY2:
                Mercenary2.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 1);
                Models[1].SetActive(true);
                break;
            case MercenaryEnum.MERCENARY3:
                Mercenary3.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 1);
                Models[2].SetActive(true);
                break;
            case MercenaryEnum.MERCENARY4:
                Mercenary4.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 1);
                Models[3].SetActive(true);
                break;
            case MercenaryEnum.MERCENARY5:
                Mercenary5.MercenaryPlaceHolder.renderer.material.color = new Color(1, 1, 1, 1);
                Models[4].SetActive(true);
                break;
        }
    }  


    private void InitMercenary()
    {
        // Each entry's stats are looked up by its ID and its stored upgrade level, so this must be
        // rerun after any level change.
        for (int i = 0; i < mercenarys.Length; i++)
        {
            mercenarys[i].ID = i + 1;
            mercenarys[i].Upgrade = MercenaryData.GetMercenaryUpgradeLv(i + 1);
            mercenarys[i].survive = MercenaryData.GetSurvive(mercenarys[i].ID, mercenarys[i].Upgrade);
            mercenarys[i].headshots = MercenaryData.GetHeadShot(mercenarys[i].ID, mercenarys[i].Upgrade);
            mercenarys[i].proficiency = MercenaryData.GetProficiency(mercenarys[i].ID, mercenarys[i].Upgrade);
            mercenarys[i].damage = MercenaryData.GetDamage(mercenarys[i].ID, mercenarys[i].Upgrade);
            mercenarys[i].frate = MercenaryData.GetFRate(mercenarys[i].ID, mercenarys[i].Upgrade);
        }
    }
}

/// <summary>
/// Holds one mercenary's display data. Name and Desc keep their serialized values, while
/// InitMercenary overwrites ID, Upgrade and the five stats.
/// </summary>
[Serializable]
public class Mercenary
{
    public string Name;
    public string Desc;
    public int ID;

    public int Upgrade;

    public int proficiency;
    public int headshots;
    public int survive;
    public int damage;
    public int frate;
    /// <summary>
    /// InitMercenary does not write skill or mercenaryenumskill, so these keep whatever values were
    /// serialized.
    /// </summary>
    public int skill;

    public MercenaryEnumSkill mercenaryenumskill;
}
