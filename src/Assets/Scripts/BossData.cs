/*
 * Serves boss names, descriptions and combat and reward numbers from the tab-separated text asset
 * Data/ENEMIES_BOSS. The asset is loaded from Resources into the static lines array on the first
 * getter call. Each getter splits one line on tabs and returns one column, parsing it with
 * int.Parse where a number is needed. Name and description rows are found by mission with an
 * offset of 51, while the stat getters take the line index directly.
 */
using UnityEngine;
using System;

public class BossData : MonoBehaviour 
{	
	static string[] lines;
    static bool Init = false;
	
	static TextAsset tsv=null;
    /// <summary>
    /// Loads only while Init is false, so later calls reuse the same split lines; ForcedInitialize
    /// skips this check and reloads the asset.
    /// </summary>
    static void Initialize()
    {
        if (!Init)
        {
            tsv =  Resources.Load("Data/ENEMIES_BOSS") as TextAsset;
            lines = tsv.text.Split('\n');
			
            Init = true;
        }
    }
	
	public static void ForcedInitialize()
	{
		tsv =  Resources.Load("Data/ENEMIES_BOSS") as TextAsset;
        lines = tsv.text.Split('\n');
        Init = true;
	}
	
	public static string GetBossName(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=51+mission;
		items = lines[lineToRead].Split('\t');
		return items[2];
	}
	
	public static string GetBossDesc(int mission)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=51+mission;
		items = lines[lineToRead].Split('\t');
		return items[3];
	}
	
	public static int GetBossHP(int boss)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		// The boss argument is the raw line index with no offset, unlike the mission-based name
		// and description getters.
		int lineToRead=boss;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[8]);
	}
	
	public static int GetBossDMG(int boss)
	{
		
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=boss;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[10]);
	}
	
	public static int GetBossSilverForKill(int boss)
	{
		
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=boss;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[13]);
	}
	
	public static int GetBossEXPForKill(int boss)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=boss;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[14]);
	}
	
	public static int GetBossArmor(int boss)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=boss;
		items = lines[lineToRead].Split('\t');
		
		return int.Parse(items[20]);
	}
	
	public static int GetBossIMMUNE(int boss)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=boss;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[15]);
	}
	
	public static int GetBossHIT(int boss)
	{
		if (!Init)
			Initialize();
		
		string[] items;
		int lineToRead=boss;
		items = lines[lineToRead].Split('\t');
		return int.Parse(items[16]);
	}
}
