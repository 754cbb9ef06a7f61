using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using Xunit;

// The app rater: its config downloaded from the address the parameters give, its conditions, its three buttons.
public class AppRaterTests : GameTest
{
	/// <summary>
	/// The review link the config gives; Rate must open exactly this.
	/// </summary>
	const string Link = "http://bit.ly/1w89DO0";

	// Writes the rater's config where the download will find it; returns its address.
	string Write(string name, string json)
	{
		string path = Path.Combine(Prefs, name);
		File.WriteAllText(path, json);
		// A file address, so the download reads the file just written.
		return "file://" + path;
	}

	// A config that shows the rater at `trigger` (the menu by default) from the given session on, less the key `without`.
	string Config(int sessions, int skips = 3, string without = null, string trigger = "show_apprater_2")
	{
		// Every key the rater reads; the game counter, balance and win-streak conditions are zero,
		// so only the session count and the skips decide.
		Dictionary<string, string> config = new Dictionary<string, string> {
			{ "apprater_config_id", "test" }, { "apprater_enabled", "true" }, { "apprater_trigger", trigger },
			{ "apprater_cond_gamesession", sessions.ToString() }, { "apprater_cond_game_counter", "0" },
			{ "apprater_cond_minimum_game_balance", "0" }, { "apprater_cond_minimum_win_in_row", "0" },
			{ "apprater_not_now_never_show", skips.ToString() }, { "apprater_config_url", "file://config" }, { "apprater_link", Link } };
		if (without != null)
			config.Remove(without);
		// Each variant with a key removed gets its own file; the full config always goes to
		// "config".
		return Write(without ?? "config", JsonSerializer.Serialize(config));
	}

	// A start of the game (the config served at `configUrl`, or at the parameters' address) up to the menu, closing the reward book.
	void Start(string configUrl)
	{
		// The tutorial is done, so the boot goes straight to the menu.
		DistributedPrefs.SetInt("TutorialDone", 1);
		Restart();
		// Set after Restart, whose static reset would clear it, and before Boot, which downloads
		// the config.
		if (configUrl != null)
			StandartAppRaterNew.Instance.SetConfigUrlOverride(configUrl);
		Scenes.Boot(s => { });
		Run(1.5f);
		// No reward taken is saved here, so the book opens at every start and is closed each time.
		Press(Scenes.MenuHub.dailyRewardController.GetComponent<DailyRewardController>().Book, "Close");
	}

	static GameObject Rater { get { return Scenes.MenuHub.popupController.AppRater; } }

	[Fact]
	public void ShowsFromTheSecondSessionAndRateOpensTheReviewOnce()
	{
		string config = Config(sessions: 2);
		Start(config);
		Assert.False(Rater.activeSelf);

		// The second start is session 2, which meets the condition.
		Start(config);
		Assert.True(Rater.activeSelf);
		Press(Rater, "Rate");
		Assert.Equal(new[] { Link }, Application.OpenedURLs);
		// The rater stays up until the game comes back from the pause the store caused.
		Assert.True(Rater.activeSelf);
		Host.ApplicationPause(true); // the store is open
		Host.ApplicationPause(false);
		Host.Frame();
		Assert.False(Rater.activeSelf);

		Start(config);
		// Rated once, it never shows again.
		Assert.False(Rater.activeSelf);
	}

	[Fact]
	public void LaterSkipsUntilTooManyAndThanksCloses()
	{
		string config = Config(sessions: 0, skips: 2);
		Start(config);
		Press(Rater, "Later");
		Assert.False(Rater.activeSelf);
		// Skips are counted in PlayerPrefs under "RaterSkips".
		Assert.Equal(1, PlayerPrefs.GetInt("RaterSkips"));

		Start(config);
		Press(Rater, "Later");
		// Two skips reached the limit of 2, so the third start keeps it hidden.
		Start(config);
		Assert.False(Rater.activeSelf);

		// Thanks: the rater closes with a thank-you and never shows again.
		PlayerPrefs.DeleteKey("RaterSkips");
		Start(config);
		Press(Rater, "Thanks");
		Assert.False(Rater.activeSelf);
		Assert.Equal("Thanks for rate.", Popups.InfoPopupDesc.text);
		// Thanks opens no link.
		Assert.Empty(Application.OpenedURLs);
		Start(config);
		Assert.False(Rater.activeSelf);
	}

	[Fact]
	public void BeforeTheArmoryItWaitsForTheAnswerThenTheArmoryOpens()
	{
		Start(Config(0, trigger: "show_apprater_3"));
		Assert.False(Rater.activeSelf);
		MissionArmory armory = OpenArmory();
		Assert.True(Rater.activeSelf);
		// The armory is held back while the rater waits for an answer.
		Assert.False(armory.Fade.activeSelf);
		Press(Rater, "Later");
		Assert.False(Rater.activeSelf);
		Assert.True(armory.Fade.activeSelf);
	}

	[Fact]
	public void LeavingAWonMissionItWaitsForTheAnswerThenTheMenuLoads()
	{
		Start(Config(0, trigger: "show_apprater_1"));
		Loadout(4);
		StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 0.1f);
		Fight(120);
		Run(6);
		GameObject rater = PopupController.instance.AppRater;
		Assert.False(rater.activeSelf);
		// Leaving the won mission brings the rater, and the level stays loaded until it is
		// answered.
		Tap(Scenes.Mission.gameplayMissionStatus.gameObject);
		Assert.True(rater.activeSelf);
		Assert.StartsWith("Level_", Application.loadedLevelName);
		Press(rater, "Later");
		Assert.Equal("Menu3.0", Application.loadedLevelName);
	}

	[Fact]
	public void MissingOrBrokenConfigKeepsItHidden()
	{
		// Nothing served at the parameters' address, no file, text that is not JSON, a required key missing.
		string[] urls = { null, "file://" + Path.Combine(Prefs, "none.json"), Write("broken", "{\"apprater_enabled\": \"true\","), Config(0, without: "apprater_link") };
		// Each start is a new process, so nothing from an earlier address carries over.
		foreach (string url in urls)
		{
			Start(url);
			Assert.False(Rater.activeSelf);
		}
	}
}
