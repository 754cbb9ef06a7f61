using UnityEngine;
using Xunit;

// Achievements and the profile: progress made in play shows as percentages, a finished achievement pays once,
// the profile button's "new" badge shows while a reward waits.
public class AchievementsTests : GameTest
{
	MenuController menu;
	ProfilController profil;

	// A later start past the tutorial, at the menu.
	void Menu()
	{
		BootPastTutorial();
		menu = Scenes.MenuHub;
		profil = menu.ProfilController.GetComponent<ProfilController>();
	}

	/// <summary>
	/// Read anew each time, so it follows the menu of the latest Menu() call.
	/// </summary>
	GameObject Badge { get { return menu.transform.Find("ProfilButton/New").gameObject; } }

	// The achievements list of a tab, opened from the menu.
	Transform OpenAchievements(string tab)
	{
		Tap(menu.transform.Find("ProfilButton").gameObject);
		Tap(profil.AchievementsIco);
		Transform page = profil.Achievements.transform;
		// A tab's button is named after the tab plus "Tab"; its list is the page child named after
		// the tab.
		Press(page.gameObject, tab + "Tab");
		return page.Find(tab);
	}

	static string Text(Transform item, string part)
	{
		return item.Find(part).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void KillsShowAsPercentagesAndAFinishedAchievementPaysOnceInItsCurrency()
	{
		// Missions played so far: 500 zombies killed, 3 missions, 40 headshots.
		Global.ZombieKilledTotal = 500;
		Global.MissionDone = 3;
		Global.Headshots = 40;
		Menu();
		Assert.True(Badge.activeSelf);

		Tap(menu.transform.Find("ProfilButton").gameObject);
		Transform page = profil.Profil.transform;
		Assert.Equal(new[] { "Lv. 1", "0/50", "3", "500", "40" },
			new[] { Text(page, "Lv"), Text(page, "Exp"), Text(page, "Missions"), Text(page, "Kills"), Text(page, "Headshots") });
		Tap(menu.BackButton);

		Transform kills = OpenAchievements("Kills");
		Assert.Equal(10, kills.childCount);
		// The list keeps a fixed order: EXTERMINATOR fourth, first blood first.
		Transform exterminator = kills.GetChild(3), firstBlood = kills.GetChild(0);
		Assert.Equal("EXTERMINATOR", Text(exterminator, "Name"));
		Assert.Equal("Kill 500 zombies", Text(exterminator, "Desc"));
		Assert.Equal("25%", Text(kills.GetChild(4), "RewardProgress"));
		Assert.Equal("10%", Text(kills.GetChild(5), "RewardProgress"));

		Press(exterminator.gameObject, "RewardButton");
		Press(firstBlood.gameObject, "RewardButton");
		// A first start holds 4500 silver and 10 gold, so the two rewards paid 500 silver and 10
		// gold between them.
		Assert.Equal((5000, 20), (Silver, Gold));
		// The upper bar shows the new gold at once, not only at the next start.
		Assert.Equal("20", menu.upperBarcontroller.GoldCoins.text);
		Assert.True(firstBlood.Find("RewardCheck").gameObject.activeSelf);
		Assert.False(firstBlood.Find("RewardButton").gameObject.activeSelf);
		// Other finished achievements still wait, so the badge stays on.
		Assert.True(Badge.activeSelf);

		// A later start shows the rewards taken, and pays them no more.
		Menu();
		kills = OpenAchievements("Kills");
		// Host.Tap rather than Tap: the hidden button would fail Tap's shown check, and a tap on
		// it must pay nothing.
		Host.Tap(kills.GetChild(0).Find("RewardButton").gameObject);
		Run(1f);
		Assert.True(kills.GetChild(0).Find("RewardCheck").gameObject.activeSelf);
		Assert.Equal((5000, 20), (Silver, Gold));
	}

	[Fact]
	public void TheBadgeShowsWhileARewardWaits()
	{
		// Level 1 reached: RECRUIT waits, fifth in the boosts list, below the page.
		Menu();
		Assert.True(Badge.activeSelf);
		Transform boosts = OpenAchievements("Boosts");
		Assert.True(profil.NewIco.activeSelf);
		Transform recruit = boosts.GetChild(4);
		Assert.Equal("RECRUIT", Text(recruit, "Name"));
		Assert.Equal("33%", Text(boosts.GetChild(2), "RewardProgress"));
		// The drag scrolls RECRUIT onto the page before it is pressed.
		Vector2 at = Camera.main.WorldToScreenPoint(boosts.GetChild(1).position);
		Host.Drag(at, at + new Vector2(0, 144), 20);
		Run(1f);
		Press(recruit.gameObject, "RewardButton");
		// 4500 + 100: RECRUIT pays 100 silver.
		Assert.Equal(4600, Silver);
		// The last waiting reward is taken, so both the profile badge and the tab's mark go off.
		Assert.False(Badge.activeSelf);
		Assert.False(profil.NewIco.activeSelf);

		// The first zombie killed in a mission: back in the menu, the badge shows again.
		Global.ZombieKilledTotal = 1;
		Menu();
		Assert.True(Badge.activeSelf);
	}
}
