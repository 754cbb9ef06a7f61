/*
 * Shows and dismisses the game's modal popups (buy with gold, buy with normal coins, not enough
 * funds, info, level-up, suggestion, exit and app rater) and sends their button presses back to
 * callers. Each Show method fills in the popup's text and stores the caller's callbacks in
 * Button1Action/Button2Action or SuggestionPopupAction. It then activates the popup and sets
 * Global.BackAction so the back control can close it. Button1 and Button2, wired to the popup
 * buttons, hide the popups through HidePopup and then run the stored callback. The component
 * registers itself in Awake as PopupController.instance for static access.
 */
using UnityEngine;

public class PopupController : MonoBehaviour
{
    public MenuController menuController;
    /// <summary>
    /// Callbacks for the two buttons of the popup shown last. Each buy popup overwrites both, while
    /// ShowInfoPopup sets only the first.
    /// </summary>
    public System.Action Button1Action, Button2Action;
    public GameObject BuyItemGoldPopup;
    public TextMesh BuyItemGoldPopupAmount;
    public TextMesh BuyItemGoldPopupDesc;
    public GameObject InfoPupup;
    public TextMesh InfoPopupDesc;
    public GameObject BuyItemNormalPopup;
    public TextMesh BuyItemNormalPopupAmount;
    public TextMesh BuyItemNormalPopupDesc;
    public LevelUP levelUP;
    public AudioSource LevelUpSound;
    public GameObject SuggestionPopup;
    public SpriteRenderer SuggestionPopupPlaceHolder;
    public System.Action SuggestionPopupAction;
    public GameObject ExitPopup;
    /// <summary>
    /// Static flag that the affordable buy popups set to true and the not-enough-funds popups set
    /// to false.
    /// </summary>
    public static bool PlayCoins = true;
    public GameObject AppRater;
    /// <summary>
    /// Set by ShowAppRater and never cleared, so the rater opens at most once for the lifetime of
    /// this component.
    /// </summary>
    private bool ShowAppRaterInThisSesion;

    public static PopupController instance;

    private void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// Persists the rating choice in PlayerPrefs as 1 or 0 under "RateGame" and saves at once. A
    /// missing key reads as false.
    /// </summary>
    public bool RateGame
    {
        get { return PlayerPrefs.GetInt("RateGame", 0) == 1; }
        set { if (value) { PlayerPrefs.SetInt("RateGame", 1); } else { PlayerPrefs.SetInt("RateGame", 0); } PlayerPrefs.Save(); }
    }

