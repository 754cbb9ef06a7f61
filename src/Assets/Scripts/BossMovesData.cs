/*
 * Turns a boss's row in the tab-separated asset Data/BOSS_MOVES into an ordered array of BossAI
 * moves. The row index is the boss number itself; column 0 is skipped, and each later one-letter
 * cell up to the first empty one maps to one move.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BossMovesData : MonoBehaviour 
{
	static string[] lines;
    static bool Init = false;
	
	static TextAsset tsv=null;
    public static void Initialize()
    {
        if (!Init)
        {
            tsv =  Resources.Load("Data/BOSS_MOVES") as TextAsset;
            lines = tsv.text.Split('\n');
			
            Init = true;
        }
    }
	
	public static void ForcedInitialize()
	{
		tsv =  Resources.Load("Data/BOSS_MOVES") as TextAsset;
        lines = tsv.text.Split('\n');
        Init = true;
	}
	
	static Dictionary<String,int> oz;
	
	public static BossAI[] GetBossMoves(int boss)
	{		
		if (!Init)
			Initialize();		
		
		string[] items;
		int lineToRead=boss;
		items = lines[lineToRead].Split('\t');		
		BossAI[]result= new BossAI[GetBossMovesAmount(boss)];
		
		for (int i=0;i<result.Length;i++)
		{
			// A code other than R, L, F, B, T or A leaves that slot at BossAI's default value.
			switch(items[i+1])
			{
			case "R": result[i]=BossAI.MoveRight;
				break;
			case "L": result[i]=BossAI.MoveLeft;
				break;
			case "F": result[i]=BossAI.MoveToPlayer;
				break;
			case "B": result[i]=BossAI.MoveFromPlayer;
				break;
			case "T": result[i]=BossAI.Throw;
				break;
			case "A": result[i]=BossAI.Atack;
				break;
			}
		}
		return result;
	}
	
	
	public static int GetBossMovesAmount(int boss)
	{
		if (!Init)
			Initialize();
		int i=0;
		// Counts cells up to the first empty one and drops column 0: for cells 7, R, T, A, empty,
		// the loop stops at 4 and the result is 3.
		string[]items=lines[boss].Split('\t');
		while(i<items.Length)
		{
			if (items[i]==string.Empty)
				break;
			else
				i++;
		}
		return  i-1;
	}
}
