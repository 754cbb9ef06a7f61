using Prime31;
using UnityEngine;
using Xunit;

// The share job: a mission won online is shared from the end screen's popup on Facebook or Twitter for a reward paid
// once; the game opened again from the Facebook post shows that end screen in the "Fake" scene.
public class ShareTests : GameTest
{
	public ShareTests()
	{
		// The flag is static and outlives a test, so each test starts it cleared.
		SharePopup.canShare = false; // as in a new process
		Loadout(1);
		// Upgrade level 5 kills with one shot, which keeps the ten kills short.
		DistributedPrefs.SetInt("Gun1UpgradeLv", 5);
		// Enough rounds that the ten kills never run dry.
		PlayerPrefs.SetInt("Gun1Ammo", 200);
	}

	// Mission 1 (ten kills) won with a pistol that kills with a shot; then the end screen counts.
	static GameController WinMission()
	{
		UnityEngine.Random.seed = 3;
		GameController game = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 0.1f);
		Fight(120);
		// The end screen counts its numbers before the share popup is checked.
		Run(8);
		Assert.True(game.gameplayMissionStatus.BlueFade.activeSelf);
		return game;
	}

	[Fact]
	public void SharedOnFacebookPaysOnceThenOpenedFromFacebook()
	{
		GameController game = WinMission();
		GameplayMissionStatus end = game.gameplayMissionStatus;
		Assert.True(game.sharePopup.gameObject.activeInHierarchy);
		Assert.Equal("1000", game.sharePopup.SilverAmount.text);
		Assert.False(game.sharePopup.goldIcon.activeSelf);
		int silver = Silver, gold = Gold;

		Press(game.sharePopup.gameObject, "Facebook");
		Assert.Equal("Oh Yeah! Mission 1 Finished!", FacebookCombo.ShareDialogs[0]["title"]);
		Assert.Equal("Zombies killed by Headshots: " + game.Headshots + ". Try to beat me here! play.example/zombie", FacebookCombo.ShareDialogs[0]["description"]);
		Assert.Equal("social_button_clicked", FacebookCombo.LoggedEvents[0].Key);
		// The reward is silver only; gold stays the same.
		Assert.Equal(new[] { silver + 1000, gold }, new[] { Silver, Gold });
		Assert.False(game.sharePopup.gameObject.activeSelf);

		// Opened again from the post: the first scene sends the game to the end screen it shared.
		string[] shown = { end.Kills.text, end.Headshots.text, end.CriticalHits.text, end.RewardSilverCoins.text, end.RewardGoldCoins.text };
		Restart();
		FacebookUnity.RunFromFaceBook = true; // what the Facebook plugin sets on a start from a post
		Application.LoadLevel("First");
		Run(1);
		Assert.Equal("Fake", Application.loadedLevelName);
		FakeScript fake = Object.FindObjectOfType<FakeScript>();
		Assert.Equal(shown, new[] { fake.Kills.text, fake.Headshots.text, fake.CriticalHits.text, fake.RewardSilverCoins.text, fake.RewardGoldCoins.text });
		Assert.True(fake.BlueFade.activeSelf && fake.REWARD.activeSelf && !fake.RedFade.activeSelf);
		Assert.Equal(1f, fake.Rank5.GetComponent<SpriteRenderer>().color.a);
		// The first scene clears the flag, so a start from a post leads to the end screen only
		// once.
		Assert.False(FacebookUnity.RunFromFaceBook);
	}

	// Offline, the won mission's share is not offered; online, Twitter asks to log in first, then the tweet pays once.
	[Fact]
	public void NotOfferedOfflineTwitterLogsInFirst()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		GameController game = WinMission();
		Assert.False(game.sharePopup.gameObject.activeSelf);
		// Offline, the share stays disabled for the rest of the process.
		Assert.False(SharePopup.canShare);

		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		game = WinMission();
		int silver = Silver;
		Press(game.sharePopup.gameObject, "Twitter");
		// The login dialog comes once, before the tweet is posted.
		Assert.Equal(1, TwitterCombo.LoginDialogCount);
		Assert.Equal(new[] { "Mission 1 Finished! Zombies Killed Total Headshots: " + game.Headshots + " .Try to beat me! Get for Android smarturl.it/TheZombieCall #zombiecall" }, TwitterCombo.PostedStatuses);
		Assert.Equal(silver + 1000, Silver);
		Assert.False(game.sharePopup.gameObject.activeSelf);
	}
}
