/*
 * Static store of gun data that combines the tab-separated Resources asset Data/GUNS with saved
 * player state. In the asset, each gun occupies consecutive rows whose column 0 holds its number,
 * one for the base level and one per upgrade. GetGunRow finds the first such row and offsets it by
 * the upgrade level. Equipped guns, ammo and overheat are kept in PlayerPrefs, while purchases,
 * upgrade levels and the secondary unlock go to DistributedPrefs.
 */
using UnityEngine;

public class GunData : MonoBehaviour {

    static string[] lines;

    static TextAsset tsv = null;
    static bool Init;

    public static void Initialize()
    {
        if (!Init)
        {
            tsv = Resources.Load("Data/GUNS") as TextAsset;
            lines = tsv.text.Split('\n');
            Init = true;
        }
    }

    /// <summary>
    /// Reloads unconditionally, replacing the cached lines even when already loaded.
    /// </summary>
    public static void ForcedInitialize()
    {
        tsv = Resources.Load("Data/GUNS") as TextAsset;
        lines = tsv.text.Split('\n');
        Init = true;
    }

   /// <summary>
   /// PlayerPrefs returns 0 when the key was never set, which the equip panel treats as an empty
   /// slot.
   /// </summary>
   public static int GetPrimaryWeapon()
   {
		return PlayerPrefs.GetInt ("PrimaryWeapon");
   }
   public static int GetSecondaryWeapon()
   {
		return PlayerPrefs.GetInt ("SecondaryWeapon");
   }

   public static void SetPrimaryWeapon(int ID)
   {
		PlayerPrefs.SetInt ("PrimaryWeapon",ID);
   }
   public static void SetSecondaryWeapon(int ID)
   {
		PlayerPrefs.SetInt("SecondaryWeapon",ID);
   }
	public static void SecondaryGunUnlock()
	{
		DistributedPrefs.SetInt ("SecondaryWeaponUnlocked", 1);
	}
	public static bool SecondaryGunIsUnlocked()
	{
	  return	  DistributedPrefs.GetInt("SecondaryWeaponUnlocked") == 1 ;
	}

	/// <summary>
	/// Column 3 of the gun's base row names its skill. Empty or unknown text gives NORMAL.
	/// </summary>
	public static GunsSkill GetGunSkill(int Gun)
	{
		if(!Init)
		{
			Initialize();
		}
		int row = GetGunRow(Gun);
		string[] tmp;
		tmp = lines[row].Split('\t');

		switch (tmp [3]) 
		{
		    case "":{ return GunsSkill.NORMAL;}
			case "SHOTGUN":{ return GunsSkill.SHOTGUN;}
		   	case "MASS DESTRUCTION": { return GunsSkill.MASSDESTRUCTION;}
			case "AUTO AIM": { return GunsSkill.AUTOAIM;}
		}
		return GunsSkill.NORMAL;
	
	}
   public static bool GunIsBought(int Gun)
   {
		// The key embeds the gun number, so gun 4 reads Gun4IsBought.
		return DistributedPrefs.GetInt("Gun"+Gun+"IsBought") == 1;
   }
	public static void GunBuy(int Gun)
	{
		DistributedPrefs.SetInt("Gun"+Gun+"IsBought", 1);
	}
	/// <summary>
	/// Column 5 of the base row, parsed as an integer. Non-numeric text throws.
	/// </summary>
	public static int GetGunLevelLock(int Gun)
	{
		if(!Init)
			 {
					Initialize();
			 }
		int row = GetGunRow(Gun);
		string[] tmp;
		tmp = lines[row].Split('\t');
		return int.Parse(tmp[5]);
	}
	
	/// <summary>
	/// Column 1 of the base row, returned as raw text.
	/// </summary>
	public static string GetGunName(int Gun)
	{
		if(!Init)
		{
			Initialize();
		}
		int row = GetGunRow(Gun);
		string[] tmp;
		tmp = lines[row].Split('\t');
		return tmp[1];
	}

	public static string GetGunDesc(int Gun)
	{
		// Descriptions are hardcoded and indexed by gun number minus one, so only guns 1 to 15
		// have one.
		string[] descs = new string[] { "Russian semi-automatic pistol.\nSoviet's Union standard for\nmilitary and police since 1951 ",
			"American vintage submachine\ngun.",
			"Semi-automatic pistol.\nService pistol of Wehrmacht\nduring World War II.",
				"German assault rifle used during\nWorld War II. Trendy in 1943.",
			"Submachine gun. Favorite gun\n of the Paratroopers, platoon\nand squad leaders during\nWorld War II.",
			"If you want to be trendy and\non the top you must have it.",
			"Early Prototype.\nIdeal for irritating neighbors.",
			"Soviet Assault Rifle.\nUsed by the majority of\nthe member states of the\nWarsaw Pact.",
			"Submachine gun from\nCzechoslovakia.\nIdeal for small parties.",
			"Armor-piercing grenade launcher.",
			"Soviet Submachine gun.\nCommonly used by russian\ntroops during World War II.\nBox magazine version.",
			"Soviet Machine Gun.\nDesigned to Bring Happiness.",
				"Powerful submachine gun.\nRequired during\n'Prohibition Street Parties'.",
				"Perfect choice if you want\nto amuse your enemies to death.",
			"Soviet Submachine gun.\nCommonly used by russian\ntroops during World War II.\nExclusive drum magazine version."};

		return descs[Gun-1];
	}

