/*
 * Reads achievement definitions from a tab-separated text resource, where each line holds one
 * achievement and the line index is its ID. Each player's progress and reward state is kept in
 * PlayerPrefs. The text is loaded into a shared static array on the first getter call, so callers
 * need not call Initialize first. Progress is stored as a raw percentage and clamped to 0–100 when
 * read. An achievement has a reward to take when its progress reads 100 and its taken flag is not
 * set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public enum AchievementsEnum
{
    WEAPONS,
    KILLS,
    BOOSTS
}

public class AchievementData : MonoBehaviour {

    static string[] lines;
    static bool Init;
    private static TextAsset tsv = null;
    private static Dictionary<string, int> pl;
    private static Dictionary<string, int> pm;

    public static void Initialize()
    {
        if (!Init)
        {
            tsv = Resources.Load("Data/ACHIEVEMENTS") as TextAsset;
            lines = tsv.text.Split('\n');
            Init = true;
        }
    }
    /// <summary>
    /// Reloads the resource even when it is already loaded, replacing the cached lines.
    /// </summary>
    public static void ForcedInitialize()
    {
        tsv = Resources.Load("Data/ACHIEVEMENTS") as TextAsset;
        lines = tsv.text.Split('\n');
        Init = true;
    }


    /// <summary>
    /// Complete procent
    /// </summary>
    public static void SetAchievementCompleteProgress(int Achievement, int Progress)
    {
        // The value is not clamped here: 120 kills against a target of 50 stores 240, which
        // GetAchievementCompleteProgress later reads as 100.
        PlayerPrefs.SetInt("AchievementComplete" + Achievement.ToString(), Progress);
        PlayerPrefs.Save();
    }

    public static int GetAchievementCompleteProgress(int Achievement)
    {
        return Mathf.Clamp(PlayerPrefs.GetInt("AchievementComplete" + Achievement.ToString(), 0), 0, 100);
    }

    public static bool AchievementRewardTaken(int Achievement)
    {
        return (PlayerPrefs.GetInt("AchievementRewardTaken" + Achievement.ToString(), 0) == 1);
    }

    public static bool AnyAchievementToTake()
    {
        int count = GetAchievementsCount();
        for (int i=1; i<=count; i++)
        {
            if (GetAchievementCompleteProgress(i) == 100 && !AchievementRewardTaken(i))
                return true;
        }
        return false;
    }

    public static bool AnyAchievementToTake(AchievementsEnum achievementsEnum)
    {
        int count = GetAchievementsCount();
        for (int i = 1; i <= count; i++)
        {
            // This is the same scan as the overload above, limited to IDs whose category column
            // maps to the given category.
            if (achievementsEnum == AchievementData.GetAchievementType(i))
            {
                if (GetAchievementCompleteProgress(i) == 100 && !AchievementRewardTaken(i))
                    return true;
            }
        }
        return false;
    }

    public static void AchievementTakeReward(int Achievement)
    {
        PlayerPrefs.SetInt("AchievementRewardTaken" + Achievement.ToString(), 1);
        PlayerPrefs.Save();
    }

   public static string GetAchievementName(int Achievement)
    {
        if (!Init) Initialize();

        string[] slines = lines[Achievement].Split('\t');
        // The getters read these columns: 1 category, 4 name, 5 requirement, 6 aim, 7 quantity, 8
        // currency and 9 reward amount.
        return slines[4];
    }

   public static string GetAchievementRequire(int Achievement)
   {
       if (!Init) Initialize();

       string[] slines = lines[Achievement].Split('\t');
       return slines[5];
   }

   public static string GetAchievementAIM(int Achievement)
   {
       if (!Init) Initialize();

       string[] slines = lines[Achievement].Split('\t');
       return slines[6];
   }

   public static string GetAchievementQUANTITY(int Achievement)
   {
       if (!Init) Initialize();

       string[] slines = lines[Achievement].Split('\t');
       return slines[7];
   }

   public static int GetAchievementREWARD(int Achievement)
   {
       if (!Init) Initialize();

       string[] slines = lines[Achievement].Split('\t');
       // int.Parse throws if the reward column is not an integer.
       return int.Parse(slines[9]);
   }

   public static int GetAchievementsCount()
   {
       return 33;
   }

   public static int GetAchievementsCount(AchievementsEnum achievementsEnum)
   {
       int count = 0;
       for (int i = 1; i < GetAchievementsCount() + 1; i++)
       {
           if (GetAchievementType(i) == achievementsEnum)
               count++;
       }
       return count;
   }

   public static AchievementsEnum GetAchievementType(int Achievement)
   {
       if (!Init) Initialize();

       string[] slines = lines[Achievement].Split('\t');
       switch (slines[1])
       {
           case "WEAPON ACHIEVEMENT":
               return AchievementsEnum.WEAPONS;
           case "KILLS ACHIVEMENT":
               return AchievementsEnum.KILLS;
           case "BOOSTS ACHIEVEMENT":
               return AchievementsEnum.BOOSTS;
           // Unrecognised category text falls back to WEAPONS, so such rows are counted and listed
           // as weapon achievements.
           default:
               return AchievementsEnum.WEAPONS;
       }
   }

   public static CurrencyEnum GetAchievementCurrencyEnum(int Achievement)
   {
       if (!Init) Initialize();

       string[] slines = lines[Achievement].Split('\t');
       switch (slines[8])
       {
           case "CASH":
               return CurrencyEnum.NormalCoins;
           case "GOLD":
               return CurrencyEnum.GoldCoins;
           // Any currency other than GOLD, including unknown text, is treated as normal coins.
           default:
               return CurrencyEnum.NormalCoins;
       }
   }
}
