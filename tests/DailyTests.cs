using System;
using UnityEngine;
using Xunit;

// The daily reward (login streak, next mission's bonus) and the daily tasks (kills of the day, share).
public class DailyTests : GameTest
{
	static readonly string Yesterday = DateTime.Now.Date.AddDays(-1).ToString();

	// A start of the game past the tutorial, up to the menu.
	void Start()
	{
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.Save();
		Restart();
		Scenes.Boot(s => { });
		Run(1.5f);
	}

	static DailyRewardController Reward { get { return Scenes.MenuHub.dailyRewardController.GetComponent<DailyRewardController>(); } }

	// The star the reward book shows pulsing: today's reward.
	static int CurrentStar()
	{
		return Array.FindIndex(Reward.Stars, s => s.color == new Color(.8f, .61f, .01f));
	}

	static void Tap(GameObject button)
	{
		Host.Tap(button);
		Run(1.5f);
	}

	[Fact]
	public void ConsecutiveDaysWalkTheStarsAndASkippedDayResetsThem()
	{
		int[] shown = new int[7];
		for (int day = 0; day < shown.Length; day++)
		{
			if (day > 0) // the last start was a day earlier
				PlayerPrefs.SetString("LastLoginDailyReward", DateTime.Now.Date.AddDays(day == 6 ? -2 : -1).ToString());
			Start();
			shown[day] = CurrentStar();
		}
		// Days 1 to 5, the fifth kept on the sixth day; a day skipped starts over.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 4, 0 }, shown);
		Assert.Equal(new Color(.45f, .02f, .01f), Reward.Stars[1].color);

		// The book closes with its button; it opens again at the next start of the day, until a mission takes the reward.
		Assert.Equal(0, Reward.Book.transform.position.y, 1);
		Tap(Reward.Book.transform.Find("Close").gameObject);
		Assert.Equal(-845, Reward.Book.transform.position.y, 1);
		Start();
		Assert.Equal(0, CurrentStar());
		Assert.Equal(0, Reward.Book.transform.position.y, 1);
	}

	// A finger on a HUD button for a second.
	static void Hold(GameObject button)
	{
		Vector2 at = Camera.main.WorldToScreenPoint(button.transform.position);
		Host.SetTouches(new Touch { position = at, phase = TouchPhase.Began });
		Host.Frame();
		Host.SetTouches(new Touch { position = at, phase = TouchPhase.Stationary });
		Run(1);
	}

	// Fires the STG 44 until the mission is over, buying a clip whenever the button for it shows.
	static void WinMission()
	{
		GameController game = Scenes.Mission;
		Host.Tap(game.guicontroller.GameInterface.transform.Find("ChangeGun").gameObject);
		for (int t = 0; t < 60 && !game.gameplayMissionStatus.gameObject.activeSelf; t++)
		{
			Hold(game.playercontroller.ShootSpritePosition);
			if (game.playercontroller.BuyAmmoGO.ButtonBuyAmmo.activeSelf)
				Hold(game.playercontroller.BuyAmmoGO.gameObject);
		}
	}

	[Fact]
	public void TodaysBonusDoublesTheNextMissionsSilverOnce()
	{
		UnityEngine.Random.seed = 7;
		PlayerPrefs.SetInt("PrimaryWeapon", 1);
		PlayerPrefs.SetInt("SecondaryWeapon", 4);
		DistributedPrefs.SetInt("SecondaryWeaponUnlocked", 1);
		Start();
		Assert.Equal(0, CurrentStar());
		Scenes.StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy);
		Run(3);
		GameController game = Scenes.Mission;
		Assert.True(game.guicontroller.Bonus.activeSelf);
		Assert.Equal("Silver x2", game.guicontroller.BonusText.text);
		WinMission();
		Assert.True(game.gameplayMissionStatus.BlueFade.activeSelf);
		Assert.Equal(100, game.playercontroller.HP);
		Assert.Equal(((int)(MissionData.GetNormalCoinsReward(GameDifficultyEnum.Easy, 1) * 1.75f * 2)).ToString(), game.gameplayMissionStatus.RewardSilverCoins.text);

