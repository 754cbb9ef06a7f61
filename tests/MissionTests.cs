using System;
using UnityEngine;
using Xunit;

// The mission job: waves of zombies, aiming, shooting, reloading, clips, overheat, gun switch, pause, win and loss.
public class MissionTests : GameTest
{
	[Fact]
	public void KillMissionWonThenSurviveMissionLost()
	{
		// The seed fixes the random draws, so the shot, hit and kill counts asserted below repeat
		// from run to run.
		UnityEngine.Random.seed = 7;
		Loadout(1, 4);
		// Gun 1 starts hot and stamped with the current time, so no cooling is counted before the
		// mission; that is why three shots take its bar past 0.75.
		PlayerPrefs.SetInt("GunOVERHEATED1", 300);
		PlayerPrefs.SetString("TimeOVERHEATED1", DateTime.Now.ToString());
		// Enough silver for both the cooling and the 40-silver clip bought later.
		Unibiller.CreditBalance("NormalCoins", 1000);
		GameController game = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 3);
		GUIController hud = game.guicontroller;
		PlayerController player = game.playercontroller;
		// The ammo text is clip/spare: eight in the clip and eight more to load.
		Assert.Equal(new[] { "0/10", "8/8", "100" }, new[] { hud.GameRequirement.text, hud.Ammo.text, hud.HP.text });

		// Looking away from the zombie coming, three shots miss; the hot pistol goes over half and is cooled for silver.
		Look(new Vector2(150, 0));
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
		Look(new Vector2(-150, 0));
		Hold(player.ShootSpritePosition, 0.5f);
		Assert.True(game.Hits > 0);
		// Five rounds were fired from the clip of eight; the spare stays at 8 until a reload.
		Assert.Equal("3/8", hud.Ammo.text);
		Hold(player.ReloadGO.gameObject);
		Assert.True(hud.reloadAnim.Ammo.activeSelf);
		Run(2);
		// The reload moves the five missing rounds from the spare: 8 − 5 = 3 left.
		Assert.Equal("8/3", hud.Ammo.text);
		Assert.False(hud.reloadAnim.Ammo.activeSelf);
		Assert.True(player.BuyAmmoGO.ButtonBuyAmmo.activeSelf);
		int silver = Silver;
		Hold(player.BuyAmmoGO.gameObject);
		// A bought clip adds 8 to the spare: 3 + 8 = 11.
		Assert.Equal("8/11", hud.Ammo.text);
		Assert.Equal(silver - 40, Silver);

		// Paused and resumed; then the STG 44 finishes the ten kills: a win.
		Host.Tap(hud.GameInterface.transform.Find("Pause").gameObject);
		Assert.Equal(0, Time.timeScale);
		Assert.True(hud.PauseButton.activeSelf);
		Host.Tap(hud.PauseButton.transform.Find("Resume").gameObject);
		Assert.Equal(1, Time.timeScale);
		Host.Tap(hud.GameInterface.transform.Find("ChangeGun").gameObject);
		// The switch shows the second gun of the loadout with its own full clip and spare.
		Assert.Equal("30/30", hud.Ammo.text);
		Fight(60);
		Assert.True(Ended);
		Assert.Equal("10/10", hud.GameRequirement.text);
		Assert.True(game.gameplayMissionStatus.BlueFade.activeSelf);

