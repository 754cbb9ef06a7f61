using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The first-run tutorial: the menu's pages 0–13, the tutorial mission's pages 14–23, its end and the later starts.
public class TutorialTests : GameTest
{
	static MenuController Menu { get { return Scenes.MenuHub; } }
	/// <summary>
	/// −1 when no menu page is shown.
	/// </summary>
	static int MenuPage { get { return System.Array.FindIndex(Menu.TutorialPages, p => p.activeSelf); } }
	/// <summary>
	/// With no mission page active this reads 13, the same as the menu's last page.
	/// </summary>
	static int MissionPage { get { return 14 + System.Array.FindIndex(Scenes.Mission.TutorialPages, p => p.activeSelf); } }
	static GameController Game { get { return Scenes.Mission; } }
	static PlayerController Player { get { return Scenes.Mission.playercontroller; } }

	// What each menu page waits for, from the reward book (page 0) to the mission popup's Play (page 12).
	static IEnumerable<GameObject> MenuTaps()
	{
		WeaponController weapons = Menu.weaponController;
		// The order of the yields is the page order; a page added or moved shifts every page
		// checked.
		yield return Menu.dailyRewardController.transform.Find("Book/Close").gameObject;
		yield return Menu.transform.Find("ShowWeaponPaneButton").gameObject;
		yield return weapons.gunSwipe.GetComponentsInChildren<GunItem>().First(g => g.ID == 1).gameObject;
		yield return weapons.UnlockButton;
		yield return Menu.TutorialPages[4].transform.Find("OK").gameObject;
		yield return weapons.UpgradeButton;
		yield return Menu.TutorialPages[6].transform.Find("OK").gameObject;
		yield return weapons.AmmoButton;
		yield return weapons.EquipButton;
		yield return weapons.equipGunController.transform.Find("Primary").gameObject;
		yield return Menu.BackButton;
		yield return Object.FindObjectOfType<MissionController>().missionOnMapv2.First(p => p.NrTxt == 1).gameObject;
		yield return Menu.MissionPopup.GetComponent<MissionPopup>().Popup.transform.Find("Play").gameObject;
	}

	// A first start walked through the menu's pages, each checked before its tap, to the armory (page 13).
	static void FirstRunToTheArmory()
	{
		// The empty setup boots as a first run.
		Scenes.Boot(s => { });
		Run(2);
		int page = 0;
		foreach (GameObject next in MenuTaps())
		{
			// Each page is checked before its tap; every tap then runs two seconds.
			Assert.Equal(page++, MenuPage);
			Tap(next, 2);
		}
		Assert.Equal(13, MenuPage);
	}

	// The armory's Play: the loading screen loads the tutorial's mission, then its button closes it.
	static void PlayFromTheArmory()
	{
		Tap(Menu.MissionArmory.GetComponent<MissionArmory>().PlayButton, 3);
		Assert.Equal("Level_01_Tunnel_bis", Application.loadedLevelName);
		Tap(Object.FindObjectOfType<LoadingGame>().Button, 1);
	}

	// A finger dragged sideways on the left of the screen turns the player.
	static void Look(float dx)
	{
		// A point on the left half, where a drag turns the player.
		Vector2 from = new Vector2(400, 400);
		Host.SetTouches(new Touch { position = from, phase = TouchPhase.Began });
		Host.Frame();
		for (int i = 0; i < 15; i++)
		{
			Host.SetTouches(new Touch { position = from + new Vector2(dx, 0), phase = TouchPhase.Moved });
			Host.Frame();
		}
		Run(0.1f);
	}

	// The mission's pages 14–17 (look, shoot, buy a clip, reload); the reload starts the intro, and the waves come after it.
	static void MissionFirstPages()
	{
		Assert.Equal(14, MissionPage);
		Look(150);
		Assert.Equal(15, MissionPage);
		Look(-150);
		MissionTests.Hold(Player.ShootSpritePosition, 0.5f);
		Assert.Equal(16, MissionPage);
		int silver = Silver;
		MissionTests.Hold(Player.BuyAmmoGO.gameObject);
		Run(0.1f);
		Assert.Equal(17, MissionPage);
		// The clip price is read from the gun data, not fixed here.
		Assert.Equal(silver - GunData.GetGunAmmoCost(1), Silver);
		MissionTests.Hold(Player.ReloadGO.gameObject);
		Run(3);
		Assert.Equal(18, MissionPage);
		// During the intro the player is hidden and the waves wait; they start about ten seconds
		// later.
		Assert.False(Player.gameObject.activeSelf);
		Assert.True(Game.IntroOutro.GetComponent<IntroOutroMap1>().cameraIntro.activeSelf);
		Assert.False(Game.wavemanager.gameObject.activeSelf);
		Run(10);
		Assert.True(Game.wavemanager.gameObject.activeSelf);
	}