    /// <summary>
    /// True only when the rater has not yet been shown on this instance and RateGame is false.
    /// </summary>
    public bool WillShowAppRater()
    {
        if (!ShowAppRaterInThisSesion && !RateGame)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void ShowAppRater()
    {
        AppRater.SetActive(true);
        Global.BackAction = () => { AppRater.SetActive(false); };
        ShowAppRaterInThisSesion = true;
    }




    /// <summary>
    /// Affordable gold purchase with the default question text. b1 runs on the first button and the
    /// optional b2 runs on the second.
    /// </summary>
    public void ShowBuyItemGoldPopup(int Amount, System.Action b1, System.Action b2 = null)
    {
        PlayCoins = true;
        BuyItemGoldPopupDesc.text = "Do you want to buy this item? \n It cost:";
        BuyItemGoldPopupAmount.text = Amount.ToString();
        BuyItemGoldPopupAmount.color = new Color(0.34f, 0.3f, 0.23f);
        Button1Action = b1;
        Button2Action = b2;
        BuyItemGoldPopup.SetActive(true);
        Global.BackAction = () => { BuyItemGoldPopup.SetActive(false); };
    }
    public void ShowBuyItemGoldPopup(int Amount, System.Action b1, System.Action b2, string desc)
    {
        PlayCoins = true;
        BuyItemGoldPopupDesc.text = desc;
        BuyItemGoldPopupAmount.text = Amount.ToString();
        BuyItemGoldPopupAmount.color = new Color(0.34f, 0.3f, 0.23f);
        Button1Action = b1;
        Button2Action = b2;
        BuyItemGoldPopup.SetActive(true);
        Global.BackAction = () => { BuyItemGoldPopup.SetActive(false); };
    }
    public void ShowBuyItemNormalPopup(int Amount, System.Action b1, System.Action b2, string desc)
    {
        PlayCoins = true;
        BuyItemNormalPopupDesc.text = desc;
        BuyItemNormalPopupAmount.text = Amount.ToString();
        BuyItemNormalPopupAmount.color = new Color(0.34f, 0.3f, 0.23f);
        Button1Action = b1;
        Button2Action = b2;
        BuyItemNormalPopup.SetActive(true);
        Global.BackAction = () => { BuyItemNormalPopup.SetActive(false); };
    }

    /// <summary>
    /// When funds are short, b1 is ignored and the first button is bound to
    /// WatchVideo.instance.ShowVideoAd instead. BankItemsController.BankFocus is set before the
    /// popup opens.
    /// </summary>
    public void ShowBuyItemNoEnoughtGoldPopup(int Amount, System.Action b1, System.Action b2 = null)
    {
        PlayCoins = false;
        BankItemsController.BankFocus = 1;
        BuyItemGoldPopupDesc.text = "You don't have enough gold!";
        BuyItemGoldPopupAmount.text = Amount.ToString();
        BuyItemGoldPopupAmount.color = new Color(0.69f, 0.1f, 0.04f);
        Button1Action = WatchVideo.instance.ShowVideoAd;
        Button2Action = b2;
        BuyItemGoldPopup.SetActive(true);
        Global.BackAction = () => { BuyItemGoldPopup.SetActive(false); };
    }
    public void ShowBuyItemNoEnoughtGoldPopup(int Amount, System.Action b1, System.Action b2, string desc)
    {
        PlayCoins = false;
        BankItemsController.BankFocus = 1;
        BuyItemGoldPopupDesc.text = desc;
        BuyItemGoldPopupAmount.text = Amount.ToString();
        BuyItemGoldPopupAmount.color = new Color(0.69f, 0.1f, 0.04f);
        Button1Action = WatchVideo.instance.ShowVideoAd;
        Button2Action = b2;
        BuyItemGoldPopup.SetActive(true);
        Global.BackAction = () => { BuyItemGoldPopup.SetActive(false); };
    }
    /// <summary>
    /// Same flow as the gold version, but on the normal-coin popup and with BankFocus set to 6.
    /// </summary>
    public void ShowBuyItemNoEnoughtNormalPopup(int Amount, System.Action b1, System.Action b2, string desc)
    {
        PlayCoins = false;
        BankItemsController.BankFocus = 6;
        BuyItemNormalPopupDesc.text = desc;
        BuyItemNormalPopupAmount.text = Amount.ToString();
        BuyItemNormalPopupAmount.color = new Color(0.69f, 0.1f, 0.04f);
        Button1Action = WatchVideo.instance.ShowVideoAd;
        Button2Action = b2;
        BuyItemNormalPopup.SetActive(true);
        Global.BackAction = () => { BuyItemNormalPopup.SetActive(false); };
    }
    public void ShowInfoPopup(string desc, System.Action b1 = null)
    {
        InfoPopupDesc.text = desc;
        Button1Action = b1;
        InfoPupup.SetActive(true);
        // Uses += rather than =, so the back action that was set before this popup also runs when
        // the info popup is dismissed through back. The null check skips the hide if InfoPupup no
        // longer exists.
        Global.BackAction += () => { if (InfoPupup != null) { InfoPupup.SetActive(false); } };
    }
    public void ShowExitPopup()
    {
        // Acts as a toggle. The first call shows a full-screen ad and the exit popup, and the next
        // call hides the popup again.
        if (ExitPopup.activeSelf == false)
        {
            Debug.Log("+++ exitgame");
            Adunion4Unity.Instance.ShowFullScreenAd("10");
            ExitPopup.SetActive(true);
        }
        else
        {
            ExitPopup.SetActive(false);
        }
    }
    public void ShowLevelUp(int SilverCoins, int GoldCoins, Sprite Boost, Sprite FirstSprite, Sprite SecondSprite, System.Action CheckIt)
    {
        if (LevelUpSound != null)
        {
            LevelUpSound.Play();
        }

        levelUP.gameObject.SetActive(true);
        // Reward counts are prefixed with "x", so a SilverCoins value of 250 shows as "x250". The
        // boost row always reads "x3" when it is shown.
        levelUP.SilverReward.text = "x" + SilverCoins;
        levelUP.GoldReward.text = "x" + GoldCoins;
        levelUP.CheckItAction = CheckIt;
        // Each optional row (boost, first unlock, second unlock) is shown only when its sprite is
        // non-null and is hidden otherwise. This keeps a reused panel from showing rows left over
        // from a previous level.
        if (Boost != null)
        {
            levelUP.BoostRewardObj.SetActive(true);
            levelUP.BoostAmount.text = "x3";
            levelUP.BoostSptiteplaceHolder.sprite = Boost;
        }
        else
        {
            levelUP.BoostRewardObj.SetActive(false);
        }
        if (FirstSprite != null)
        {
            levelUP.UnlockItems.SetActive(true);
            levelUP.FirstItemUnlockedSprite.sprite = FirstSprite;
        }
        else
        {
            levelUP.UnlockItems.SetActive(false);
        }
        if (SecondSprite != null)
        {
            levelUP.SecondUnlockItems.SetActive(true);
            levelUP.SecondItemUnlockedSprite.sprite = SecondSprite;
        }
        else
        {
            levelUP.SecondUnlockItems.SetActive(false);
        }

        // Back hides the panel and clears itself, so a second back press does nothing here.
        Global.BackAction = () => { levelUP.gameObject.SetActive(false); Global.BackAction = null; };
    }
    public void ShowSuggestionPopup(Sprite sprite, System.Action action)
    {
        SuggestionPopup.SetActive(true);
        SuggestionPopupAction = action;
        SuggestionPopupPlaceHolder.sprite = sprite;
        Global.BackAction = () => { SuggestionPopup.SetActive(false); Global.BackAction = null; };
    }
    public void CloseSuggestionPopup()
    {
        SuggestionPopup.SetActive(false);
    }
    /// <summary>
    /// Runs the suggested action if one is set, then closes the popup.
    /// </summary>
    public void CheckItSuggestionPopup()
    {
        if (SuggestionPopupAction != null)
        {
            SuggestionPopupAction();
        }
        SuggestionPopup.SetActive(false);
    }
    public void Button1()
    {
        // While the game is not paused, each press adds half a second to Clicker.lockTime. Presses
        // accumulate, so two quick presses add 1.0.
        if (Time.timeScale != 0)
        {
            Clicker.lockTime += 0.5f;
        }
        // Hiding before the callback runs means a callback that opens another popup leaves that
        // popup visible.
        HidePopup();
        if (Button1Action != null)
        {
            Button1Action();
        }
        Button1Action = null;
    }
    /// <summary>
    /// Runs the first callback without hiding the popup or clearing the callback, so the button can
    /// be pressed again.
    /// </summary>
    public void Button1NoHide()
    {
        if (Time.timeScale != 0)
        {
            Clicker.lockTime += 0.5f;
        }
        if (Button1Action != null)
        {
            Button1Action();
        }
    }
    public void Button2()
    {
        if (Time.timeScale != 0)
        {
            Clicker.lockTime += 0.5f;
        }
        HidePopup();
        if (Button2Action != null)
        {
            Button2Action();
        }
        Button2Action = null;
    }
    /// <summary>
    /// Closes only the two buy popups and the info popup, and clears the back action. The
    /// suggestion, level-up, exit and app rater panels are left as they are.
    /// </summary>
    private void HidePopup()
    {
        Global.BackAction = null;
        BuyItemNormalPopup.SetActive(false);
        BuyItemGoldPopup.SetActive(false);
        InfoPupup.SetActive(false);
    }
    /// <summary>
    /// Parameterless overload that can be bound as a button handler. It opens the shop bank with an
    /// empty message.
    /// </summary>
    public void GoToShop()
    {
        GoToShop("");
    }
    public void GoToShop(string msg = "")
    {
        menuController.ShowShopBank(msg);
    }
}
