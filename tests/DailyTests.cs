using System;
using UnityEngine;
using Xunit;

// The daily reward (login streak, next mission's bonus) and the daily tasks (kills of the day, share).
public class DailyTests : GameTest
{
	/// <summary>
	/// Yesterday at midnight, as a date string, for the keys the game reads its day change from.
	/// </summary>
	static readonly string Yesterday = DateTime.Now.Date.AddDays(-1).ToString();

	// A start of the game past the tutorial, up to the menu.
	void Start()
	{
		// The day's reward is left untaken, so the book opens.
		BootPastTutorial(rewardTaken: false);
		Run(1.5f);
	}

	static DailyRewardController Reward { get { return Scenes.MenuHub.dailyRewardController.GetComponent<DailyRewardController>(); } }

	// The star the reward book shows pulsing: today's reward.
	static int CurrentStar()
	{
		// Today's star is the one in the pulsing gold; −1 if none shows it.
		return Array.FindIndex(Reward.Stars, s => s.color == new Color(.8f, .61f, .01f));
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
		Press(Reward.Book, "Close");
		Assert.Equal(-845, Reward.Book.transform.position.y, 1);
		// A second start the same day shows the book again at the same star.
		Start();
		Assert.Equal(0, CurrentStar());
		Assert.Equal(0, Reward.Book.transform.position.y, 1);
	}

	// The daily tasks pane, opened from the menu after closing the reward book.
	DailyTaskContoller OpenTasks()
	{
		Start();
		Press(Reward.Book, "Close");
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
		// 120 of 300 kills = 40%; not done, so no button.
		Assert.Equal("40%", tasks.dailyTask2.Progress.text);
		Assert.False(tasks.dailyTask2.Button.activeSelf);

		Tap(tasks.dailyTask1.Button);
		// The first task pays 1000, as its "x1000" shows.
		Assert.Equal(silver + 1000, Silver);
		Assert.True(tasks.dailyTask1.Check.activeSelf);
		Assert.False(tasks.dailyTask1.Button.activeSelf);
		// No other task waits, so the menu's badge goes off.
		Assert.False(ShowDailyTask.ShowNewIco);

		// 300 kills the same day: only the second task pays; the badge calls the player back.
		Global.ZombieKilledToday = 300;
		tasks = OpenTasks();
		Assert.True(UnityEngine.Object.FindObjectOfType<ShowDailyTask>().NewIco.activeSelf);
		Assert.True(tasks.dailyTask1.Check.activeSelf);
		Tap(tasks.dailyTask2.Button);
		// 1000 + 2500: the second task pays 2500, and the first pays no more.
		Assert.Equal(silver + 3500, Silver);

		// The next day the kills start again from zero.
		PlayerPrefs.SetString("LastClean", Yesterday);
		PlayerPrefs.SetString("Daily1", Yesterday);
		tasks = OpenTasks();
		Assert.Equal("0%", tasks.dailyTask1.Progress.text);
		Assert.False(tasks.dailyTask1.Check.activeSelf);
	}

	// An offer completed turns the third task's button to "Claim": a press pays 5000 silver once, then the button shares again.
	[Fact]
	public void OfferCompletionIsClaimedFromTheThirdTask()
	{
		DailyTaskContoller tasks = OpenTasks();
		int silver = Silver;
		tasks.TJFromDaily(); // the offer's completion
		Assert.Equal("Claim", tasks.dailyTask3.ButtonText.text);
		Tap(tasks.dailyTask3.Button);
		Assert.Equal(silver + 5000, Silver);
		Assert.Equal("Go", tasks.dailyTask3.ButtonText.text);
		// Claim pays without opening the share popup.
		Assert.False(tasks.sharePopupMenu.gameObject.activeSelf);
		Tap(tasks.dailyTask3.Button);
		Assert.True(tasks.sharePopupMenu.gameObject.activeSelf);
		Assert.Equal(silver + 5000, Silver);
	}

	[Fact]
	public void ShareTaskPaysOnceADayAndNeedsTheInternet()
	{
		DailyTaskContoller tasks = OpenTasks();
		int silver = Silver;
		// Offline: an info popup instead of the share popup.
		Application.internetReachability = NetworkReachability.NotReachable;
		Tap(tasks.dailyTask3.Button);
		Assert.Equal("No internet connection.", Popups.InfoPopupDesc.text);
		Assert.False(tasks.sharePopupMenu.gameObject.activeSelf);
		// The info popup is closed before the next tap.
		Press(Popups.InfoPupup, "OK");

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Tap(tasks.dailyTask3.Button);
		Assert.True(tasks.sharePopupMenu.gameObject.activeSelf);
		// Closed without sharing and opened again: the share pays and closes it as the first time.
		Press(tasks.sharePopupMenu.gameObject, "Close");
		Assert.False(tasks.sharePopupMenu.gameObject.activeSelf);
		Tap(tasks.dailyTask3.Button);
		Press(tasks.sharePopupMenu.gameObject, "Facebook");
		// Exactly one share dialog opened.
		Assert.Single(Prime31.FacebookCombo.ShareDialogs);
		Assert.Equal(silver + 5000, Silver);
		Assert.False(tasks.sharePopupMenu.gameObject.activeSelf);

		// Done for today: the task neither opens the share again nor pays again.
		Tap(tasks.dailyTask3.Button);
		Assert.False(tasks.sharePopupMenu.gameObject.activeSelf);
		Assert.Equal(silver + 5000, Silver);
	}
}
