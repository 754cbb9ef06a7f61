/*
 * Serves per-mission boss AI chance values from the tab-separated text asset Data/BOSS_AI. The
 * first call to any getter loads the asset and splits it into rows. Each getter then splits its
 * mission's row on tabs and parses one column as an invariant-culture float.
 */
using UnityEngine;
using System;
using System.Globalization;

public class BossMissionAIData : MonoBehaviour {
	
	/// <summary>
	/// Rows of the asset, indexed directly by mission number; filled once by Initialize and shared
	/// by every getter.
	/// </summary>
	static string[] lines;
	static bool Init = false;
	static TextAsset tsv = null;
	
	static void Initialize(){
		
		if(!BossMissionAIData.Init){
			tsv = Resources.Load("Data/BOSS_AI") as TextAsset;
			// The text is split only on '\n', so a '\r' from Windows line endings stays on each
			// row's last field; NumberStyles.Float accepts it as trailing whitespace.
			lines = tsv.text.Split("\n"[0]);
			BossMissionAIData.Init = true;
		}
	}
	
	public static float GetAIWalkChance(int Mission){
		if(!Init){
			Initialize();
		}
		string[] words = lines[Mission].Split("\t"[0]);
		return float.Parse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetAIWalkZChance(int Mission){
		if(!Init){
			Initialize();
		}
		string[] words = lines[Mission].Split("\t"[0]);
		return float.Parse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetAIJump1Chance(int Mission){
		if(!Init){
			Initialize();
		}
		string[] words = lines[Mission].Split("\t"[0]);
		// The jump columns run in reverse: Jump1 reads column 8, Jump2 column 7 and Jump3 column
		// 6.
		return float.Parse(words[8], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetAIJump2Chance(int Mission){
		if(!Init){
			Initialize();
		}
		string[] words = lines[Mission].Split("\t"[0]);
		return float.Parse(words[7], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetAIJump3Chance(int Mission){
		if(!Init){
			Initialize();
		}
		string[] words = lines[Mission].Split("\t"[0]);
		return float.Parse(words[6], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetAIThrowChance(int Mission){
		if(!Init){
			Initialize();
		}
		string[] words = lines[Mission].Split("\t"[0]);
		return float.Parse(words[5], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetAINormalMoveChance(int Mission){
		if(!Init){
			Initialize();
		}
		string[] words = lines[Mission].Split("\t"[0]);
		return float.Parse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetAISpecialMoveChance(int Mission){
		if(!Init){
			Initialize();
		}
		string[] words = lines[Mission].Split("\t"[0]);
		return float.Parse(words[4], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
