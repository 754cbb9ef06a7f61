using System;
using UnityEngine;
using Xunit;

// The mission end job: rank, rewards, XP and level, the end screen, back to the menu and its level-up popup.
public class MissionEndTests : GameTest
{
	static GameplayMissionStatus EndScreen { get { return Scenes.Mission.gameplayMissionStatus; } }

	// Plays the mission to its end; returns the silver the end credited (the balance from the last kill to the screen).
	static int PlayToTheEnd()
	{
		// The mission pauses at its end; the snapshot below is taken after the last kill's silver.
		while (!GameController.isPause)
			Fight(Host.FrameTime);
		int silver = Silver;
		while (!Ended)
			Run(0.1f);
		return Silver - silver;
	}

	[Fact]
	public void WinRankedSThenLevelUpShownOnceInTheMenu()
	{
		// 40 XP plus ten kills at 2 make 60; level 1 takes 50, leaving 10 of level 2's 450.
		DistributedPrefs.SetInt("PlayerExp", 40);
		BootPastTutorial(rewardTaken: false);
		Loadout(4);
		UnityEngine.Random.seed = 7;
		GameController game = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 0.1f);
		Assert.Equal("Silver x2", game.guicontroller.BonusText.text);
		int reward = PlayToTheEnd();

		// Untouched: rank S, 500 silver × 1.75 × 2 (the day's first mission) and 1 gold; ten kills of 2 XP lift 40 XP to level 2.
		GameplayMissionStatus end = EndScreen;
		// 500 × 1.75 (rank S) × 2 (day's bonus) = 1750; the "+ 750" is the rank's part, 500 × 0.75
		// × 2.
		Assert.Equal(1750, reward);
		Assert.Equal(new[] { "1750", "1", "100/100" }, new[] { end.RewardSilverCoins.text, end.RewardGoldCoins.text, end.Hp.text });
		Assert.True(end.BlueFade.activeSelf);
		Assert.Single(Adunion4Unity.ShownBanners);
		Run(6);
		Assert.True(end.TapToExit.activeSelf);
		Assert.Equal(new[] { "Lv. 2", "10/450", "10" }, new[] { end.Lv.text, end.Exp.text, end.Kills.text });
		Assert.Equal(game.Headshots.ToString(), end.Headshots.text);
		Assert.True(end.Rank5.activeSelf);
		Assert.Equal("+ 750", end.Bonus.text);
		Assert.Equal(new[] { 2, 60, 1, 1, 1, 10 }, new[] { Global.Lvl, Global.Exp, DistributedPrefs.GetInt("Mission1Done"),
			Global.MissionDone, Global.MissionSDone, Global.ZombieKilledTotal });
		Assert.Equal(game.playercontroller.PrimaryGun.Ammo + game.playercontroller.PrimaryGun.AmmoTotal, GunData.GetGunAmmo(4));

		// A tap: the menu, its level-up popup paying 500 silver and 2 gold, the bar showing the balance and level 2.
		int silver = Silver;
		Tap(end.gameObject);
		Assert.Equal("Menu3.0", Application.loadedLevelName);
		// Leaving the end screen closes its one banner.
		Assert.Equal(1, Adunion4Unity.CloseBannerCount);
		LevelUP popup = Scenes.MenuHub.popupController.levelUP;
		Assert.True(popup.gameObject.activeSelf);
		Assert.Equal(new[] { "x500", "x2" }, new[] { popup.SilverReward.text, popup.GoldReward.text });
		UpperBarcontroller bar = Scenes.MenuHub.upperBarcontroller;
		// Gold: 10 held + 1 for the mission + 2 from the popup = 13.
		Assert.Equal(new[] { (silver + 500).ToString(), "13", "2" }, new[] { bar.NormalCoins.text, bar.GoldCoins.text, bar.Lvl.text });
		Press(popup.gameObject, "Close");
		Assert.False(popup.gameObject.activeSelf);