		// Taken for today: the next mission has no bonus, and the menu no longer opens the book.
		Scenes.StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy);
		Run(3);
		Assert.False(Scenes.Mission.guicontroller.Bonus.activeSelf);
		Start();
		Assert.Equal(-845, Reward.Book.transform.position.y, 1);
	}

	// The daily tasks pane, opened from the menu after closing the reward book.
	DailyTaskContoller OpenTasks()
	{
		Start();
		Tap(Reward.Book.transform.Find("Close").gameObject);
		Tap(UnityEngine.Object.FindObjectOfType<ShowDailyTask>().gameObject);
		return Scenes.MenuHub.dailyTaskContoller;
	}

	[Fact]
	public void KillTasksPayOnceADayWhenDone()
	{
		Global.ZombieKilledToday = 120; // today's missions
		DailyTaskContoller tasks = OpenTasks();
		int silver = Silver;
		Assert.Equal("KILL 100 ZOMBIES", tasks.dailyTask1.Name.text);
		Assert.Equal("x1000", tasks.dailyTask1.Reward.text);
		Assert.Equal("Reward", tasks.dailyTask1.ButtonText.text);
		Assert.Equal("KILL 300 ZOMBIES", tasks.dailyTask2.Name.text);
		Assert.Equal("40%", tasks.dailyTask2.Progress.text);
		Assert.False(tasks.dailyTask2.Button.activeSelf);

		Tap(tasks.dailyTask1.Button);
		Assert.Equal(silver + 1000, Silver);
		Assert.True(tasks.dailyTask1.Check.activeSelf);
		Assert.False(tasks.dailyTask1.Button.activeSelf);
		Assert.False(ShowDailyTask.ShowNewIco);

		// 300 kills the same day: only the second task pays; the badge calls the player back.
		Global.ZombieKilledToday = 300;
		tasks = OpenTasks();
		Assert.True(UnityEngine.Object.FindObjectOfType<ShowDailyTask>().NewIco.activeSelf);
		Assert.True(tasks.dailyTask1.Check.activeSelf);
		Tap(tasks.dailyTask2.Button);
		Assert.Equal(silver + 3500, Silver);

		// The next day the kills start again from zero.
		PlayerPrefs.SetString("LastClean", Yesterday);
		PlayerPrefs.SetString("Daily1", Yesterday);
		tasks = OpenTasks();
		Assert.Equal("0%", tasks.dailyTask1.Progress.text);
		Assert.False(tasks.dailyTask1.Check.activeSelf);
	}

	[Fact]
	public void ShareTaskPaysOnceADayAndNeedsTheInternet()
	{
		DailyTaskContoller tasks = OpenTasks();
		int silver = Silver;
		Application.internetReachability = NetworkReachability.NotReachable;
		Tap(tasks.dailyTask3.Button);
		Assert.Equal("No internet connection.", Scenes.MenuHub.popupController.InfoPopupDesc.text);
		Assert.False(tasks.sharePopupMenu.gameObject.activeSelf);
		Tap(Scenes.MenuHub.popupController.InfoPupup.transform.Find("OK").gameObject);

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		SharePopup.canShare = true; // a mission won online
		Tap(tasks.dailyTask3.Button);
		Assert.True(tasks.sharePopupMenu.gameObject.activeSelf);
		Tap(tasks.sharePopupMenu.transform.Find("Facebook").gameObject);
		Assert.Single(Prime31.FacebookCombo.ShareDialogs);
		Assert.Equal(silver + 5000, Silver);
		Assert.False(tasks.sharePopupMenu.gameObject.activeSelf);

		// Done for today: the task neither opens the share again nor pays again.
		Tap(tasks.dailyTask3.Button);
		Assert.False(tasks.sharePopupMenu.gameObject.activeSelf);
		Assert.Equal(silver + 5000, Silver);
	}
}