	/// <summary>
	/// Column 7 of the base row.
	/// </summary>
	public static int GetGunGoldUnlock(int Gun)
	{
		if(!Init)
		{
			Initialize();
		}
		int row = GetGunRow(Gun);
		string[] tmp;
		tmp = lines[row].Split('\t');
		return int.Parse(tmp[7]);
	}

	public static int GetGunUpgradeLv(int Gun)
	{
		return DistributedPrefs.GetInt("Gun"+Gun+"UpgradeLv");
	}
	
	public static void SetGunUpgradeLv(int Gun,int Lv)
	{
		// Achievement progress is reported before the range check, as a percentage clamped to
		// 0..100. For example, level 2 of 4 upgrades gives 50.
		AchievementData.SetAchievementCompleteProgress(Gun, (int)Mathf.Clamp((Lv*1f / GetGunUpgradeCount(Gun)*100),0,100));
        // Levels above the gun's upgrade count return without being saved.
        if (GetGunUpgradeCount(Gun) < Lv)
		    return;
            DistributedPrefs.SetInt("Gun" + Gun + "UpgradeLv", Lv);
	}

	/// <summary>
	/// Column 8 of the base row.
	/// </summary>
	public static int GetGunUpgrade(int Gun)
	{
		if(!Init)
		{
			Initialize();
		}
		int row = GetGunRow(Gun);
		string[] tmp;
		tmp = lines[row].Split('\t');
		return int.Parse(tmp[8]);
	}

	/// <summary>
	/// Column 9 of the base row. Ammo uses it as a unit: it sets the default amount and the amount
	/// added by BuyCS.
	/// </summary>
	public static int GetGunCS(int Gun)
	{
		if(!Init)
		{
			Initialize();
		}
		int row = GetGunRow(Gun);
		string[] tmp;
		tmp = lines[row].Split('\t');
		return int.Parse(tmp[9]);
	}

	public static void SetGunAmmo(int Gun,int Ammo)
	{
		PlayerPrefs.SetInt("Gun"+Gun+"Ammo",Ammo);
		PlayerPrefs.Save ();
	}

	public static int GetGunAmmo(int Gun)
	{
		// With nothing saved, ammo defaults to twice column 9, so a value of 30 gives 60.
		return PlayerPrefs.GetInt("Gun"+Gun+"Ammo",GetGunCS(Gun)*2);
		}
		
		public static void BuyCS(int Gun)
		{
				// Adds one column-9 amount to current ammo, so an unsaved gun with 30 goes from 60
				// to 90.
				PlayerPrefs.SetInt("Gun"+Gun+"Ammo",GetGunAmmo(Gun)+GetGunCS(Gun));
				PlayerPrefs.Save ();
		}

		/// <summary>
		/// Column 11 of the base row.
		/// </summary>
		public static int GetGunAmmoCost(int Gun)
		{
				if(!Init)
				{
						Initialize();
				}
				int row = GetGunRow(Gun);
				string[] tmp;
				tmp = lines[row].Split('\t');

				return int.Parse(tmp[11]);
		}
	