		// Once per level: the next start shows no popup. The day's bonus is taken: the reward book stays closed, the next mission has none.
		Restart();
		Scenes.Boot(s => { });
		Run(1.5f);
		Assert.False(Scenes.MenuHub.popupController.levelUP.gameObject.activeSelf);
		Assert.Equal((silver + 500).ToString(), Scenes.MenuHub.upperBarcontroller.NormalCoins.text);
		// −845 is where the book rests closed.
		Assert.Equal(-845, Scenes.MenuHub.dailyRewardController.GetComponent<DailyRewardController>().Book.transform.position.y, 1);
		Assert.False(StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 3).guicontroller.Bonus.activeSelf);
	}
	// Hurt down to 30 HP, a win ranks C (×1) with the lowest stamp; a day's "XP x2" doubles the XP of headshot kills too (S-20).
	// Leaving by the exit is a loss: rank D, nothing paid, the mission not done; the menu button goes back.
	[Fact]
	public void HurtWinRanksAXpDoubledExitRanksD()
	{
		UnityEngine.Random.seed = 7;
		PlayerPrefs.SetInt("CratesCounter", 1); // no crate this mission: its draw would shift the seeded run
		Loadout(4);
		// Both dates are yesterday, so this start counts as a new day.
		string yesterday = DateTime.Now.Date.AddDays(-1).ToString();
		PlayerPrefs.SetString("LastLoginDailyReward", yesterday);
		PlayerPrefs.SetString("LastTakenDailyReward", yesterday);
		Unibiller.CreditBalance("NormalCoins", 1000);
		GameController game = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 0.1f);
		Assert.Equal("XP x2", game.guicontroller.BonusText.text);
		// Hurt first, so the end sees less than full health; 30 is left by the end.
		while (game.playercontroller.HP > 80)
			Run(0.1f);
		int reward = PlayToTheEnd();
		Run(6);
		GameplayMissionStatus end = EndScreen;
		Assert.Equal(new[] { "30/100", "500", "1" }, new[] { end.Hp.text, end.RewardSilverCoins.text, end.RewardGoldCoins.text });
		// Rank C pays 500 × 1, with no silver bonus because the day's bonus is XP.
		Assert.Equal(500, reward);
		Assert.Equal(new[] { 1, 0 }, new[] { Global.MissionCDone, Global.MissionSDone });
		Assert.True(end.Rank2.activeSelf);
		Assert.False(end.Rank3.activeSelf);
		Assert.Equal("", end.Bonus.text);
		// Ten kills at 2 XP doubled make 40, short of the 50 for level 2.
		Assert.Equal(new[] { "Lv. 1", "40/50" }, new[] { end.Lv.text, end.Exp.text });
		Assert.Equal(40, Global.Exp);

		// Cleared, so the 0 read after the exit shows that the loss did not mark the mission done.
		DistributedPrefs.SetInt("Mission1Done", 0);
		StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 3);
		int silver = Silver;
		Host.Tap(Scenes.Mission.guicontroller.GameInterface.transform.Find("Pause").gameObject);
		Host.Tap(Scenes.Mission.guicontroller.PauseButton.transform.Find("Exit").gameObject);
		Run(1);
		end = EndScreen;
		Assert.Equal(1, Time.timeScale);
		Assert.True(end.RedFade.activeSelf);
		Assert.Equal(new[] { "0", "0", "0/100" }, new[] { end.RewardSilverCoins.text, end.RewardGoldCoins.text, end.Hp.text });
		Assert.Equal(silver, Silver);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { Global.MissionDDone, Global.MissionDone, DistributedPrefs.GetInt("Mission1Done") });
		Assert.False(end.Rank2.activeSelf);
		Assert.True(end.TapToExit.activeSelf);
		Press(end.gameObject, "Menu");
		Assert.Equal("Menu3.0", Application.loadedLevelName);
		Assert.Contains("17", Adunion4Unity.ShownVideoAds);
	}
}
