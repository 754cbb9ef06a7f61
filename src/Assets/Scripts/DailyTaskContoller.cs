/*
 * Shows a daily-task page that slides a book panel in and out and fills three task rows from
 * today's zombie kill count. Init picks one of two reward tiers from the DailyTask1DayFinish
 * preference, then sets each of the first two rows to a percentage, a Reward button or a check
 * mark, using per-day claim stamps kept in PlayerPrefs. ButtonDailyTaskClicked pays coins through
 * Unibiller, stamps the claim, then calls Init again and recomputes the ShowDailyTask new-icon
 * flag. Row three is driven by the static tjAwardClaimed flag, a share popup and a back-action
 * chain that ends in Hide2.
 */
using System;
using UnityEngine;

public class DailyTaskContoller : MonoBehaviour, IClickable, IPane
{
    public MenuController menuController;
    public UpperBarcontroller upperBarcontroller;
    public DailyTask dailyTask1;
    public DailyTask dailyTask2;
    public DailyTask dailyTask3;
    public AudioSource ShowHideSound;
    public GameObject Book;
    public GameObject Fade;
    public SharePopupMenu sharePopupMenu;

    /// <summary>
    /// Set in Awake, so it points at the most recently awakened instance.
    /// </summary>
    public static DailyTaskContoller instance;
    /// <summary>
    /// Static, so its value outlives any one instance of this component; false means row three is
    /// waiting for its award to be claimed.
    /// </summary>
    public static bool tjAwardClaimed = true;

    private void Awake()
    {
        instance = this;
        // The Claim label lives on this instance's row three, so a fresh instance must reapply it
        // while the static flag is still false.
        if (!tjAwardClaimed) TJFromDaily();
    }

    /// <summary>
    /// Hides whatever pane menuController holds as current and returns 0.
    /// </summary>
    public float Clicked()
    {
        menuController.HideCurrent();
        return 0f;
    }

    private void Start()
    {
        Init();
    }

    private void Update()
    {
    }

