/*
 * Keeps the game's global state as static members: settings, counters, progression and inventory,
 * most of them read and written straight through PlayerPrefs or DistributedPrefs under fixed
 * string keys. Every persisted setter saves at once, so no separate save call is needed. Some
 * setters also have side effects: LastGameStatus updates the win and loss streaks and the rater
 * session counters, Exp drives the level-up loop through CheckLvl and LvlUp, and the volume and
 * Exp setters fire static callbacks that other code subscribes to. Daily values are keyed or reset
 * by the current date string.
 */
using System.Collections.Generic;
using UnityEngine;

public class Global : MonoBehaviour
{
	public const float ApplicationVersion = 1.2f;
	//test for advs
	public const bool forceAdsAlways = false;

	public static int WIDTH = 1024;
	public static int HEIGHT = 768;
	/// <summary>
	/// One-shot back handler; MenuController's Escape handling invokes it once and then sets it to
	/// null.
	/// </summary>
	public static System.Action BackAction;
	private static LastGame lastGameStatus;

	/// <summary>
	/// Invoked after the matching setting has been saved, and only if something has subscribed.
	/// </summary>
	public static System.Action ChangeMusicVolume, ChangeSoundVolume, ChangeExp;

	/// <summary>
	/// Setting WIN adds one to GameBalance, the win streak and the rater session counters, and
	/// resets the loss streak. Setting LOST lowers both balances, grows the loss streak and resets
	/// the session win streak. Any other value resets both streaks. Each assignment counts again,
	/// so setting WIN twice counts two wins.
	/// </summary>
	public static LastGame LastGameStatus
	{
		get { return lastGameStatus; }
		set
		{
			if (value == LastGame.WIN)
			{
				GameBalance++;
				WinGameCounterInRow++;
				MIVEFEN.Rater.Example.SessionInfo.GameCounter++;
				MIVEFEN.Rater.Example.SessionInfo.GameBalance++;
				MIVEFEN.Rater.Example.SessionInfo.WonInARow++;
			}
			else
			{
				WinGameCounterInRow = 0;
			}

			if (value == LastGame.LOST)
			{
				GameBalance--;
				LostGameCounterInRow++;

				MIVEFEN.Rater.Example.SessionInfo.GameCounter++;
				MIVEFEN.Rater.Example.SessionInfo.GameBalance--;
				// Only the session balance is clamped at zero; GameBalance may go negative.
				if (MIVEFEN.Rater.Example.SessionInfo.GameBalance < 0) MIVEFEN.Rater.Example.SessionInfo.GameBalance = 0;
				MIVEFEN.Rater.Example.SessionInfo.WonInARow = 0;
			}
			else
			{
				LostGameCounterInRow = 0;
			}

			lastGameStatus = value;
		}
	}

	public static int WinGameCounterInRow = 0;
	public static int LostGameCounterInRow = 0;

	public static int GameCounterInRow = 0;


	public static int GameBalance = 0;
	private static int lostGameCounterInSesion;

	public static int LostGameCounterInSesion
	{
		get { return lostGameCounterInSesion; }
		set { lostGameCounterInSesion = value; }
	}