	/// <summary>
	/// Per-level getters read the row at the given upgrade level, with 0 being the base row, and
	/// return 0 for a "?" cell. This one reads column 13; the next ones read columns 14, 15, 16, 18
	/// and 19 the same way.
	/// </summary>
	public static int GetGunCost(int Gun,int Upgrade)
	{
		if(!Init)
		{
			Initialize();
		}
		int row = GetGunRow(Gun,Upgrade);
		string[] tmp;
		tmp = lines[row].Split('\t');
        if (tmp[13] == "?")
            return 0;
        return int.Parse(tmp[13]);
    }
    public static int GetGunDMG(int Gun, int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }
        int row = GetGunRow(Gun, Upgrade);
        string[] tmp;
        tmp = lines[row].Split('\t');
        if (tmp[14] == "?")
            return 0;
        return int.Parse(tmp[14]);
    }
    public static int GetGunACC(int Gun, int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }
        int row = GetGunRow(Gun, Upgrade);
        string[] tmp;
        tmp = lines[row].Split('\t');
        if (tmp[15] == "?")
            return 0;
        return int.Parse(tmp[15]);
    }
    public static int GetGunFRATE(int Gun, int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }
        int row = GetGunRow(Gun, Upgrade);
        string[] tmp;
        tmp = lines[row].Split('\t');
        if (tmp[16] == "?")
            return 0;
        return int.Parse(tmp[16]);
    }
    public static int GetGunRELOAD(int Gun, int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }
        int row = GetGunRow(Gun, Upgrade);
        string[] tmp;
        tmp = lines[row].Split('\t');
        if (tmp[18] == "?")
            return 0;
        return int.Parse(tmp[18]);
    }
    public static int GetGunFATAL(int Gun, int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }
        int row = GetGunRow(Gun, Upgrade);
        string[] tmp;
        tmp = lines[row].Split('\t');
        if (tmp[19] == "?")
            return 0;
        return int.Parse(tmp[19]);
    }
    public static int GetGunOVERHEAT(int Gun, int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }
        int row = GetGunRow(Gun, Upgrade);
        string[] tmp;
        tmp = lines[row].Split('\t');
        // Unlike the getters above, this one also treats an empty cell as 0.
        if (tmp[20] == "?" || tmp[20] == string.Empty)
            return 0;
        return int.Parse(tmp[20]);
    }
    public static int GetGunOVERHEATCost(int Gun, int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }
        int row = GetGunRow(Gun, Upgrade);
        string[] tmp;
        tmp = lines[row].Split('\t');

        // Scales column 22 of the level row by the current overheat fraction. With 30 overheated
        // out of 60 and a column value of 100, the result is 50, truncated by the int cast. The
        // overheated amount is clamped to the base-row maximum, while the divisor here comes from
        // the given level.
        return (int)((1f * GetGunOVERHEATED(Gun) / GetGunOVERHEAT(Gun, Upgrade)) * (int.Parse(tmp[22])));
    }
    /// <summary>
    /// Cools the saved overheat by elapsed real time, removing one fifteenth of the base-row
    /// maximum per minute. A maximum of 60 drops by 4 per minute and clears within 15 minutes, and
    /// the result is clamped to 0..max.
    /// </summary>
    public static int GetGunOVERHEATED(int Gun)
    {
        int actual = PlayerPrefs.GetInt("GunOVERHEATED" + Gun, 0);
        float timediff;
        System.DateTime last;
        // With no saved time the default is now, so elapsed time is zero. The stamp round-trips
        // through the current culture's DateTime text. A failed parse leaves DateTime.MinValue, so
        // the gun reads as fully cooled.
        System.DateTime.TryParse(PlayerPrefs.GetString("TimeOVERHEATED" + Gun, System.DateTime.Now.ToString()), out last);
        timediff = (float)System.DateTime.Now.Subtract(last).TotalSeconds / 60;
        actual -= (int)((GetGunOVERHEAT(Gun, 0) * timediff) / 15f);
        actual = Mathf.Clamp(actual, 0, GetGunOVERHEAT(Gun, 0));
        return actual;
    }
    /// <summary>
    /// A base-row column 29 equal to "1" marks a premium gun.
    /// </summary>
    public static bool GunIsPremium(int Gun)
    {
        if (!Init)
        {
            Initialize();
        }
        int row = GetGunRow(Gun, 0);
        string[] tmp;
        tmp = lines[row].Split('\t');

        return tmp[29] == "1";
	}
	
	public static void SetGunOVERHEATED(int Gun,int OVERHEATED)
	{
		PlayerPrefs.SetInt("GunOVERHEATED"+Gun,OVERHEATED);
		// Saving the time together with the value restarts the cooling clock used by
		// GetGunOVERHEATED.
		PlayerPrefs.SetString("TimeOVERHEATED"+Gun,System.DateTime.Now.ToString());
		PlayerPrefs.Save ();
	}

	public static int GetGunCount()
	{

		// Fixed at 15, matching the description array and the number of stamps GunSelect builds.
		return 15;		 
	}

	public static bool GunIsFullUpgrade(int Gun)
	{
		// True only when the stored level exactly equals the upgrade count.
		if (GetGunUpgradeCount (Gun) == GetGunUpgradeLv (Gun)) {
			return true;		
		}
		return false;
	}

	/// <summary>
	/// Counts rows whose column 0 equals the gun number, minus one for the base row. A gun with 4
	/// rows therefore has 3 upgrades, and an unknown gun gives -1.
	/// </summary>
	public static int GetGunUpgradeCount(int Gun)
	{
		if(!Init)
		{
			Initialize();
		}
		string[] tmp;
		int count =-1;
		for(int i=1;i<  lines.Length;i++)
		{
			tmp = lines[i].Split('\t');
			if(tmp[0] != string.Empty)
			if(tmp[0] ==  Gun.ToString())
			{
				count++;
			}
		}



		return count;		 
	}

	/// <summary>
	/// Reads lines without loading them, so callers initialize first. Scans from row 1 for the
	/// first match and returns 0 when none is found, which makes callers read row 0.
	/// </summary>
	private static int GetGunRow(int Gun)
	{
		string[] tmp;
		for(int i=1;i<  lines.Length;i++)
		{
			tmp = lines[i].Split('\t');
			if(tmp[0] ==  Gun.ToString())
			{
				return i;
			}
			}
		
		

		return 0;		 
	}
	/// <summary>
	/// Upgrade is added without comparing it to GetGunUpgradeCount, so callers keep it within 0 to
	/// that count to stay on this gun's rows.
	/// </summary>
	private static int GetGunRow(int Gun, int Upgrade)
	{
		string[] tmp;
		for(int i=1;i<  lines.Length;i++)
		{
			tmp = lines[i].Split('\t');
			if(tmp[0] ==  Gun.ToString())
			{
				return i + Upgrade;
			}
		}
		
		
		
		return 0;		 
	}
}
