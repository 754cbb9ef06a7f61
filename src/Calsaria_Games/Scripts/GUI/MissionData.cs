/*
 * Reads mission parameters from a tab-separated text table and keeps mission progress in saved
 * preferences. The table is loaded once from Resources at Data/MISSIONS and split into lines. Each
 * getter then splits its mission's line on tabs again and parses one fixed column. Completion
 * flags, saved marker slots, difficulties, modes and the boss counter are stored in
 * DistributedPrefs and PlayerPrefs under keys built from the mission number. StartMission stores
 * the chosen mission, difficulty and mode in static fields for whatever runs it. GetMissionScene
 * picks level scenes so that each one is used once before any repeats.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Pairs a scene name with a map marker; [Serializable] lets Unity store it in inspector fields.
/// </summary>
[Serializable]
public class MissionDesc
{
    public string SceneName;
    public MissionOnMapv2 MissionOnMapv2;
}

public class MissionData : MonoBehaviour
{
    /// <summary>
    /// Guards the lazy load. Getters call Initialize only while this is false, so the file is read
    /// once per run unless ForcedInitialize reloads it.
    /// </summary>
    static bool Init = false;

    static TextAsset tsv;
    /// <summary>
    /// The file is split on '\n' only, so a line ending in "\r\n" keeps the '\r' on its last
    /// column.
    /// </summary>
    static string[] lines;

    /// <summary>
    /// These statics hold the run chosen through StartMission. They belong to no object, so they
    /// survive scene loads.
    /// </summary>
    public static int MissionToRun = 1;
    public static int MissionToRuntxt = 1;
    public static GameModeEnum GameModeToRun = GameModeEnum.KillBoss;
    public static GameDifficultyEnum GameDifficultyToRun = GameDifficultyEnum.Easy;

    /// <summary>
    /// The scene pool for GetRandom; KillBoss runs leave out the last entry.
    /// </summary>
    public static string[] MissionScenes = new string[] {"Level_01_Tunnel_bis", 
                                                         "Level_02_bis",
                                                         "Level_03_TrainYard_bis",
                                                         "Level_04_EngineBroken_bis",
                                                         "Level_05_bis",
                                                         "Level_06_bis",
                                                         "Level_07",
                                                         "Level_08_bis",
                                                         "Level_09_bis",
                                                         "Level_10_day",
                                                         "Level_11"};

    static void Initialize()
    {
        if (!Init)
        {
            tsv = Resources.Load("Data/MISSIONS") as TextAsset;
            lines = tsv.text.Split('\n');
            Init = true;
        }
    }

    /// <summary>
    /// Reloads the table and replaces lines even when it is already loaded.
    /// </summary>
    public static void ForcedInitialize()
    {
        tsv = Resources.Load("Data/MISSIONS") as TextAsset;
        lines = tsv.text.Split('\n');
        Init = true;
    }

    public static void StartMission(int mission, int missiontxt, GameDifficultyEnum difficulty, GameModeEnum mode)
    {
        MissionToRun = mission;
        MissionToRuntxt = missiontxt;
        GameDifficultyToRun = difficulty;
        GameModeToRun = mode;
    }

    /// <summary>
    /// A mission with no stored flag reads as not done, which lets callers scan upward until they
    /// find enough open missions.
    /// </summary>
    public static bool MissionDone(int Mission)
    {
        return DistributedPrefs.GetInt("Mission" + Mission.ToString() + "Done", 0) == 1;
    }

    /// <summary>
    /// A boss win advances the boss counter and sets Global.MissionToBoss to 5 but marks no mission
    /// done; a normal win only sets the Done flag. Both preference stores are saved afterward.
    /// </summary>
    public static void MissionComplete(int Mission, bool boss)
    {
        if (boss)
        {
            DistributedPrefs.SetInt("GetBossMission", DistributedPrefs.GetInt("GetBossMission", 1) + 1);
            Global.MissionToBoss = 5;
        }
        else
            DistributedPrefs.SetInt("Mission" + Mission.ToString() + "Done", 1);

        DistributedPrefs.Save();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The counter starts at 1 when unset and reads as at most 6, so boss wins beyond that point
    /// keep returning 6.
    /// </summary>
    public static int GetBossMission()
    {
        int mission = DistributedPrefs.GetInt("GetBossMission", 1);
        if (mission > 6)
            mission = 6;
        return mission;
    }

    /// <summary>
    /// Returns -1 when no slot has been saved for this mission, which the map controller treats as
    /// "pick one".
    /// </summary>
    public static int GetMissionPlaceHolder(int Mission)
    {
        return PlayerPrefs.GetInt("Mission" + Mission.ToString() + "PlaceHolder", -1);
    }

    public static void SetMissionPlaceHolder(int Mission, int PlaceHolder)
    {
        PlayerPrefs.SetInt("Mission" + Mission.ToString() + "PlaceHolder", PlaceHolder);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns 0 when nothing is stored, and the map marker treats 0 as "not chosen yet".
    /// </summary>
    public static GameDifficultyEnum GetMissionDiff(int Mission)
    {
        return (GameDifficultyEnum)PlayerPrefs.GetInt("MissionDiff" + Mission.ToString(), 0);
    }

    public static void SetMissionDiff(int Mission, GameDifficultyEnum Diff)
    {
        PlayerPrefs.SetInt("MissionDiff" + Mission.ToString(), (int)Diff);
        PlayerPrefs.Save();
    }

    public static GameModeEnum GetMissionGameModeEnum(int Mission)
    {
        return (GameModeEnum)PlayerPrefs.GetInt("MissionGameModeEnum" + Mission.ToString(), 0);
    }

    public static void SetMissionGameModeEnum(int Mission, GameModeEnum GameModeEnum)
    {
        PlayerPrefs.SetInt("MissionGameModeEnum" + Mission.ToString(), (int)GameModeEnum);
        PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Mission n reads lines[n + 1], so mission 1 is the file's third line. Kill targets are in
    /// columns 16, 17 and 18 for Easy, Medium and Hard; any other difficulty returns 0 without
    /// reading the table.
    /// </summary>
    public static int GetConditionToPassKillMode(GameDifficultyEnum gamedifficultyenum, int mission)
    {
        if (!Init)
            Initialize();
        int result = 0;

        switch(gamedifficultyenum)
        {
            case GameDifficultyEnum.Easy:
        {
            string[] tmp = lines[1 + mission].Split('\t');
            result = Int32.Parse(tmp[16]);
            break;
        }
            case GameDifficultyEnum.Medium:
        {
            string[] tmp = lines[1 + mission].Split('\t');
            result = Int32.Parse(tmp[17]);
            break;
        }
            case GameDifficultyEnum.Hard:
        {
            string[] tmp = lines[1 + mission].Split('\t');
            result = Int32.Parse(tmp[18]);
            break;
        }
        }

        return result;
    }

    /// <summary>
    /// Normal coin rewards use columns 26 to 28 in the same Easy, Medium, Hard order; other
    /// difficulties give 0.
    /// </summary>
    public static int GetNormalCoinsReward(GameDifficultyEnum gamedifficultyenum, int mission)
    {
        if (!Init)
            Initialize();
        int result = 0;

        switch (gamedifficultyenum)
        {
            case GameDifficultyEnum.Easy:
                {
                    string[] tmp = lines[1 + mission].Split('\t');
                    result = Int32.Parse(tmp[26]);
                    break;
                }
            case GameDifficultyEnum.Medium:
                {
                    string[] tmp = lines[1 + mission].Split('\t');
                    result = Int32.Parse(tmp[27]);
                    break;
                }
            case GameDifficultyEnum.Hard:
                {
                    string[] tmp = lines[1 + mission].Split('\t');
                    result = Int32.Parse(tmp[28]);
                    break;
                }
        }

        return result;
    }

    /// <summary>
    /// Gold coin rewards use columns 39 to 41 in Easy, Medium, Hard order; other difficulties give
    /// 0.
    /// </summary>
    public static int GetGoldCoinsReward(GameDifficultyEnum gamedifficultyenum, int mission)
    {
        if (!Init)
            Initialize();
        int result = 0;

        switch (gamedifficultyenum)
        {
            case GameDifficultyEnum.Easy:
                {
                    string[] tmp = lines[1 + mission].Split('\t');
                    result = Int32.Parse(tmp[39]);
                    break;
                }
            case GameDifficultyEnum.Medium:
                {
                    string[] tmp = lines[1 + mission].Split('\t');
                    result = Int32.Parse(tmp[40]);
                    break;
                }
            case GameDifficultyEnum.Hard:
                {
                    string[] tmp = lines[1 + mission].Split('\t');
                    result = Int32.Parse(tmp[41]);
                    break;
                }
        }
        return result;
    }
    
    /// <summary>
    /// Survival times in seconds use columns 19 to 21 in Easy, Medium, Hard order; other
    /// difficulties give 0.
    /// </summary>
    public static int GetConditionToPassSurvive(GameDifficultyEnum gamedifficultyenum, int mission)
    {
        if (!Init)
            Initialize();
        int result = 0;

        switch (gamedifficultyenum)
        {
            case GameDifficultyEnum.Easy:
                {
                    string[] tmp = lines[1 + mission].Split('\t');
                    result = Int32.Parse(tmp[19]);
                    break;
                }
            case GameDifficultyEnum.Medium:
                {
                    string[] tmp = lines[1 + mission].Split('\t');
                    result = Int32.Parse(tmp[20]);
                    break;
                }
            case GameDifficultyEnum.Hard:
                {
                    string[] tmp = lines[1 + mission].Split('\t');
                    result = Int32.Parse(tmp[21]);
                    break;
                }
        }
        return result;
    }

    /// <summary>
    /// Column 2 holds the name and column 3 the description; the text is returned unparsed.
    /// </summary>
    public static string GetMissionName(int mission)
    {
        if (!Init)
            Initialize();
        string[] tmp = lines[1 + mission].Split('\t');
        return tmp[2];
    }

    public static string GetMissionDesc(int mission)
    {
        if (!Init)
            Initialize();
        string[] tmp = lines[1 + mission].Split('\t');
        return tmp[3];
    }

    /// <summary>
    /// Commas are replaced by dots and the value is parsed with the invariant culture, so "1,5" and
    /// "1.5" both give 1.5 whatever the device locale.
    /// </summary>
    public static float GetMissionHPBonus(int mission)
    {
        if (!Init)
            Initialize();
        string[] tmp = lines[1 + mission].Split('\t');
        return Single.Parse(tmp[47].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The damage bonus is an integer from column 48, while the HP and speed bonuses around it are
    /// floats.
    /// </summary>
    public static int GetMissionDMGBonus(int mission)
    {
        if (!Init)
            Initialize();
        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[48]);
    }

    public static int GetMissionShareGold(int mission)
    {
        if (!Init)
            Initialize();
        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[87]);
    }

    public static int GetMissionShareNormal(int mission)
    {
        if (!Init)
            Initialize();
        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[88]);
    }

    public static float GetMissionSPDBonus(int mission)
    {
        if (!Init)
            Initialize();
        string[] tmp = lines[1 + mission].Split('\t');
        return Single.Parse(tmp[49].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// TryClear runs first, so at least one eligible scene is unused before GetRandom starts
    /// searching.
    /// </summary>
    public static string GetMissionScene()
    {
        TryClear();
        return MissionScenes[GetRandom()];
    }

    /// <summary>
    /// Draws indices until it finds one whose "Scene" flag is 0, then marks it used and saves. The
    /// integer Range upper bound is exclusive, so KillBoss draws 0 to 9 of the 11 entries and other
    /// modes draw 0 to 10. Each miss recurses.
    /// </summary>
    static int GetRandom()
    {
        int random;
        if (GameModeToRun == GameModeEnum.KillBoss)
            random = UnityEngine.Random.Range(0, MissionScenes.Length - 1);
        else
            random = UnityEngine.Random.Range(0, MissionScenes.Length);

        if (PlayerPrefs.GetInt("Scene" + random.ToString(), 0) == 0)
        {
            PlayerPrefs.SetInt("Scene" + random.ToString(), 1);
            PlayerPrefs.Save();
            return random;
        }
        else
        {
            return GetRandom();
        }
    }

    /// <summary>
    /// Resets only when every eligible scene is used, and the reset clears all flags, including the
    /// last entry's. Example: after ten boss runs, flags 0 to 9 are set, so all eleven flags are
    /// cleared.
    /// </summary>
    static void TryClear()
    {
        int count = GameModeToRun == GameModeEnum.KillBoss ? MissionScenes.Length - 1 : MissionScenes.Length;
        for(int i = 0; i < count; ++i )
        {
            if (PlayerPrefs.GetInt("Scene" + i.ToString(), 0) == 0)
            {
                return;
            }
        }

        for (int i = 0; i < MissionScenes.Length; ++i)
        {
            PlayerPrefs.SetInt("Scene" + i.ToString(), 0);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The weather chances sit in adjacent columns: rain in 5, snow in 6, fog in 7.
    /// </summary>
    public static int GetFogChance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[7]);
    }

    public static int GetRainChance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[5]);
    }

    public static int GetSnowChance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[6]);
    }

    /// <summary>
    /// The mode weights in columns 10 to 12 feed the marker's weighted mode pick; the difficulty
    /// weights follow in 13 to 15.
    /// </summary>
    public static int GetKillModeChance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[10]);
    }

    public static int GetSurviveChance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[11]);
    }

    public static int GetKillBossChance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[12]);
    }

    public static int GetEasyChance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[13]);
    }

    public static int GetMediumChance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[14]);
    }

    public static int GetHardChance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[15]);
    }

    /// <summary>
    /// Columns 62 to 70 hold comma-separated lists for T1 to T9, and only the first value is
    /// parsed. Example: a cell "40,60" returns 40.
    /// </summary>
    public static int GetT1Chance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] chances = tmp[62].Split(',');

        return Int32.Parse(chances[0]);
    }

    public static int GetT2Chance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] chances = tmp[63].Split(',');

        return Int32.Parse(chances[0]);
    }

    public static int GetT3Chance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] chances = tmp[64].Split(',');

        return Int32.Parse(chances[0]);
    }

    public static int GetT4Chance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] chances = tmp[65].Split(',');

        return Int32.Parse(chances[0]);
    }

    public static int GetT5Chance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] chances = tmp[66].Split(',');

        return Int32.Parse(chances[0]);
    }

    public static int GetT6Chance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] chances = tmp[67].Split(',');

        return Int32.Parse(chances[0]);
    }

    public static int GetT7Chance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] chances = tmp[68].Split(',');

        return Int32.Parse(chances[0]);
    }

    public static int GetT8Chance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] chances = tmp[69].Split(',');

        return Int32.Parse(chances[0]);
    }

    public static int GetT9Chance(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] chances = tmp[70].Split(',');

        return Int32.Parse(chances[0]);
    }

    /// <summary>
    /// Colour columns start at 71 and are offset by the enum's integer value, so a colour whose
    /// value is 2 reads column 73.
    /// </summary>
    public static int GetColorChance(int mission, EnemyColorEnum color)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        string[] colorchances = tmp[71 + (int)color].Split(',');

        return Int32.Parse(colorchances[0]);
    }

    public static int GetZombieIDinLoader(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[85]);
    }

    /// <summary>
    /// Normal-wave settings use columns 50 to 55 and alert settings use 56 to 59. The tempo and
    /// countdown columns are floats, parsed with the same comma-to-dot handling as the bonus
    /// values.
    /// </summary>
    public static int GetMinNormWav(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[50]);
    }

    public static int GetMaxNormWav(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[51]);
    }

    public static int GetMinNormZ(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[52]);
    }

    public static int GetMaxNormZ(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[53]);
    }

    public static int GetMinAlertZ(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[56]);
    }

    public static int GetMaxAlertZ(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Int32.Parse(tmp[57]);
    }

    public static float GetNormalRespTempo(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Single.Parse(tmp[54].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    public static float GetNormalCountdown(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Single.Parse(tmp[55].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    public static float GetAlertRespTempo(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Single.Parse(tmp[58].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    public static float GetAlertCountdown(int mission)
    {
        if (!Init)
            Initialize();

        string[] tmp = lines[1 + mission].Split('\t');
        return Single.Parse(tmp[59].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