		// A survive mission: the player doesn't shoot, the zombies come and kill him before the minute is out.
		game = StartMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Easy, 1);
		Assert.Equal("59s", game.guicontroller.GameRequirement.text);
		RunUntil(() => Ended, 60);
		Assert.Equal(0, game.playercontroller.HP);
		Assert.True(game.gameplayMissionStatus.RedFade.activeSelf);
		// Time left on the clock shows the loss came from HP, not from the timer.
		Assert.True(game.TimeToSurvive > 0);
	}

	[Fact]
	public void SurviveMissionWonOnTime()
	{
		UnityEngine.Random.seed = 3;
		Loadout(4);
		Unibiller.CreditBalance("NormalCoins", 2000);
		GameController game = StartMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Easy, 0.1f);
		Fight(70);
		Assert.True(Ended);
		Assert.True(game.TimeToSurvive <= 0);
		Assert.True(game.playercontroller.HP > 0);
		Assert.True(game.gameplayMissionStatus.BlueFade.activeSelf);
		// The timer may pass below zero, but the counter text stops at 0.
		Assert.Equal("0 seconds left!", game.countingObj.text.text);
	}

	// S-1, S-5: the upgrade bought sets the gun's damage; an enemy's armor comes from its own column, not from its XP.
	[Fact]
	public void BoughtUpgradeKillsWithOneShotEnemyArmorFromItsColumn()
	{
		Loadout(1);
		DistributedPrefs.SetInt("Gun1UpgradeLv", 5);
		GameController game = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 3);
		EnemyController zombie = game.wavemanager.EnemysOnMap[0].GetComponent<EnemyController>();
		// An armor of 0 next to an XP of 2 shows the armor is not read from the XP column.
		Assert.Equal(new[] { 0, 2 }, new[] { zombie.ARMOR, zombie.EXP });
		Hold(game.playercontroller.ShootSpritePosition);
		Run(0.5f);
		Assert.Equal(new[] { 1, 1 }, new[] { game.Shots, game.EnemyKilled });

		// A grenade thrown while it dies doesn't kill it again: no second kill, XP or silver for it.
		int exp = game.Exp, silver = Silver;
		// One grenade in stock, so the throw is allowed.
		Global.Grenade = 1;
		Hold(game.playercontroller.GrenadeGO.gameObject);
		Run(0.5f);
		Assert.Equal(new[] { 1, exp, silver }, new[] { game.EnemyKilled, game.Exp, Silver });
	}

	// S-8: the "AUTO AIM" gun brings its own viewfinder, which finds the zombie the player doesn't look at.
	[Fact]
	public void AutoAimGunHitsWhereThePlayerDoesNotLook()
	{
		Loadout(7);
		GameController game = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 3);
		Assert.True(game.autoAimViewFinder.gameObject.activeSelf);
		Assert.True(game.AutoAimSwitch.activeSelf);
		Assert.False(game.NormalViewFinder.activeSelf);
		// Turned this far, only the auto-aim viewfinder can find the zombie.
		Look(new Vector2(300, 0));
		Run(1);
		Hold(game.playercontroller.ShootSpritePosition, 3);
		Assert.True(game.EnemyKilled > 0);
	}

	// A mass-destruction gun's rocket explodes where it hits: the zombies side by side die of one shot.
	[Fact]
	public void RocketKillsTheZombiesAroundWhereItHits()
	{
		UnityEngine.Random.seed = 5;
		Loadout(10);
		GameController game = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 17);
		Assert.Equal(0, game.EnemyKilled);
		Hold(game.playercontroller.ShootSpritePosition);
		Run(1);
		// One shot and more than one kill: the extra kills can only come from the blast.
		Assert.Equal(1, game.Shots);
		Assert.True(game.EnemyKilled > 1);
	}

	// Without silver for a clip, the silver HUD pauses the game until it is closed.
	[Fact]
	public void NoSilverForAClipOpensTheSilverHud()
	{
		Loadout(1);
		// Eight rounds in all fill the clip and leave no spare, so a clip must be bought.
		PlayerPrefs.SetInt("Gun1Ammo", 8);
		GameController game = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 1);
		Assert.Equal("8/0", game.guicontroller.Ammo.text);
		Assert.True(game.playercontroller.BuyAmmoGO.ButtonBuyAmmo.activeSelf);
		Hold(game.playercontroller.BuyAmmoGO.gameObject);
		Assert.True(game.buySilverHUDController.gameObject.activeSelf);
		Assert.Equal("I magazine cost : 40", game.buySilverHUDController.SliverCSCost.text);
		// The silver HUD stops time; closing it restores the time scale and buys nothing.
		Assert.Equal(0, Time.timeScale);
		Host.Tap(game.buySilverHUDController.transform.Find("Close").gameObject);
		Assert.False(game.buySilverHUDController.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("8/0", game.guicontroller.Ammo.text);
	}
}
