using System;
using System.Globalization;
using UnityEngine;

public class EnemysData : MonoBehaviour {

	static string[] lines;
	static bool Init = false;
	static TextAsset tsv = null;

	static void Initialize() {
		if (!EnemysData.Init) {

			tsv = Resources.Load("Data/ENEMIES") as TextAsset;

			lines = tsv.text.Split("\n"[0]);
			EnemysData.Init = true;
		}		
	}

	public static string GetEnemyDesc(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}

        string words;
            string[] linesep = lines[(int)NormalType*6+1 + (int)ColorType].Split("\t"[0]);
            words = linesep[5];


		return words;
	}

	public static float GetEnemyHP(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}

		string words;
            string[] linesep = lines[(int)NormalType*6+1 + (int)ColorType].Split("\t"[0]);
            words = linesep[8];

		return float.Parse(words.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetEnemySPD(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}
		
		string words;
            string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);
            words = linesep[9];

		return float.Parse(words.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetEnemyDMG(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}
		
		string words;
            string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);
            words = linesep[10];

		return float.Parse(words.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static int GetEnemySilverForKill(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}
		
		string words;
            string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);
            words = linesep[13];

		return int.Parse(words);
	}
	
	public static int GetEnemyEXP(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}
		
		string words;
            string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);
            words = linesep[14];

		return int.Parse(words);
	}

    public static int GetEnemyARMOR(EnemysNormalType NormalType, EnemyColorEnum ColorType)
    {
        if (!Init)
        {
            Initialize();
        }

        string words;
        string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);
        words = linesep[15];

        return int.Parse(words);
    }

    public static float GetEnemyATACKDEALAY(EnemysNormalType NormalType, EnemyColorEnum ColorType)
    {
        if (!Init)
        {
            Initialize();
        }

        string words;
        string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);
        words = linesep[11];

        return float.Parse(words.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
