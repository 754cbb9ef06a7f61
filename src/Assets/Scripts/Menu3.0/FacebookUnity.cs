/*
 * Static store for share text and for the end-of-game summary shown in the Fake scene. Most
 * properties persist in PlayerPrefs, and each setter calls PlayerPrefs.Save at once so the value
 * survives the process ending. Getters fall back to fixed defaults when a key was never written,
 * which QuickLoader and FakeScript rely on. PostMessage stores the text and then fires the Post
 * hook.
 */
using UnityEngine;

public class FacebookUnity : MonoBehaviour
{
    /// <summary>
    /// Hooks assigned elsewhere: PostMessage fires Post, and FakeScript.Start fires PostStory.
    /// </summary>
    public static System.Action Posted;
    public static System.Action Post = null;
    public static System.Action PostStory;

    public static string urlUserImage;
    /// <summary>
    /// Message is saved before Post runs, so a Post handler can read it back through Message.
    /// </summary>
    public static void PostMessage(string msg)
    {
        Message = msg;
        if (Post != null)
            Post();
    }


    /// <summary>
    /// Defaults to true when unset. QuickLoader uses it to choose between the Fake summary scene
    /// and the menu. It is stored as int 1 or 0 because PlayerPrefs has no bool type.
    /// </summary>
    public static bool FromGame
    {
        get
        {
            return PlayerPrefs.GetInt("FromGame", 1) == 1;
        }
        set
        {
            if (value)
                PlayerPrefs.SetInt("FromGame", 1);
            else
                PlayerPrefs.SetInt("FromGame", 0);

            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Defaults to false. FakeScript uses it to price share rewards from BossMissionsData instead
    /// of MissionData.
    /// </summary>
    public static bool BossMission
    {
        get
        {
            return PlayerPrefs.GetInt("BossMission", 0) == 1;
        }
        set
        {
            if (value)
                PlayerPrefs.SetInt("BossMission", 1);
            else
                PlayerPrefs.SetInt("BossMission", 0);

            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Uses the same PlayerPrefs key as TwitterUnity.Message, so both properties read and write one
    /// stored value.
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
    public static string Name
    {
        get
        {
            return PlayerPrefs.GetString("Name", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("Name", value);
            PlayerPrefs.Save();
        }
    }
    public static string Caption
    {
        get
        {
            return PlayerPrefs.GetString("Caption", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("Caption", value);
            PlayerPrefs.Save();
        }
    }
    public static string Description
    {
        get
        {
            return PlayerPrefs.GetString("Description", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("Description", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Falls back to the named level scene when no scene has been stored.
    /// </summary>
    public static string LastScene
    {
        get
        {
            return PlayerPrefs.GetString("LastScene", "Level_10_day");
        }
        set
        {
            PlayerPrefs.SetString("LastScene", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Defaults to true. It drives the blue or red fade and whether the reward panel shows in
    /// FakeScript. Changing the key string would stop existing saves from being read.
    /// </summary>
    public static bool WinLastSesion
    {
        get
        {
            return PlayerPrefs.GetInt("WinLastSesion", 1) == 1;
        }
        set
        {
            if (value)
                PlayerPrefs.SetInt("WinLastSesion", 1);
            else
                PlayerPrefs.SetInt("WinLastSesion", 0);

            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Not persisted, so it starts false on every process start unless other code sets it.
    /// QuickLoader reads it and FakeScript clears it.
    /// </summary>
    public static bool RunFromFaceBook = false;

    /// <summary>
    /// Defaults to 1, which FakeScript treats as showing no extra rank icons. The key differs from
    /// the property name.
    /// </summary>
    public static int MissionRank
    {
        get
        {
            return PlayerPrefs.GetInt("FMissionRank", 1);
        }
        set
        {
            PlayerPrefs.SetInt("FMissionRank", value);
            PlayerPrefs.Save();

        }
    }

    public static int Mission
    {
        get
        {
            return PlayerPrefs.GetInt("Mission", 1);
        }
        set
        {
            PlayerPrefs.SetInt("Mission", value);
            PlayerPrefs.Save();

        }
    }


    /// <summary>
    /// Reward amounts default to 0 and are shown as plain text in FakeScript.
    /// </summary>
    public static int RewardNormal
    {
        get
        {
            return PlayerPrefs.GetInt("RewardNormal", 0);
        }
        set
        {
            PlayerPrefs.SetInt("RewardNormal", value);
            PlayerPrefs.Save();

        }
    }

    public static int RewardGold
    {
        get
        {
            return PlayerPrefs.GetInt("RewardGold", 0);
        }
        set
        {
            PlayerPrefs.SetInt("RewardGold", value);
            PlayerPrefs.Save();

        }
    }

    /// <summary>
    /// FakeScript reads this as a percentage: 100 fills the bar, and 50 gives scale 0.5.
    /// </summary>
    public static int HpSaved
    {
        get
        {
            return PlayerPrefs.GetInt("HpSaved", 0);
        }
        set
        {
            PlayerPrefs.SetInt("HpSaved", value);
            PlayerPrefs.Save();

        }
    }


    public static int Kills
    {
        get
        {
            return PlayerPrefs.GetInt("FKills", 0);
        }
        set
        {
            PlayerPrefs.SetInt("FKills", value);
            PlayerPrefs.Save();

        }
    }

    /// <summary>
    /// The stored key is spelled differently from the property; renaming the key would orphan
    /// values already saved.
    /// </summary>
    public static int Headshots
    {
        get
        {
            return PlayerPrefs.GetInt("FHeadshods", 0);
        }
        set
        {
            PlayerPrefs.SetInt("FHeadshods", value);
            PlayerPrefs.Save();

        }
    }

    public static int CriticalHits
    {
        get
        {
            return PlayerPrefs.GetInt("FCriticalHits", 0);
        }
        set
        {
            PlayerPrefs.SetInt("FCriticalHits", value);
            PlayerPrefs.Save();

        }
    }
}
