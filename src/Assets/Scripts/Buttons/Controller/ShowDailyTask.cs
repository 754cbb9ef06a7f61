/*
 * Daily task button with a persisted new-content icon. Start binds the static ShowNewIcoAction to
 * refresh this button's icon, clears the flag, and sets it again when today's kill count reaches a
 * task threshold whose reward status reads false. The thresholds are 100 and 300 while
 * DailyTask1DayFinish is 0, and 300 and 1000 otherwise. A click refreshes the icon and opens the
 * daily task pane.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class ShowDailyTask : MonoBehaviour, IClickable
{
    public MenuController menuController;
    public DailyTaskContoller dailyTaskContoller;
    public GameObject NewIco;

    public static bool ShowNewIco
    {
        get
        {
            return PlayerPrefs.GetInt("DailyTaskShowNewIco", 0) == 1;
        }
        // Every set, true or false, calls ShowNewIcoAction and saves the flag, so the icon follows
        // any change to it.
        set
        {
            if (value == true)
                PlayerPrefs.SetInt("DailyTaskShowNewIco", 1);
            else
                PlayerPrefs.SetInt("DailyTaskShowNewIco", 0);
            if (ShowNewIcoAction != null)
                ShowNewIcoAction();
            PlayerPrefs.Save();
        }
    }

    void Start()
    {
        // Reset before adding so only this instance's handler is bound.
        ShowNewIcoAction = null;
        ShowNewIcoAction += () =>
        {
            NewIco.SetActive(ShowNewIco);
        };

        ShowNewIco = false;

        if (PlayerPrefs.GetInt("DailyTask1DayFinish", 0) == 0)
        {
            if (Global.ZombieKilledToday >= 100 && !dailyTaskContoller.Daily1RewardStatus())
                ShowNewIco = true;

            if (Global.ZombieKilledToday >= 300 && !dailyTaskContoller.Daily2RewardStatus())
                ShowNewIco = true;

        }
        else
        {
            if (Global.ZombieKilledToday >= 300 && !dailyTaskContoller.Daily1RewardStatus())
                ShowNewIco = true;

            if (Global.ZombieKilledToday >= 1000 && !dailyTaskContoller.Daily2RewardStatus())
                ShowNewIco = true;
        }

        if (NewIco != null)
            NewIco.SetActive(ShowNewIco);
    }

    public static System.Action ShowNewIcoAction;

    public float Clicked()
    {
        NewIco.SetActive(ShowNewIco);
        menuController.ShowDailyTask();
        return 0;
    }
}
