/*
 * Twitter share button. With a GameController assigned, a click builds a mission-finished or
 * boss-killed text with the mission number and headshot count; without one, it builds a generic
 * promo. It saves the description as Message, sends it through TwitterAppsManager.instance, and
 * fires Post if SharePopup.canShare is set.
 */
using UnityEngine;

using System;
using Prime31;

public class TwitterUnity : MonoBehaviour, IClickable
{
    /// <summary>
    /// Uses the same PlayerPrefs key as FacebookUnity.Message, so writing either changes both.
    /// </summary>
    public static string Message
    {
        get
        {
            return PlayerPrefs.GetString("Message", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("Message", value);
            PlayerPrefs.Save();
        }
    }

    public static Action Post = null;
    public static Action Posted;

    public GameController gameController;

    public string msg = string.Empty;

    public static void PostMessage(string msg)
    {
        if (Post != null)
            Post();
    }

    public float Clicked()
    {
        // Without an assigned GameController there are no stats to report, so the generic text is
        // used.
        if (gameController != null)
        {
            if (MissionData.GameModeToRun != GameModeEnum.KillBoss)
            {
                FacebookUnity.Name = "Oh Yeah! Mission " + MissionData.MissionToRun.ToString() + " Finished!";
                FacebookUnity.Description = "Mission " + MissionData.MissionToRun.ToString() + " Finished! Zombies Killed Total Headshots: " + gameController.Headshots.ToString() + " .Try to beat me! Get for Android smarturl.it/TheZombieCall #zombiecall";
                FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
            }
            else
            {
                FacebookUnity.Name = "At last! Boss " + MissionData.MissionToRun.ToString() + " Killed!";
                FacebookUnity.Description = "At last! Boss " + MissionData.MissionToRun.ToString() + " Killed! Total Headshots: " + gameController.Headshots.ToString() + " .Test your skills in new Game Get for Android smarturl.it/TheZombieCall #zombiecall";
                FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
            }
        }
        else
        {
            FacebookUnity.Name = "Time for Relax!";
            FacebookUnity.Description = "I'm playing an awsome game full of World War II ZOMBIES. You can check it out here! bit.ly/1w89DO0";
            FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
        }
        Message = FacebookUnity.Description;
        // Requires TwitterAppsManager.instance to be set by its Awake first; if it is null, this
        // throws a NullReferenceException.
        TwitterAppsManager.instance.SendTwit(Message);

        // Post runs only when the share popup has allowed sharing.
        if (SharePopup.canShare)
            if (Post != null)
                Post();

        return 0f;
    }
}
