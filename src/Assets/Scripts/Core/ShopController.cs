/*
 * Runs the in-app store: it registers purchasable products with Unibiller, reacts to billing
 * events and animates the shop pane in and out. InitUnibill subscribes the static handlers and
 * registers each non-empty product id from PurchaseData as consumable and from SpecialPurchaseData
 * as non-consumable. If the biller reports a server error, InitUnibillBackup reloads both tables
 * in backup mode and registers them again through the same handlers. On a completed purchase the
 * first-purchase bonus runs first, then the regular reward logic credits currency, weapons and
 * boosts through Global and Unibiller. Show and Hide implement IPane, sliding the two book panels
 * and switching between the item, boost and bank tabs.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopController : MonoBehaviour, IPane
{
    /// <summary>
    /// Set in Start, so the static handlers that dereference it, such as FirstPurchaseBonusReward,
    /// depend on the shop having started.
    /// </summary>
    public static ShopController instance;
    /// <summary>
    /// Message carried with the shop. It is cleared on any purchase result and whenever the shop
    /// hides.
    /// </summary>
    public static string Msg;
    public MenuController menuController;
    public GameObject LeftBook;
    public GameObject RightBook;
    public ShopEnum Shopenum;
    public GameObject ItemIco, BoostIco, BankIco;
    public GameObject ItemsMenu;
    public GameObject BoostMenu;
    public GameObject BankMenu;
    public BankItemsController bankItemsController;
    public GameObject Fade;
    /// <summary>
    /// Marks that the backup product tables are in use. InitUnibillBackup sets it before
    /// re-initialising, which limits how often onBillerReady retries.
    /// </summary>
    public static bool BackupShop = true;
    public GameObject FirstPurchaseBonus;
    /// <summary>
    /// Static request to show the first-purchase bonus panel on the next Show call, which consumes
    /// it.
    /// </summary>
    public static bool ShowFPB;
    /// <summary>
    /// Limits the bonus panel to one appearance per shop instance.
    /// </summary>
    bool FirstPurchaseBonusShow;
    public AudioSource ShowHideSound;
    public GameObject RestoreButton;

    public BoostItemController boostItemController;
    public ShopItemController shopItemController;

    #region  init

    void Start()
    {
        instance = this;

    }

    public static void InitUnibill()
    {
        // Both completion handlers join the same event, and multicast delegates run in
        // subscription order. FirstPurchaseBonusReward therefore runs before onPurchaseComplete
        // for each purchase.
        Unibiller.onPurchaseComplete += FirstPurchaseBonusReward;
        Unibiller.onPurchaseComplete += onPurchaseComplete;


        Unibiller.onBillerReady      += onBillerReady;


        Unibiller.onPurchaseFailed   += onPurchaseFailed;
        Unibiller.onPurchaseDeferred += onPurchaseDeferred;
        Unibiller.onTransactionsRestored += onTransactionsRestored;

        List<Unibill.ProductDefinition> IDs = new List<Unibill.ProductDefinition>();

        // Indexes start at 1, so entry 0 of each table is never registered, and entries whose IAP
        // id is empty are skipped.
        for (int i = 1; i < PurchaseData.GetCount(); i++)
        {
            if (PurchaseData.GetIAPID(i) != string.Empty)
            {
                Unibill.ProductDefinition pd = new Unibill.ProductDefinition(PurchaseData.GetIAPID(i), PurchaseType.Consumable);
                IDs.Add(pd);
            }
        }

        for (int i = 1; i < SpecialPurchaseData.GetCount(); i++)
        {
            if (SpecialPurchaseData.GetIAPID(i) != string.Empty)
            {
                Unibill.ProductDefinition pd = new Unibill.ProductDefinition(SpecialPurchaseData.GetIAPID(i), PurchaseType.NonConsumable);
                IDs.Add(pd);
            }
        }

        Unibiller.Initialise(IDs);
    }
    /// <summary>
    /// Fallback used after a server error. It reloads both tables with Initialize(true) and
    /// registers them again without re-subscribing the handlers that InitUnibill already added.
    /// </summary>
    public static void InitUnibillBackup()
    {
        BackupShop = true;

        PurchaseData.Initialize(true);
        SpecialPurchaseData.Initialize(true);

        List<Unibill.ProductDefinition> IDs = new List<Unibill.ProductDefinition>();

        for (int i = 1; i < PurchaseData.GetCount(); i++)
        {
            if (PurchaseData.GetIAPID(i) != string.Empty)
            {
                Unibill.ProductDefinition pd = new Unibill.ProductDefinition(PurchaseData.GetIAPID(i), PurchaseType.Consumable);
                IDs.Add(pd);
            }
        }
        for (int i = 1; i < SpecialPurchaseData.GetCount(); i++)
        {
            if (SpecialPurchaseData.GetIAPID(i) != string.Empty)
            {
                Unibill.ProductDefinition pd = new Unibill.ProductDefinition(SpecialPurchaseData.GetIAPID(i), PurchaseType.NonConsumable);
                IDs.Add(pd);
            }
        }

        Unibiller.Initialise(IDs);
    }


    /// <summary>
    /// This will be called after a call to Unibiller.Initialise().
    /// </summary>
    /// <param name="state"></param>
    private static void onBillerReady(UnibillState state)
    {
        // Only SERVER_ERROR triggers any action; success and cancellation need nothing here.
        switch (state)
        {
            case UnibillState.SUCCESS:
                break;
            case UnibillState.CANCELLED:
                break;
            case UnibillState.SERVER_ERROR:

                // BackupShop is set true at the start of InitUnibillBackup, so a second server
                // error does not start another retry.
                if (!BackupShop)
                {
                    InitUnibillBackup();
                }

                break;
        }
    }
    private static void onPurchaseFailed(Unibill.PurchaseFailedEvent purchaseFailedEvent)
    {
        if (!string.IsNullOrEmpty(Msg))
        {
            Msg = string.Empty;
        }
    }
    /// <summary>
    /// Only a successful restore is reported to the player; a failed restore stays silent.
    /// </summary>
    public static void onTransactionsRestored(bool state)
    {
        if (state)
        {
            PopupController.instance.ShowInfoPopup("Transactions restored.", null);
        }
    }
    private static void onPurchaseDeferred(PurchasableItem purchasableItem)
    {

    }
    /// <summary>
    /// Every completed purchase counts toward Global.PurchaseCounter and turns ads off, whatever
    /// the product.
    /// </summary>
    public static void onPurchaseComplete(PurchasableItem purchasableItem)
    {
        Global.PurchaseCounter += 1;

        Global.NoAds = true;

        // A result of "ID" means the product is not a weapon. Otherwise the text is parsed, and a
        // value that does not parse leaves weaponID at 0 and skips the grant.
        if (SpecialPurchaseData.GetWeaponIDByIAPID(purchasableItem.Id) != "ID")
        {
            int weaponID = 0;

            int.TryParse(SpecialPurchaseData.GetWeaponIDByIAPID(purchasableItem.Id), out weaponID);
            if (weaponID != 0)
            {
                GunData.GunBuy(weaponID);
                WeaponController.instance.UpdateStats();
            }
        }
        // Regular packs credit both currencies from the pack's table row: the gold amount goes to
        // GoldCoins and the silver amount to NormalCoins. The top bar is refreshed afterwards when
        // it exists.
        if (PurchaseData.NormalPurchaseSKU(purchasableItem.Id))
        {
            int normalCoins = PurchaseData.GetRealGold(PurchaseData.GetIDByIAPID(purchasableItem.Id));

            Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), normalCoins);

            int silverCoins = PurchaseData.GetRealSilver(PurchaseData.GetIDByIAPID(purchasableItem.Id));

            Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), silverCoins);

            if (UpperBarcontroller.instance != null)
            {
                UpperBarcontroller.instance.UpdateStats();
            }
        }



        if (!string.IsNullOrEmpty(Msg))
        {
            Msg = string.Empty;
        }


    }

    /// <summary>
    /// Maps a purchase value to a fixed bucket and reports it to both the conversion plugin and
    /// RemarketingManager. Each branch covers values up to its bound. For example, 3.5 fails the 2
    /// bound, passes the 4 bound and reports "3.00"; 9.99 lands under the 11.5 bound and reports
    /// "10.00"; anything above 95 reports "100.00".
    /// </summary>
    static void ReportAdWordsConversion(float purchaseValue)
    {
        if (purchaseValue <= 2)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_1", "1.00", true);
            RemarketingManager.SendPurchaseEvent("1.00");
        }
        else if (purchaseValue <= 4)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_3", "3.00", true);
            RemarketingManager.SendPurchaseEvent("3.00");
        }
        else if (purchaseValue <= 6)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_5", "5.00", true);
            RemarketingManager.SendPurchaseEvent("5.00");
        }
        else if (purchaseValue <= 8.5f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_7", "7.00", true);
            RemarketingManager.SendPurchaseEvent("7.00");
        }
        else if (purchaseValue <= 11.5f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_10", "10.00", true);
            RemarketingManager.SendPurchaseEvent("10.00");
        }
        else if (purchaseValue <= 15)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_13", "13.00", true);
            RemarketingManager.SendPurchaseEvent("13.00");
        }
        else if (purchaseValue <= 18.5f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_17", "17.00", true);
            RemarketingManager.SendPurchaseEvent("17.00");
        }
        else if (purchaseValue <= 22.5f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_20", "20.00", true);
            RemarketingManager.SendPurchaseEvent("20.00");
        }
        else if (purchaseValue <= 27.5f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_25", "25.00", true);
            RemarketingManager.SendPurchaseEvent("25.00");
        }
        else if (purchaseValue <= 32.5f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_30", "30.00", true);
            RemarketingManager.SendPurchaseEvent("30.00");
        }
        else if (purchaseValue <= 37.5f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_35", "35.00", true);
            RemarketingManager.SendPurchaseEvent("35.00");
        }
        else if (purchaseValue <= 42.5f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_40", "40.00", true);
            RemarketingManager.SendPurchaseEvent("40.00");
        }
        else if (purchaseValue <= 47.5f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_45", "45.00", true);
            RemarketingManager.SendPurchaseEvent("45.00");
        }
        else if (purchaseValue <= 55f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_50", "50.00", true);
            RemarketingManager.SendPurchaseEvent("50.00");
        }
        else if (purchaseValue <= 65f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_60", "60.00", true);
            RemarketingManager.SendPurchaseEvent("60.00");
        }
        else if (purchaseValue <= 75f)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_70", "70.00", true);
            RemarketingManager.SendPurchaseEvent("70.00");
        }
        else if (purchaseValue <= 85)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_80", "80.00", true);
            RemarketingManager.SendPurchaseEvent("80.00");
        }
        else if (purchaseValue <= 95)
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_90", "90.00", true);
            RemarketingManager.SendPurchaseEvent("90.00");
        }
        else
        {
            AdWordsPlugin.ReportConversion("CONVERSION_ID", "CONVERSION_LABEL_100", "100.00", true);
            RemarketingManager.SendPurchaseEvent("100.00");
        }
    }

    /// <summary>
    /// One-time bonus: the Global.FirstPurchaseBonusRewarded flag is set before anything is
    /// granted, so it pays out only on the first completed purchase. The bonus is three of each of
    /// the five boosts, five grenades, five medkits, 10000 normal coins and 50 gold.
    /// </summary>
    static void FirstPurchaseBonusReward(PurchasableItem purchasableItem)
    {



        if (!Global.FirstPurchaseBonusRewarded)
        {
            Global.FirstPurchaseBonusRewarded = true;
            Global.AddBoostAmount(BoostEnum.DOUBLE_FATAL, 3);
            Global.AddBoostAmount(BoostEnum.FIRE_RATE_UP, 3);
            Global.AddBoostAmount(BoostEnum.POWER_UP, 3);
            Global.AddBoostAmount(BoostEnum.DOUBLE_CASH, 3);
            Global.AddBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, 3);
            Global.Grenade += 5;
            Global.Medkit += 5;
            Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 10000);
            Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), 50);
        }



        // The displays are refreshed on every purchase, not only when the bonus is paid. Each
        // controller that is unassigned is skipped.
        if (instance.menuController != null)
        {
            instance.menuController.upperBarcontroller.UpdateStats();
        }
        if (instance.boostItemController != null)
        {
            instance.boostItemController.UpdateBoostAmount();
        }

        if (instance.shopItemController != null)
        {
            instance.shopItemController.UpdateAmount();
        }

    }


    #endregion

    public void SwitchMenu(ShopEnum shopenum)
    {
        Shopenum = shopenum;
        ShopUpdate();
    }
    /// <summary>
    /// Turns all three tab menus off first, then enables the selected one and animates the icons.
    /// The selected icon grows to 1.15 scale at full opacity, and the others return to scale 1 at
    /// half opacity. For BANK no menu is enabled and the icons are not animated.
    /// </summary>
    public void ShopUpdate()
    {

        OffAllMenu();

        switch (Shopenum)
        {
            case ShopEnum.BANK:
                BankMenu.SetActive(false);
                break;
            case ShopEnum.BOOSTS:
                BoostMenu.SetActive(true);
                iTween.ScaleTo(BankIco, iTween.Hash("scale", Vector3.one, "time", 1f));
                iTween.ScaleTo(BoostIco, iTween.Hash("scale", Vector3.one * 1.15f, "time", 1f));
                iTween.ScaleTo(ItemIco, iTween.Hash("scale", Vector3.one, "time", 1f));

                iTween.FadeTo(BankIco, iTween.Hash("alpha", 0.5f, "time", .5f));
                iTween.FadeTo(BoostIco, iTween.Hash("alpha", 1f, "time", .5f));
                iTween.FadeTo(ItemIco, iTween.Hash("alpha", 0.5f, "time", .5f));
                break;
            case ShopEnum.ITEMS:
                ItemsMenu.SetActive(true);
                iTween.ScaleTo(BankIco, iTween.Hash("scale", Vector3.one, "time", 1f));
                iTween.ScaleTo(BoostIco, iTween.Hash("scale", Vector3.one, "time", 1f));
                iTween.ScaleTo(ItemIco, iTween.Hash("scale", Vector3.one * 1.15f, "time", 1f));

                iTween.FadeTo(BankIco, iTween.Hash("alpha", 0.5f, "time", .5f));
                iTween.FadeTo(BoostIco, iTween.Hash("alpha", 0.5f, "time", .5f));
                iTween.FadeTo(ItemIco, iTween.Hash("alpha", 1f, "time", .5f));
                break;
        }
    }
    void OffAllMenu()
    {
        ItemsMenu.SetActive(false);
        BoostMenu.SetActive(false);
        BankMenu.SetActive(false);
    }


    #region Show & Hide
    /// <summary>
    /// Shows the banner ad, then either the first-purchase bonus panel or the books. When the bonus
    /// is pending, the panel slides in and back is set to slide it out to y -790 and call Show
    /// again. Because ShowFPB is now false and FirstPurchaseBonusShow is true, that second call
    /// takes the else branch and brings in the books.
    /// </summary>
    public float Show()
    {
        Debug.Log("+++ showbanner shop");

        Adunion4Unity.Instance.ShowBanner("8");

        if (ShowFPB && !FirstPurchaseBonusShow && !Global.FirstPurchaseBonusRewarded)
        {
            ShowHideSound.Play();
            ShowFPB = false;
            FirstPurchaseBonusShow = true;
            Global.BackAction = () =>
            {
                iTween.MoveTo(FirstPurchaseBonus, iTween.Hash("position", new Vector3(0, -790, 0), "time", 0.6f, "easetype", iTween.EaseType.easeOutExpo));
                Show();
            };
            iTween.MoveTo(FirstPurchaseBonus, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo));
        }
        else
        {
            ShowHideSound.Play();

            iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-280, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(0, 0, 0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo));
        }

        // Always opens on the items tab and turns on the fade backdrop, then returns 1.
        SwitchMenu(ShopEnum.ITEMS);

        Fade.SetActive(true);

        return 1;
    }
    /// <summary>
    /// Reverses Show: it closes the banner, hides the restore button and clears Msg. It then slides
    /// the books out to -520 on the left and 800 on the right, both passed through
    /// UIFloatingElement.AdjustPosition.
    /// </summary>
    public float Hide()
    {
        Debug.Log("+++ closebanner shop");

        Adunion4Unity.Instance.CloseBanner();

        RestoreButton.SetActive(false);

        Msg = string.Empty;
        ShowHideSound.Play();
        Fade.SetActive(false);
        iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-520, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(800, 0, 0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo));

        return 1;
    }
    #endregion
}
