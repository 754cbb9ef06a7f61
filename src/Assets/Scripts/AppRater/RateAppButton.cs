/*
 * Handles the rate button on the rater popup. A click flags RateGame, fires the rater's high
 * action and the optional GoRate hook. When the app later resumes with that flag set, the popup is
 * closed and its one-shot close callback runs.
 */
using UnityEngine;
using MIVEFEN.Rater.Standard;
using System;

public class RateAppButton : MonoBehaviour, IClickable
{
    public PopupController popupController;
    public static Action GoRate;
    public float Clicked()
    {
        PopupController.instance.RateGame = true;
        StandartAppRaterNew.Instance.HighAction();
        if (GoRate != null)
            GoRate();
        return 0f; 
        
    }
    void OnApplicationPause(bool pauseStatus)
    {
        // Acts only on resume (pauseStatus false), and only after Clicked has set RateGame.
        if (PopupController.instance.RateGame)
        if (!pauseStatus)
        {
            Global.BackAction = null;
                PopupController.instance.AppRater.SetActive(false);
                if (StandartAppRaterNew.OnCloseApprater != null)
                    StandartAppRaterNew.OnCloseApprater();
                StandartAppRaterNew.OnCloseApprater = null;
        }
    }
}
