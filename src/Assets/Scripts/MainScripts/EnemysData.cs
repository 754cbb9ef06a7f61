/*
 * Serves enemy stats and descriptions from the tab-separated text asset Data/ENEMIES, which the
 * first call to any getter loads into rows. Every getter works out the row from the normal type
 * and the color, splits it on tabs and returns one column, parsing numbers where needed.
 */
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

            // The row is NormalType*6 + 1 + ColorType, so row 0 is never read and each normal type
            // owns a block of six rows. For example, type 2 with color 3 reads row 2*6+1+3 = 16.
            string[] linesep = lines[(int)NormalType*6+1 + (int)ColorType].Split("\t"[0]);

		// Column 5 is returned exactly as stored, with no trimming.
		return linesep[5];
	}

	public static float GetEnemyHP(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}

            string[] linesep = lines[(int)NormalType*6+1 + (int)ColorType].Split("\t"[0]);

		// Commas are turned into periods before the invariant parse, so a cell of "1,5" reads as
		// 1.5; the other float columns (9 to 11) do the same.
		return float.Parse(linesep[8].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetEnemySPD(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}
		
            string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);

		return float.Parse(linesep[9].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	public static float GetEnemyDMG(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}
		
            string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);

		return float.Parse(linesep[10].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static int GetEnemySilverForKill(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}
		
            string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);

		// The integer columns (13 silver, 14 EXP, 15 armor) get no comma replacement and parse
		// with the current culture, unlike the float columns.
		return int.Parse(linesep[13]);
	}
	
	public static int GetEnemyEXP(EnemysNormalType NormalType, EnemyColorEnum ColorType){
		if (!Init) {
			Initialize();
		}
		
            string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);

		return int.Parse(linesep[14]);
	}

    public static int GetEnemyARMOR(EnemysNormalType NormalType, EnemyColorEnum ColorType)
    {
        if (!Init)
        {
            Initialize();
        }

        string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);

        return int.Parse(linesep[15]);
    }

    public static float GetEnemyATACKDEALAY(EnemysNormalType NormalType, EnemyColorEnum ColorType)
    {
        if (!Init)
        {
            Initialize();
        }

        string[] linesep = lines[(int)NormalType * 6 + 1 + (int)ColorType].Split("\t"[0]);

        return float.Parse(linesep[11].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
