/*
 * Daily reward pane that keeps a login streak and a last-claim date in PlayerPrefs. Show reads the
 * streak through GetRewardNo, which also records today's login, colors the stars, pulses the
 * current one and slides the book in. Hide slides it away, stops the pulse and may show an app
 * rater. CanGetDailyReward compares today with the date GetReward stores.
 */
using System;
using UnityEngine;


public class DailyRewardController : MonoBehaviour, IPane
{
    public SpriteRenderer[] Stars;
    private GameObject StarToPulse;
    private bool CanPulse;

    public GameObject Fadetutorial;
    public AudioSource ShowHideAudio;

    public GameObject Book;

    public GameObject Fade;

    public static int RewardNo
    {
        get
        {
            // Clamped to 0 through 4 on read, while the setter stores any value as given.
            return Mathf.Clamp(PlayerPrefs.GetInt("RewardNo", 0), 0, 4);
        }
        set
        {
            PlayerPrefs.SetInt("RewardNo", value);
            PlayerPrefs.Save();
        }
    }

    public float Show()
    {
        if (MenuController.IsTutorial)
            Fadetutorial.SetActive(true);
        
        int rewardNo = GetRewardNo();
        for (int i = 0; i < Stars.Length; i++)
        {
            // Stars before the streak index turn grey, the one at it gold and pulsing, later ones
            // dark red; index 2 of five gives grey, grey, gold, red, red.
            if (rewardNo > i)
            {
                Stars[i].color = new Color(.5f, .5f, .5f);
            }
            if (rewardNo == i)
            {
                Stars[i].color = new Color(.8f, .61f, .01f);
                StarToPulse = Stars[i].gameObject;
                CanPulse = true;
                StartPulse();
            }
            if (rewardNo < i)
            {
                Stars[i].color = new Color(.45f, .02f, .01f);
            }
        }

        ShowHideAudio.Play();
        Fade.SetActive(true);

        iTween.MoveTo(Book, iTween.Hash("position", new Vector3(0, 0, 0), "time", 1f));
        return 1f;
    }

    public float Hide()
    {
        iTween.MoveTo(Book, iTween.Hash("position", new Vector3(0, -845, 0), "time", 1f));
        ShowHideAudio.Play();
        StopPulse();
        Fade.SetActive(false);
        if (MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_2"))
            MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_2");
        return 1;
    }

    private void FadeOff()
    {
        Fade.SetActive(false);
    }

    public static bool CanGetDailyReward()
    {
        DateTime lastTaken;
        DateTime.TryParse(PlayerPrefs.GetString("LastTakenDailyReward", String.Empty), out lastTaken);
        // True only when today is after the stored date; a missing or unparsable value leaves
        // lastTaken at DateTime.MinValue, so the first check is true.
        if (DateTime.Now.Date.CompareTo(lastTaken) > 0)
            if (lastTaken != DateTime.Now.Date)
            return true;
        return false;
    }

    public static int GetRewardNo()
    {
        DateTime lastLogin;
        // With no stored login the default is today, so the first call neither advances nor resets
        // the streak; today is saved before comparing, so repeat calls that day return the same
        // value.
        DateTime.TryParse(PlayerPrefs.GetString("LastLoginDailyReward", DateTime.Now.Date.ToString()), out lastLogin);

        PlayerPrefs.SetString("LastLoginDailyReward", DateTime.Now.Date.ToString());
        PlayerPrefs.Save();
        // Last login yesterday adds one; at 4 this stores 5 but still reads 4. A gap of two or
        // more days resets to 0.
        if (lastLogin.AddDays(1).Date == DateTime.Now.Date)
            RewardNo++;

        var subtract = DateTime.Now.Date.Subtract(lastLogin);

        if (subtract.TotalDays >= 2)
            RewardNo = 0;

        return RewardNo;
    }

    public static void GetReward()
    {
        PlayerPrefs.SetString("LastTakenDailyReward", DateTime.Now.Date.ToString());
        PlayerPrefs.Save();
    }


    #region Pulse

    /// <summary>
    /// Called again by PulseOut's completion, so the grow and shrink loop runs until StopPulse
    /// clears CanPulse.
    /// </summary>
    public void StartPulse()
    {
        if (CanPulse)
            PulseIn();
    }

    private void StopPulse()
    {
        CanPulse = false;
    }

    private void PulseIn()
    {
        // oncompletetarget sends the callbacks to this object, since the tween itself runs on the
        // star.
        iTween.ScaleTo(StarToPulse, iTween.Hash("scale", Vector3.one * 1.2f, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "oncompletetarget", gameObject));
    }

    public void PulseOut()
    {
        iTween.ScaleTo(StarToPulse, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "StartPulse", "oncompletetarget", gameObject));
    }
    #endregion
}