    public float Show()
    {
        // Same label reapply as in Awake, in case the flag was cleared after this instance woke.
        if (!tjAwardClaimed) TJFromDaily();
        
        // The collider is on only while the page is shown; Hide turns it off again.
        collider.enabled = true;
        Fade.SetActive(true);
        // Slides Book to the origin over one second; the returned 1f equals that tween time.
        iTween.MoveTo(Book, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 1f));
        ShowHideSound.Play();
        return 1f;
    }

    public float Hide()
    {
        collider.enabled = false;
        ShowHideSound.Play();
        iTween.MoveTo(Book, iTween.Hash("position", new Vector3(0f, -845f, 0f), "time", 1f));
        // FadeOff runs one second later so the fade backdrop stays up until the book finishes its
        // one-second slide down to y -845.
        Invoke("FadeOff", 1f);
        return 1f;
    }

    /// <summary>
    /// Same slide-out as Hide but leaves the collider as it is; the share popup's back action
    /// installs this as the next back action.
    /// </summary>
    public void Hide2()
    {
        ShowHideSound.Play();
        iTween.MoveTo(Book, iTween.Hash("position", new Vector3(0f, -845f, 0f), "time", 1f));
        Invoke("FadeOff", 1f);
    }

    private void FadeOff()
    {
         Fade.SetActive(false);
    }



    public void Init()
    {
        // A stored value of 0 selects the easy tier (100 kills for x1000, 300 kills for x2500);
        // any other value selects the hard tier (300 for x2500, 1000 for x5000). Both tiers share
        // the same Daily1 and Daily2 claim stamps.
        if (PlayerPrefs.GetInt("DailyTask1DayFinish") == 0)
        {
            dailyTask1.Name.text = "KILL 100 ZOMBIES";
            dailyTask1.Reward.text = "x1000";
            if (Global.ZombieKilledToday < 100)
            {
                dailyTask1.Progress.gameObject.SetActive(true);
                dailyTask1.Button.SetActive(false);
                dailyTask1.Check.SetActive(false);
                // This branch runs only below 100 kills. Example: 42 kills gives 42 / 100f * 100f
                // = 42, shown as "42%", so the text peaks at "99%".
                dailyTask1.Progress.text = ((int)(Global.ZombieKilledToday / 100f * 100f)).ToString() + "%";
            }
            else
            {
                dailyTask1.Progress.gameObject.SetActive(false);
                // True means the reward was already stamped today, so a check mark replaces the
                // button.
                if (Daily1RewardStatus())
                {
                    dailyTask1.Check.SetActive(true);
                    dailyTask1.Button.SetActive(false);
                }
                else
                {
                    dailyTask1.Check.SetActive(false);
                    dailyTask1.Button.SetActive(true);
                    dailyTask1.ButtonText.text = "Reward";
                }
            }

            dailyTask2.Name.text = "KILL 300 ZOMBIES";
            dailyTask2.Reward.text = "x2500";
            if (Global.ZombieKilledToday < 300)
            {
                dailyTask2.Progress.gameObject.SetActive(true);
                dailyTask2.Button.SetActive(false);
                dailyTask2.Check.SetActive(false);
                // Example: 150 kills gives 150 / 300f * 100f = 50, shown as "50%".
                dailyTask2.Progress.text = ((int)(Global.ZombieKilledToday / 300f * 100f)).ToString() + "%";
            }
            else
            {
                dailyTask2.Progress.gameObject.SetActive(false);
                if (Daily2RewardStatus())
                {
                    dailyTask2.Check.SetActive(true);
                    dailyTask2.Button.SetActive(false);
                }
                else
                {
                    dailyTask2.Check.SetActive(false);
                    dailyTask2.Button.SetActive(true);
                    dailyTask2.ButtonText.text = "Reward";
                }
            }

        }
        else
        {
            dailyTask1.Name.text = "KILL 300 ZOMBIES";
            dailyTask1.Reward.text = "x2500";
            if (Global.ZombieKilledToday < 300)
            {
                dailyTask1.Progress.gameObject.SetActive(true);
                dailyTask1.Button.SetActive(false);
                dailyTask1.Check.SetActive(false);
                dailyTask1.Progress.text = ((int)(Global.ZombieKilledToday / 300f * 100f)).ToString() + "%";
            }
            else
            {
                dailyTask1.Progress.gameObject.SetActive(false);
                if (Daily1RewardStatus())
                {
                    dailyTask1.Check.SetActive(true);
                    dailyTask1.Button.SetActive(false);
                }
                else
                {
                    dailyTask1.Check.SetActive(false);
                    dailyTask1.Button.SetActive(true);
                    dailyTask1.ButtonText.text = "Reward";
                }
            }

            dailyTask2.Name.text = "KILL 1000 ZOMBIES";
            dailyTask2.Reward.text = "x5000";
            if (Global.ZombieKilledToday < 1000)
            {
                dailyTask2.Progress.gameObject.SetActive(true);
                dailyTask2.Button.SetActive(false);
                dailyTask2.Check.SetActive(false);
                // The int cast truncates. Example: 333 kills gives 33.3, shown as "33%".
                dailyTask2.Progress.text = ((int)(Global.ZombieKilledToday / 1000f * 100f)).ToString() + "%";
            }
            else
            {
                dailyTask2.Progress.gameObject.SetActive(false);
                if (Daily2RewardStatus())
                {
                    dailyTask2.Check.SetActive(true);
                    dailyTask2.Button.SetActive(false);
                }
                else
                {
                    dailyTask2.Check.SetActive(false);
                    dailyTask2.Button.SetActive(true);
                    dailyTask2.ButtonText.text = "Reward";
                }
            }
        }
        
      
    }

    /// <summary>
    /// IDs 1 and 2 credit the amount that matches the current tier's row text. The kill count is
    /// not checked here, so these cases rely on Init having shown the Reward button only once the
    /// goal was met.
    /// </summary>
    public void ButtonDailyTaskClicked(int ID)
    {
        switch (ID)
        {
            case 1:
               if (PlayerPrefs.GetInt("DailyTask1DayFinish") == 0)
               {
                   Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 1000);
               }
               else
               {
                   Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 2500);
               }
               // Stamping today's date makes Daily1RewardStatus return true until the date string
               // changes.
               Daily1RewardTaken();
               break;
            case 2:
                if (PlayerPrefs.GetInt("DailyTask1DayFinish") == 0)
                {
                    Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 2500);
                }
                else
                {
                    Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 5000);
                }
                Daily2RewardTaken();
                break;
            case 3:

                // Precedence: a pending award is claimed first, then the DoneTaskForDailyTask
                // check, then the connectivity check, and only then is the share popup opened.
                if (!tjAwardClaimed)
                    ClaimTjAward();
                else if (Global.DoneTaskForDailyTask())
                {
                    menuController.upperBarcontroller.UpdateStats();
                    // The preference is cleared after the stats refresh, in the order shown.
                    PlayerPrefs.SetInt("DoneTaskForDailyTask", 0);
                    PlayerPrefs.Save();
                }
                else if (!Device.IsConnected())
                {
                    menuController.popupController.ShowInfoPopup("No internet connection.", null);
                }
                else
                    ShowSharePopup();
                break;
        }

        // Every case falls through to a full redraw of the rows and the top bar so that both
        // reflect the new balance and stamps.
        Init();
        upperBarcontroller.UpdateStats();
        // The icon flag is reset, then set again if a row in the current tier is complete and
        // unclaimed. Example: easy tier with 350 kills, row one claimed and row two not, so the
        // first test fails and the else-if sets the flag.
        ShowDailyTask.ShowNewIco = false;
        if (PlayerPrefs.GetInt("DailyTask1DayFinish") == 0)
        {

            if (Global.ZombieKilledToday >= 100 && !Daily1RewardStatus())
            {
                ShowDailyTask.ShowNewIco = true;
            }
            else if (Global.ZombieKilledToday >= 300 && !Daily2RewardStatus())
            {
                ShowDailyTask.ShowNewIco = true;
            }
        }
        else
        {
            if (Global.ZombieKilledToday >= 300 && !Daily1RewardStatus())
            {
                ShowDailyTask.ShowNewIco = true;
            }
            else if (Global.ZombieKilledToday >= 1000 && !Daily2RewardStatus())
            {
                ShowDailyTask.ShowNewIco = true;
            }
        }
    }

    /// <summary>
    /// The flag is set before crediting, so a second call in the same case-3 path goes to the other
    /// branches instead.
    /// </summary>
    void ClaimTjAward()
    {
        tjAwardClaimed = true;
        Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 5000);
        menuController.upperBarcontroller.UpdateStats();
        
        dailyTask3.ButtonText.text = "Go";
    }

    /// <summary>
    /// Marks the row-three award as pending and relabels its button, without crediting anything.
    /// </summary>
    public void TJFromDaily()
    {
        dailyTask3.ButtonText.text = "Claim";
        tjAwardClaimed = false;
    }

    void ShowSharePopup()
    {
        SharePopup.canShare = true;
        // The callback clears itself, so one share pays 5000 coins only once, and then records a
        // preference whose key is suffixed with today's date.
        SharePopup.OnShareComplete = () =>
        {
            Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 5000);
            menuController.upperBarcontroller.UpdateStats();

            SharePopup.OnShareComplete = null;
            PlayerPrefs.SetInt("DoneTaskForDailyTask" + DateTime.Now.Date.ToString(), 1);
            PlayerPrefs.Save();
        };
        sharePopupMenu.gameObject.SetActive(true);

        // The first back press closes the share popup and swaps in Hide2, so the next back press
        // slides the book out.
        Global.BackAction = () =>
        {
            sharePopupMenu.gameObject.SetActive(false);
            Global.BackAction = Hide2;
        };
    }

    public bool Daily1RewardStatus()
    {
        // A missing key yields the supplied default, so the row counts as unclaimed. Otherwise it
        // is claimed only if the stored text equals today's date text.
        return PlayerPrefs.GetString("Daily1", string.Empty) == DateTime.Now.Date.ToString();
    }

    public bool Daily2RewardStatus()
    {
        return PlayerPrefs.GetString("Daily2", string.Empty) == DateTime.Now.Date.ToString();
    }

    private void Daily1RewardTaken()
    {
        // Unlike the share callback, this stamp is written without calling PlayerPrefs.Save.
        PlayerPrefs.SetString("Daily1", DateTime.Now.Date.ToString());
    }

    private void Daily2RewardTaken()
    {
        PlayerPrefs.SetString("Daily2", DateTime.Now.Date.ToString());
    }
}