	// The intro scene, and whether its skip button shows.
	static bool IntroSkipShown()
	{
		Application.LoadLevel("Intro_level1");
		Run(0.1f);
		return Object.FindObjectOfType<StartScene>().SkipButton.activeSelf;
	}

	[Fact]
	public void FirstRunWalksEveryPageThenTheNextStartSkipsIt()
	{
		Assert.False(IntroSkipShown());
		FirstRunToTheArmory();
		// Gun 1 unlocked, upgraded, a clip bought and equipped: 4500 − 1000 − 500 − 40 silver.
		Assert.Equal(new[] { 2960, 1, 1, 1 }, new[] { Silver, DistributedPrefs.GetInt("Gun1IsBought"), GunData.GetGunUpgradeLv(1), GunData.GetPrimaryWeapon() });
		PlayFromTheArmory();
		MissionFirstPages();

		// At the alert the grenade hint stops the game; the grenade resumes it until page 19.
		for (int s = 0; s < 120 && !Game.GrenadeHint.activeSelf; s++)
			MissionTests.Fight(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(18, MissionPage);
		MissionTests.Hold(Player.GrenadeGO.gameObject);
		Run(2);
		Assert.Equal(19, MissionPage);
		// The grenade stops time again at page 19; a grenade was thrown, leaving 4.
		Assert.Equal(new[] { 0, 4 }, new[] { (int)Time.timeScale, Global.Grenade });

		// Pause (20), the sensitivity slider (21), resume (22).
		GUIController hud = Game.guicontroller;
		Tap(hud.GameInterface.transform.Find("Pause").gameObject, 1);
		Assert.Equal(20, MissionPage);
		GameObject slider = hud.PauseButton.transform.Find("Sensitivity").gameObject;
		Vector2 at = Camera.main.WorldToScreenPoint(slider.transform.position);
		Host.Drag(at, at + new Vector2(100, 0), 10);
		Run(1);
		Assert.Equal(21, MissionPage);
		// A slider dragged to the right raises the sensitivity above 3.
		Assert.True(Global.Sensitivity > 3);
		Tap(hud.PauseButton.transform.Find("Resume").gameObject, 1);
		Assert.Equal(22, MissionPage);
		Assert.Equal(1, Time.timeScale);

		// The alert wave cleared, the next wave comes (23) before the tenth kill; that wave brings it: the outro,
		// then the end screen; the tutorial is done.
		for (int s = 0; s < 60 && MissionPage != 23; s++)
			MissionTests.Fight(1);
		Assert.Equal(23, MissionPage);
		Assert.False(MissionTests.Ended);
		MissionTests.Fight(60);
		Assert.True(MissionTests.Ended);
		Assert.True(Game.IntroOutro.GetComponent<IntroOutroMap1>().outro.SmallStones.activeSelf);
		Assert.True(Game.gameplayMissionStatus.BlueFade.activeSelf);
		Assert.False(MenuController.IsTutorial);
		Assert.Equal(1, DistributedPrefs.GetInt("TutorialDone"));
		// The end screen needs time to finish before it takes a tap.
		Run(6);
		Tap(Game.gameplayMissionStatus.gameObject, 1);
		Assert.Equal("Menu3.0", Application.loadedLevelName);
		Assert.Equal(-1, MenuPage);

		// The next start: the intro's skip button, the menu without the tutorial, nothing wiped.
		int silver = Silver;
		Restart();
		// The skip button shows only once the tutorial is done.
		Assert.True(IntroSkipShown());
		Scenes.Boot(s => { });
		Run(2);
		Assert.False(MenuController.IsTutorial);
		Assert.Equal(-1, MenuPage);
		Assert.Equal(silver, Silver);
	}

	// The tutorial's rules in its mission: the zombies can't take the player under 10 HP, the medkit stays locked
	// until its hint (at 25 HP), and the pause menu's Exit only asks.
	[Fact]
	public void TutorialMissionKeepsTenHpLocksTheMedkitUntilItsHintAndExitOnlyAsks()
	{
		FirstRunToTheArmory();
		PlayFromTheArmory();
		MissionFirstPages();
		// The tutorial's clocks count the seconds played since the waves began.
		float played = TutorialController.time_to_pass_InGame, directions = TutorialController.time_to_pass_minus_directions_InGame;
		Run(2);
		// A 0.1-second margin around the two seconds run.
		Assert.InRange(TutorialController.time_to_pass_InGame - played, 1.9f, 2.1f);
		Assert.InRange(TutorialController.time_to_pass_minus_directions_InGame - directions, 1.9f, 2.1f);
		// Looking away, the player lets the zombies come.
		Look(150);
		// Up to 120 seconds for HP to fall to 50 or less.
		for (int s = 0; s < 120 && Player.HP > 50; s++)
			Run(1);
		float hp = Player.HP;
		MissionTests.Hold(Player.MedkitGO.gameObject);
		// Locked, the medkit changes neither HP nor the count of 5, and opens no in-game shop.
		Assert.Equal(new[] { hp, 5 }, new[] { Player.HP, Global.Medkit });
		Assert.False(Game.guicontroller.InGameShop.activeSelf);
		for (int s = 0; s < 120 && !Game.hintsController.MedkitHintView.activeSelf; s++)
			Run(1);
		// The medkit hint shows between 10 and 25 HP.
		Assert.InRange(Player.HP, 10, 25);
		Run(30);
		// Thirty more seconds of attacks still leave exactly 10 HP.
		Assert.Equal(10, Player.HP);
		MissionTests.Hold(Player.MedkitGO.gameObject);
		// Unlocked, the medkit heals to 100 and uses one of the 5.
		Assert.Equal(new[] { 100, 4 }, new[] { (int)Player.HP, Global.Medkit });

		GUIController hud = Game.guicontroller;
		Tap(hud.GameInterface.transform.Find("Pause").gameObject, 1);
		Tap(hud.PauseButton.transform.Find("Exit").gameObject, 1);
		Assert.True(Game.ExitPopup.activeSelf);
		// The waves keep running while the exit popup is up.
		Assert.True(Game.wavemanager.gameObject.activeSelf);
		Host.PressKey(KeyCode.Escape);
		Run(1);
		Assert.False(Game.ExitPopup.activeSelf);
		Assert.False(MissionTests.Ended);
		Assert.True(MenuController.IsTutorial);
	}

	// Escape in the tutorial's menu asks to quit instead of closing the pane. A start after quitting half way
	// starts over from scratch: the gun bought is gone, the first run's silver is back, the reward book is page 0.
	[Fact]
	public void QuittingHalfWayStartsTheTutorialOverFromScratch()
	{
		Scenes.Boot(s => { });
		Run(2);
		foreach (GameObject next in MenuTaps().Take(5))
			Tap(next, 2);
		Assert.Equal(5, MenuPage);
		// Gun 1 was unlocked on the way: 4500 − 1000 = 3500.
		Assert.Equal(new[] { 3500, 1 }, new[] { Silver, DistributedPrefs.GetInt("Gun1IsBought") });
		Host.PressKey(KeyCode.Escape);
		Run(1);
		// The fade stays on, which shows the weapon pane was not closed.
		Assert.True(Menu.weaponController.Fade.activeSelf);
		Tap(Menu.popupController.ExitPopup.transform.Find("OK").gameObject, 1);
		Assert.True(Application.QuitCalled);

		Restart();
		Scenes.Boot(s => { });
		Run(2);
		Assert.True(MenuController.IsTutorial);
		Assert.Equal(0, MenuPage);
		// The starting silver and gold are back, and gun 1 is not owned.
		Assert.Equal(new[] { 4500, 10, 0 }, new[] { Silver, Gold, DistributedPrefs.GetInt("Gun1IsBought") });
	}
}