	/// <summary>
	/// Each set also logs a shop_entry event through FacebookCombo, carrying the new total as
	/// total_shop_entries.
	/// </summary>
	public static int ShopEntry
	{
		get { return PlayerPrefs.GetInt("ShopEntry", 0); }
		set
		{
			PlayerPrefs.SetInt("ShopEntry", value);
			var data = new Dictionary<string, object>();
			data.Add("total_shop_entries", value);
			Prime31.FacebookCombo.logEvent("shop_entry", data);
			PlayerPrefs.Save();
		}
	}
	public static int SesionCounter
	{
		get { return DistributedPrefs.GetInt("SesionCounter", 0); }
		set
		{
			DistributedPrefs.SetInt("SesionCounter", value);
			DistributedPrefs.Save();
		}
	}
	/// <summary>
	/// Booleans are stored as 0 or 1, and the getter returns true only for a stored 1.
	/// </summary>
	public static bool NoAds
	{
		get { return DistributedPrefs.GetInt("NoAds", 0) == 1; }
		set
		{
			if (value)
			{
				DistributedPrefs.SetInt("NoAds", 1);
			}
			else
			{
				DistributedPrefs.SetInt("NoAds", 0);
			}

			DistributedPrefs.Save();
		}
	}
	/// <summary>
	/// A missing key reads as 1, so music and sound start switched on.
	/// </summary>
	public static bool MusicVolume
	{
		get { return PlayerPrefs.GetInt("MusicVolume", 1) == 1; }
		set
		{
			if (value)
			{
				PlayerPrefs.SetInt("MusicVolume", 1);
			}
			else
			{
				PlayerPrefs.SetInt("MusicVolume", 0);
			}

			PlayerPrefs.Save();
			if (ChangeMusicVolume != null)
			{
				ChangeMusicVolume();
			}
		}
	}

	public static bool SoundVolume
	{
		get { return PlayerPrefs.GetInt("SoundVolume", 1) == 1; }
		set
		{
			if (value)
			{
				PlayerPrefs.SetInt("SoundVolume", 1);
			}
			else
			{
				PlayerPrefs.SetInt("SoundVolume", 0);
			}

			PlayerPrefs.Save();
			if (ChangeSoundVolume != null)
			{
				ChangeSoundVolume();
			}
		}
	}

