using UnityEngine;
using System;
using System.Globalization;


public class BossMissionsData : MonoBehaviour 
{
	static string[] lines;
    static bool Init = false;
	
	static TextAsset tsv=null;
    public static void Initialize()
    {
        if (!Init)
        {
            tsv =  Resources.Load("Data/MISSIONS_BOSS") as TextAsset;
            lines = tsv.text.Split('\n');
			
            Init = true;
        }
    }
	
	public static void ForcedInitialize()
	{
		tsv =  Resources.Load("Data/MISSIONS_BOSS") as TextAsset;
        lines = tsv.text.Split('\n');
        Init = true;
	}
	
	public static string GetMissionName(int mission)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return items[2];
	}
	
	public static string GetMissionDesc(int mission)
	{		
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return items[3];
	}
	
	public static string GetBossID(int mission)
	{		
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return items[3];
	}
	
	public static int GetBossMissionPlaceHolder(int Mission)
	{
		// The key is built from the mission number, so mission 2 uses "BossMission2PlaceHolder";
		// -1 comes back when nothing has been stored.
		return PlayerPrefs.GetInt("BossMission"+Mission+"PlaceHolder",-1);
	}
	
	public static void SetBossMissionPlaceHolder(int Mission, int PlaceHolder)
	{
		PlayerPrefs.SetInt("BossMission"+Mission+"PlaceHolder",PlaceHolder);
		// Save writes the changed prefs to disk right away instead of waiting for the application
		// to quit.
		PlayerPrefs.Save();
	}	
	
	public static int GetNormalCoinsReward(GameDifficultyEnum gamedifficultyenum, int mission)
	{
		if (!Init)
            Initialize();
		// Stays 0 for any difficulty value other than Easy, Medium or Hard, and in that case no
		// line is read at all.
		int coins = 0;
		switch (gamedifficultyenum)
		{
		case GameDifficultyEnum.Easy:
			string[] items;
			int lineToRead=1+mission;
			items = lines[lineToRead].Split('\t');
			// Easy, Medium and Hard normal coin rewards sit in adjacent columns 26, 27 and 28.
			coins = int.Parse(items[26]);
			break;
		case GameDifficultyEnum.Medium:
			items = lines[1+mission].Split('\t');
			coins = int.Parse(items[27]);
			break;
		case GameDifficultyEnum.Hard:
			items = lines[1+mission].Split('\t');
			coins = int.Parse(items[28]);			
			break;
		}
		return coins;
	}
	
	public static int GetGoldCoinsReward(GameDifficultyEnum gamedifficultyenum, int mission)
	{
		if (!Init)
            Initialize();
		int coins = 0;
		switch (gamedifficultyenum)
		{
		case GameDifficultyEnum.Easy:
			string[] items;
			int lineToRead=1+mission;
			items = lines[lineToRead].Split('\t');
			// Gold coin rewards use columns 39 to 41 in the same Easy, Medium, Hard order.
			coins = int.Parse(items[39]);
			break;
		case GameDifficultyEnum.Medium:
			items = lines[1+mission].Split('\t');
			coins = int.Parse(items[40]);
			break;
		case GameDifficultyEnum.Hard:
			items = lines[1+mission].Split('\t');
			coins = int.Parse(items[41]);
			break;
		}
		return coins;
	}
	
	public static float GetMissionHPBonus(int mission)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		// Commas become dots and the invariant culture is used, so "1,25" and "1.25" both parse as
		// 1.25 whatever the device locale.
		return float.Parse((items[47].Replace(',', '.')), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static int GetMissionDMGBonus(int mission)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		// The damage bonus in column 48 is parsed as a whole number, unlike the HP and speed
		// bonuses beside it in columns 47 and 49.
		return int.Parse(items[48]);
	}
	
	public static float GetMissionSPDBonus(int mission)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return float.Parse((items[49].Replace(',', '.')), NumberStyles.Float, CultureInfo.InvariantCulture);
	}	
	
	public static int GetMissionShareGold(int mission)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		// Gold share is column 87 and normal share is the next column, 88.
		return int.Parse(items[87]);
	}
	
	public static int GetMissionShareNormal(int mission)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[88]);
	}
	
	
	public static int GetT1Chance(int mission)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		// The cell may hold several comma-separated numbers and only the first is used, so "30,50"
		// gives 30; tier columns run from 62 for T1 to 70 for T9.
		return int.Parse(items[62].Split(',')[0]);
	}
	
	public static int GetT2Chance(int mission)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[63].Split(',')[0]);
	}
	
	public static int GetT3Chance(int mission)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[64].Split(',')[0]);
	}
	
	public static int GetT4Chance(int mission)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[65].Split(',')[0]);
	}
	
	public static int GetT5Chance(int mission)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[66].Split(',')[0]);
	}
	
	public static int GetT6Chance(int mission)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[67].Split(',')[0]);
	}
	
	public static int GetT7Chance(int mission)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[68].Split(',')[0]);
	}
	
	public static int GetT8Chance(int mission)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[69].Split(',')[0]);
	}
	public static int GetT9Chance(int mission)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[70].Split(',')[0]);
	}
	
	public static int GetColorChance(int mission,EnemyColorEnum color)
	{
		if(!Init)
			Initialize();
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		// Color chances follow the tier columns: the column is 71 plus the enum's integer value,
		// so a color with value 2 reads column 73, with the same first-number rule.
		return int.Parse(items[71+(int)color].Split(',')[0]);
	}
	
	public static int GetZombieIDinLoader(int mission)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[85]);
	}

	public static int GetMinNormWav(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		// Limits come in min/max pairs: normal waves in columns 50 and 51, normal enemy counts in
		// 52 and 53, alert enemy counts in 56 and 57.
		return int.Parse(items[50]);
	}
	
	public static int GetMaxNormWav(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return  int.Parse(items[51]);
	}
	
	public static int GetMinNormZ(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[52]);
	}
	
	public static int GetMaxNormZ(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[53]);
	}
	
	public static int GetMinAlertZ(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[56]);
	}
	
	public static int GetMaxAlertZ(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[57]);
	}
	
	public static float GetNormalRespTempo(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		// Timing values sit between those pairs: normal tempo and countdown in columns 54 and 55,
		// alert tempo and countdown in 58 and 59, all parsed with the same comma-to-dot rule.
		return float.Parse(items[54].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetNormalCountdown(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		// System.Single.Parse is the same method as float.Parse used by the other timing getters.
		return System.Single.Parse(items[55].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetAlertRespTempo(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return float.Parse(items[58].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetAlertCountdown(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=1+mission;
		items = lines[lineToRead].Split('\t');
		return float.Parse(items[59].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
