using System;
using UnityEngine;
using Xunit;

// The mission job: waves of zombies, aiming, shooting, reloading, clips, overheat, gun switch, pause, win and loss.
public class MissionTests : GameTest
{
	// What the menu, the weapons pane and the armory leave saved: the tutorial done, the guns equipped.
	static void Loadout(int primary, int secondary = 0)
	{
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.SetInt("GrenadeHint", 1);
		DistributedPrefs.SetInt("SecondaryWeaponUnlocked", secondary > 0 ? 1 : 0);
		PlayerPrefs.SetInt("PrimaryWeapon", primary);
		PlayerPrefs.SetInt("SecondaryWeapon", secondary);
	}

	// A finger on a HUD object for `seconds` (at least a frame): it begins, then stays.
	static void Hold(GameObject go, float seconds = 0)
	{
		Vector2 at = Camera.main.WorldToScreenPoint(go.transform.position);
		double end = Time.unscaledTime + seconds;
		TouchPhase phase = TouchPhase.Began;
		do
		{
			Host.SetTouches(new Touch { position = at, phase = phase });
			phase = TouchPhase.Stationary;
			Host.Frame();
		} while (Time.unscaledTime + 1e-6 < end);
		NoExceptions();
	}

	// A finger dragged sideways on the left of the screen turns the player.
	static void Look(float dx)
	{
		Vector2 from = new Vector2(400, 400);
		Host.SetTouches(new Touch { position = from, phase = TouchPhase.Began });
		Host.Frame();
		for (int i = 0; i < 15; i++)
		{
			Host.SetTouches(new Touch { position = from + new Vector2(dx, 0), phase = TouchPhase.Moved });
			Host.Frame();
		}
	}

	static bool Ended { get { return Scenes.Mission.gameplayMissionStatus.gameObject.activeSelf; } }

	// Fires until the mission ends, buying a clip whenever the button for it shows.
	static void FireToTheEnd(float seconds)
	{
		PlayerController player = Scenes.Mission.playercontroller;
		for (float t = 0; t < seconds && !Ended; t++)
		{
			Hold(player.ShootSpritePosition, 1);
			if (player.BuyAmmoGO.ButtonBuyAmmo.activeSelf)
				Hold(player.BuyAmmoGO.gameObject);
		}
	}

	[Fact]
	public void KillMissionWonThenSurviveMissionLost()
	{
		UnityEngine.Random.seed = 7;
		Loadout(1, 4);
		PlayerPrefs.SetInt("GunOVERHEATED1", 300);
		PlayerPrefs.SetString("TimeOVERHEATED", DateTime.Now.ToString());
		Unibiller.CreditBalance("NormalCoins", 1000);
		Scenes.StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy);
		Run(3);
		GameController game = Scenes.Mission;
		GUIController hud = game.guicontroller;
		PlayerController player = game.playercontroller;
		Assert.Equal(new[] { "0/10", "8/8", "100" }, new[] { hud.GameRequirement.text, hud.Ammo.text, hud.HP.text });

		// Looking away from the zombie coming, three shots miss; the hot pistol goes over half and is cooled for silver.
		Look(150);
		Hold(player.ShootSpritePosition, 1);
		Assert.Equal(new[] { 3, 0 }, new[] { game.Shots, game.Hits });
		Assert.True(hud.SkipOverheat.activeSelf);
		Assert.True(hud.OverheatBar.transform.localScale.x > 0.75f);
		Hold(hud.SkipOverheat);
		Assert.InRange(Silver, 1000 - 152, 1000 - 140);
		Assert.False(hud.SkipOverheat.activeSelf);
		Run(0.1f);
		Assert.Equal(0, hud.OverheatBar.transform.localScale.x);

		// Looking back, the shots hit; a reload refills the clip; the last clip bought for 40 silver.
		Look(-150);
		Hold(player.ShootSpritePosition, 0.5f);
		Assert.True(game.Hits > 0);
		Assert.Equal("3/8", hud.Ammo.text);
		Hold(player.ReloadGO.gameObject);
		Assert.True(hud.reloadAnim.Ammo.activeSelf);
		Run(2);
		Assert.Equal("8/3", hud.Ammo.text);
		Assert.False(hud.reloadAnim.Ammo.activeSelf);
		Assert.True(player.BuyAmmoGO.ButtonBuyAmmo.activeSelf);
		int silver = Silver;
		Hold(player.BuyAmmoGO.gameObject);
		Assert.Equal("8/11", hud.Ammo.text);
		Assert.Equal(silver - 40, Silver);

		// Paused and resumed; then the STG 44 finishes the ten kills: a win.
		Host.Tap(hud.GameInterface.transform.Find("Pause").gameObject);
		Assert.Equal(0, Time.timeScale);
		Assert.True(hud.PauseButton.activeSelf);
		Host.Tap(hud.PauseButton.transform.Find("Resume").gameObject);
		Assert.Equal(1, Time.timeScale);
		Host.Tap(hud.GameInterface.transform.Find("ChangeGun").gameObject);
		Assert.Equal("30/30", hud.Ammo.text);
		FireToTheEnd(60);
		Assert.True(Ended);
		Assert.Equal("10/10", hud.GameRequirement.text);
		Assert.True(game.gameplayMissionStatus.BlueFade.activeSelf);

		// A survive mission: the player doesn't shoot, the zombies come and kill him before the minute is out.
		Scenes.StartMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Easy);
		Run(1);
		game = Scenes.Mission;
		Assert.Equal("59s", game.guicontroller.GameRequirement.text);
		for (int t = 0; t < 60 && !Ended; t++)
			Run(1);
		Assert.True(Ended);
		Assert.Equal(0, game.playercontroller.HP);
		Assert.True(game.gameplayMissionStatus.RedFade.activeSelf);
		Assert.True(game.TimeToSurvive > 0);
	}
}
