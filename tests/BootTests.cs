/*
 * Boots the game twice on the same prefs folder: first a fresh run, then a restart after marking
 * the tutorial done and debiting silver. Each time it checks the boot messages, the tutorial
 * flags, and either the scheduled notifications or the session count.
 */
using System.Collections.Generic;
using System.Linq;
using MIVEFEN.Notifications.Internal;
using UnityEngine;
using Xunit;

// The boot job: QuickLoader → intro → loader → privacy popup → menu.
public class BootTests : GameTest
{
	[Fact]
	public void FirstRunThenLaterRun()
	{
		List<string> shown = new List<string>();
		Scenes.Boot(shown.Add);
		NoExceptions();
		Assert.Contains("Loading...", shown);
		Assert.Equal(new[] { "Silver: 4500", "Gold: 10", "Level: 1" }, shown.Skip(shown.Count - 3));
		Assert.True(MenuController.IsTutorial);
		Assert.Equal(1, DistributedPrefs.GetInt("TutorialStart", 0));
		Assert.Equal(new[] { "0", "1", "2", "3" }, DeviceNotificationService.Scheduled.Select(n => n.id));
		Assert.All(DeviceNotificationService.Scheduled, n =>
		{
			Assert.Equal(17, n.timeToFire.Hour);
			// 604800000 ms is 7 × 24 × 3600 × 1000, so each notification repeats weekly.
			Assert.Equal(604800000, n.millisToRepeat);
			Assert.Equal("YOUR COUNTRY NEEDS YOU", n.title);
		});

		// The tutorial was finished and some silver spent: a later start keeps all of it.
		DistributedPrefs.SetInt("TutorialDone", 1);
		Unibiller.DebitBalance("NormalCoins", 1000);
		Restart();
		shown.Clear();
		Scenes.Boot(shown.Add);
		NoExceptions();
		// 4500 less the 1000 debited is 3500, so the debit outlives Restart.
		Assert.Equal(new[] { "Silver: 3500", "Gold: 10", "Level: 1" }, shown.Skip(shown.Count - 3));
		Assert.False(MenuController.IsTutorial);
		Assert.Equal(2, Global.SesionCounter);
	}
}