	public static bool Notyfication
	{
		get { return PlayerPrefs.GetInt("Notyfication", 1) == 1; }
		set
		{
			if (value)
			{
				PlayerPrefs.SetInt("Notyfication", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Notyfication", 0);
			}

			PlayerPrefs.Save();
		}
	}

	public static int Sensitivity
	{
		get { return PlayerPrefs.GetInt("Sensitivity", 3); }
		set
		{
			PlayerPrefs.SetInt("Sensitivity", value);
			PlayerPrefs.Save();
		}
	}




	public static int BossKilled
	{
		get { return DistributedPrefs.GetInt("BossKilled", 0); }
		set
		{
			DistributedPrefs.SetInt("BossKilled", value);
			DistributedPrefs.Save();
		}
	}

	public static int MissionToBoss
	{
		get { return PlayerPrefs.GetInt("MissionToBoss", 5); }
		set
		{
			PlayerPrefs.SetInt("MissionToBoss", value);
			PlayerPrefs.Save();
		}
	}




	/// <summary>
	/// Only setting true writes the key; assigning false leaves the stored value as it is.
	/// </summary>
	public static bool FirstPurchaseBonusRewarded
	{
		get { return PlayerPrefs.GetInt("FirstPurchaseBonusReward", 1) == 1; }
		set
		{
			if (value)
			{
				PlayerPrefs.SetInt("FirstPurchaseBonusReward", 1);
				PlayerPrefs.Save();
			}
		}
	}

	public static int Lvl
	{
		get { return DistributedPrefs.GetInt("PlayerLevel", 1); }
		set
		{
			DistributedPrefs.SetInt("PlayerLevel", value);
			DistributedPrefs.Save();
		}
	}
	public static int LvlShowPopup
	{
		get { return DistributedPrefs.GetInt("LvlShowPopup", 1); }
		set
		{
			DistributedPrefs.SetInt("LvlShowPopup", value);
			DistributedPrefs.Save();
		}
	}

	public static int MissionsOnMap
	{
		get { return 3; }
		set
		{
			PlayerPrefs.SetInt("MissionsOnMap", value);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// After saving, CheckLvl may raise Lvl and ExpToLvlUp before the ChangeExp callback runs, so
	/// subscribers see the updated level.
	/// </summary>
	public static int Exp
	{
		get { return DistributedPrefs.GetInt("PlayerExp", 0); }
		set
		{
			DistributedPrefs.SetInt("PlayerExp", value);
			DistributedPrefs.Save();
			CheckLvl();
			if (ChangeExp != null)
			{
				ChangeExp();
			}
		}
	}

	/// <summary>
	/// Running experience threshold for the next level. It starts at 50 and only grows, by
	/// ExpForNextLv, each time LvlUp runs.
	/// </summary>
	public static int ExpToLvlUp
	{
		get { return DistributedPrefs.GetInt("ExpToLvlUp", 50); }
		set
		{
			DistributedPrefs.SetInt("ExpToLvlUp", value);
			DistributedPrefs.Save();
		}
	}

	/// <summary>
	/// Cost of the next step at the current Lvl: 50, plus 300 from level 2 up, plus 100 for each
	/// level above 1. For example Lvl 1 gives 50, and Lvl 3 gives 50 + 300 + 200 = 550.
	/// </summary>
	public static int ExpForNextLv()
	{
		int exp = 50;
		if (Lvl >= 2)
		{
			exp += 300;
		}

		exp += (Lvl - 1) * 100;

		return exp;
	}

	/// <summary>
	/// Levels up while Exp has reached the threshold. LvlUp calls back into CheckLvl, so one large
	/// Exp gain can pass several levels in a single set.
	/// </summary>
	static void CheckLvl()
	{
		if (ExpToLvlUp <= Exp)
		{
			LvlUp();
		}
	}

	/// <summary>
	/// Lvl is raised before ExpForNextLv is read, so the added cost is the new level's. Tracing
	/// from Lvl 1 with threshold 50 and Exp set to 60: Lvl becomes 2, the threshold becomes 50 +
	/// 450 = 500, and the loop stops because 500 &gt; 60.
	/// </summary>
	static void LvlUp()
	{
		Lvl++;
		ExpToLvlUp += ExpForNextLv();
		CheckLvl();
	}

	public static int PurchaseCounter
	{
		get { return PlayerPrefs.GetInt("PurchaseCounter", 0); }
		set
		{
			PlayerPrefs.SetInt("PurchaseCounter", value);
			PlayerPrefs.Save();
		}
	}

	public static int TotalGameCounter //отсчет на новичка;
	{
		get { return DistributedPrefs.GetInt("TotalGameCounter", 0); }
		set
		{
			DistributedPrefs.SetInt("TotalGameCounter", value);
			DistributedPrefs.Save();
		}
	}

	public static int MissionDone
	{
		get { return DistributedPrefs.GetInt("MissionDone", 0); }
		set
		{
			DistributedPrefs.SetInt("MissionDone", value);
			DistributedPrefs.Save();
		}
	}
	public static int MissionSDone
	{
		get { return DistributedPrefs.GetInt("MissionSDone", 0); }
		set
		{
			DistributedPrefs.SetInt("MissionSDone", value);
			DistributedPrefs.Save();
		}
	}
	public static int MissionADone
	{
		get { return DistributedPrefs.GetInt("MissionADone", 0); }
		set
		{
			DistributedPrefs.SetInt("MissionADone", value);
			DistributedPrefs.Save();
		}
	}
	public static int MissionBDone
	{
		get { return DistributedPrefs.GetInt("MissionBDone", 0); }
		set
		{
			DistributedPrefs.SetInt("MissionBDone", value);
			DistributedPrefs.Save();
		}
	}
	public static int MissionCDone
	{
		get { return DistributedPrefs.GetInt("MissionCDone", 0); }
		set
		{
			DistributedPrefs.SetInt("MissionCDone", value);
			DistributedPrefs.Save();
		}
	}
	public static int MissionDDone
	{
		get { return DistributedPrefs.GetInt("MissionDDone", 0); }
		set
		{
			DistributedPrefs.SetInt("MissionDDone", value);
			DistributedPrefs.Save();
		}
	}
	public static int HealthLeft
	{
		get { return PlayerPrefs.GetInt("HealthLeft", 0); }
		set
		{
			PlayerPrefs.SetInt("HealthLeft", value);
			PlayerPrefs.Save();
		}
	}
	public static int ZombieKilledTotal
	{
		get { return DistributedPrefs.GetInt("ZombieKilledTotal", 0); }
		set
		{
			DistributedPrefs.SetInt("ZombieKilledTotal", value);
			DistributedPrefs.Save();
		}
	}
	public static int Headshots
	{
		get { return DistributedPrefs.GetInt("Headshots", 0); }
		set
		{
			DistributedPrefs.SetInt("Headshots", value);
			DistributedPrefs.Save();
		}
	}
	public static int Shots
	{
		get { return DistributedPrefs.GetInt("Shots", 0); }
		set
		{
			DistributedPrefs.SetInt("Shots", value);
			DistributedPrefs.Save();
		}
	}
	public static int Hits
	{
		get { return DistributedPrefs.GetInt("Hits", 0); }
		set
		{
			DistributedPrefs.SetInt("Hits", value);
			DistributedPrefs.Save();
		}
	}
	public static int RevivePurchased
	{
		get { return PlayerPrefs.GetInt("RevivePurchased", 0); }
		set
		{
			PlayerPrefs.SetInt("RevivePurchased", value);
			PlayerPrefs.Save();
		}
	}
	public static int CriticalHits
	{
		get { return DistributedPrefs.GetInt("CriticalHits", 0); }
		set
		{
			DistributedPrefs.SetInt("CriticalHits", value);
			DistributedPrefs.Save();
		}
	}
	public static int ArmorLv
	{
		get { return DistributedPrefs.GetInt("ArmorLv", 1); }
		set
		{
			DistributedPrefs.SetInt("ArmorLv", value);
			DistributedPrefs.Save();
		}
	}
	public static int Armor
	{
		get { return PlayerPrefs.GetInt("Armor", 0); }
		set
		{
			PlayerPrefs.SetInt("Armor", value);
			PlayerPrefs.Save();
		}
	}
	public static int ArmorMAX
	{
		get { return DistributedPrefs.GetInt("ArmorMAX", 60); }
		set
		{
			DistributedPrefs.SetInt("ArmorMAX", value);
			DistributedPrefs.Save();
		}
	}

	/// <summary>
	/// Boost counts live under the key "Boost" + enum name + "Amount" and default to 0.
	/// </summary>
	public static int GetBoostAmount(BoostEnum boost)
	{
		return PlayerPrefs.GetInt ("Boost" + boost.ToString () + "Amount", 0);
	}

	/// <summary>
	/// A stored -1 is never overwritten here, so once set it stays.
	/// </summary>
	public static void SetBoostAmount(BoostEnum boost, int amount)
	{
		if (PlayerPrefs.GetInt ("Boost" + boost.ToString () + "Amount", 0) != -1) 
		{
			PlayerPrefs.SetInt ("Boost" + boost.ToString () + "Amount", amount);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Same key scheme as GetBoostAmount but read from DistributedPrefs, which is a separate store
	/// from PlayerPrefs.
	/// </summary>
	public static int GetBoostAmountICloude(BoostEnum boost)
	{
		return DistributedPrefs.GetInt ("Boost" + boost.ToString () + "Amount", 0);
	}

	public static void SetBoostAmountICloude(BoostEnum boost, int amount)
	{
		if (DistributedPrefs.GetInt ("Boost" + boost.ToString () + "Amount", 0) != -1) 
		{
			DistributedPrefs.SetInt ("Boost" + boost.ToString () + "Amount", amount);
			DistributedPrefs.Save ();
		}
	}

	/// <summary>
	/// Read, add, write. A missing key counts as 0, and a negative amount lowers the count.
	/// </summary>
	public static void AddBoostAmount(BoostEnum boost, int amount)
	{
		int au = PlayerPrefs.GetInt ("Boost" + boost.ToString () + "Amount", 0);
		au = au + amount;
		PlayerPrefs.SetInt ("Boost" + boost.ToString () + "Amount", au);

		PlayerPrefs.Save ();
	}

	public static int Grenade
	{
		get { return PlayerPrefs.GetInt("Grenade", 5); }
		set
		{
			PlayerPrefs.SetInt("Grenade", value);
			PlayerPrefs.Save();
		}
	}

	public static int Medkit
	{
		get { return PlayerPrefs.GetInt("Medkit", 5); }
		set
		{
			PlayerPrefs.SetInt("Medkit", value);
			PlayerPrefs.Save();
		}
	}

	public static int ContentMileStoneVersion
	{
		get { return PlayerPrefs.GetInt("ContentMileStoneVersion", 1); }
		set
		{
			PlayerPrefs.SetInt("ContentMileStoneVersion", value);
			PlayerPrefs.Save();
		}
	}

	public static string UDeviceId
	{
		get { return PlayerPrefs.GetString("UDeviceId", string.Empty); }
		set
		{
			PlayerPrefs.SetString("UDeviceId", value);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Both the getter and the setter reset the count to 0 when the stored LastClean date differs
	/// from today's date string. The first access on a new day therefore starts from zero before
	/// any value is returned or written.
	/// </summary>
	public static int ZombieKilledToday
	{
		get
		{
			if (PlayerPrefs.GetString("LastClean", string.Empty) != System.DateTime.Now.Date.ToString())
			{
				PlayerPrefs.SetInt("GetZombieKilledToday", 0);
				PlayerPrefs.SetString("LastClean", System.DateTime.Now.Date.ToString());
				PlayerPrefs.Save();
			}
			return PlayerPrefs.GetInt("GetZombieKilledToday", 0);
		}
		set
		{
			if (PlayerPrefs.GetString("LastClean", string.Empty) != System.DateTime.Now.Date.ToString())
			{
				PlayerPrefs.SetInt("GetZombieKilledToday", 0);
				PlayerPrefs.SetString("LastClean", System.DateTime.Now.Date.ToString());
				PlayerPrefs.Save();
			}
			PlayerPrefs.SetInt("GetZombieKilledToday", value);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// The flag key includes today's date string, so each day has its own flag and reads false
	/// until it is set that day.
	/// </summary>
	public static bool DoneTaskForDailyTask()
	{
		return PlayerPrefs.GetInt("DoneTaskForDailyTask"+ System.DateTime.Now.Date.ToString(), 0) == 1;
	}

	public static void TakeTaskForDailyTask()
	{
		PlayerPrefs.SetInt("DoneTaskForDailyTask" + System.DateTime.Now.Date.ToString(), 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Passing false does nothing; it never clears a flag that is already set.
	/// </summary>
	public static void DoneTaskForDailyTask(bool done)
	{
		if (done)
		{
			PlayerPrefs.SetInt("DoneTaskForDailyTask" + System.DateTime.Now.Date.ToString(), 1);
			PlayerPrefs.Save();
		}

	}


	/// <summary>
	/// FirstRun is saved before the starting balance of 4500 NormalCoins and 10 GoldCoins is
	/// credited. Later calls see the flag and skip the credit.
	/// </summary>
	public static void Init()
	{
		if (PlayerPrefs.GetInt("FirstRun", 0) != 1)
		{
			PlayerPrefs.SetInt("FirstRun", 1);
			PlayerPrefs.Save();
			Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 4500);
			Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), 10);
		}
	}


	public static bool no_soft_no_ammo_primary
	{
		get { return PlayerPrefs.GetInt("no_soft_no_ammo_primary", 0) == 1; }
		set
		{
			if (value)
			{
				PlayerPrefs.SetInt("no_soft_no_ammo_primary", 1);
			}
			else
			{
				PlayerPrefs.SetInt("no_soft_no_ammo_primary", 0);
			}
			PlayerPrefs.Save();
		}
	}

	public static string SceneName;
}
