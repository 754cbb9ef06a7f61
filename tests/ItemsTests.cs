using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Grenades, medkits, the in-game item shop and revive in a mission.
public class ItemsTests : GameTest
{
	// What the menu leaves saved: the tutorial done, a pistol equipped; the items and gold owned.
	static GameController Mission(int grenades, int medkits, int gold)
	{
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.SetInt("GrenadeHint", 1);
		PlayerPrefs.SetInt("PrimaryWeapon", 1);
		Global.Grenade = grenades;
		Global.Medkit = medkits;
		Unibiller.CreditBalance("GoldCoins", gold);
		UnityEngine.Random.seed = 3;
		Scenes.StartMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Hard);
		Run(1);
		return Scenes.Mission;
	}

	// A finger put on a HUD button for a frame.
	static void Touch(Component button)
	{
		Host.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(button.transform.position), phase = TouchPhase.Began });
		Host.Frame();
		NoExceptions();
	}

	static List<EnemyController> Alive(GameController game)
	{
		var alive = new List<EnemyController>();
		foreach (GameObject enemy in game.wavemanager.EnemysOnMap)
			if (enemy != null && enemy.GetComponent<EnemyController>().HP > 0)
				alive.Add(enemy.GetComponent<EnemyController>());
		return alive;
	}

	static void RunUntil(Func<bool> done, int seconds = 120)
	{
		for (int t = 0; t < seconds && !done(); t++)
			Run(1);
		Assert.True(done());
	}

	static void TapAndWait(GameObject button)
	{
		Host.Tap(button);
		Host.Run(0.6f);
		NoExceptions();
	}

	[Fact]
	public void GrenadeMedkitShopAndReviveInAMission()
	{
		GameController game = Mission(2, 1, 20);
		PlayerController player = game.playercontroller;
		BuyItemHUDController shop = game.buyItemHUDController;
		Assert.Equal(new[] { "x2", "x1" }, new[] { player.GrenadeGO.Amount.text, player.MedkitGO.Amount.text });

		// A grenade kills every zombie on the map; a second touch within the second does nothing.
		RunUntil(() => Alive(game).Count >= 3);
		var zombies = Alive(game);
		Touch(player.GrenadeGO);
		Touch(player.GrenadeGO);
		Assert.Equal("x1", player.GrenadeGO.Amount.text);
		Run(0.5f);
		Assert.All(zombies, z => Assert.Equal(0, z.HP));

		// A medkit at full health is kept; once hurt, it heals.
		Touch(player.MedkitGO);
		Assert.Equal("x1", player.MedkitGO.Amount.text);
		RunUntil(() => player.HP < 100);
		Touch(player.MedkitGO);
		Assert.Equal("x0", player.MedkitGO.Amount.text);
		Assert.Equal(100, player.HP);
		Run(0.3f);
		Assert.True(player.MedkitGO.MedkitIco.transform.localScale.x > 1, "the empty medkit pulses");

		// None left: the shop opens and pauses the game.
		Touch(player.MedkitGO);
		Assert.True(shop.gameObject.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "x 1", "x 0" }, new[] { shop.GrenadeAmount.text, shop.MedkitAmount.text });

		// Three grenades for 11 gold, after the price is shown; ten medkits cost more than is left; one medkit for 3.
		TapAndWait(shop.transform.Find("Buy3Grenade").gameObject);
		PopupController popups = PopupController.instance;
		Assert.Equal("11", popups.BuyItemGoldPopupAmount.text);
		TapAndWait(popups.BuyItemGoldPopup.transform.Find("OK").gameObject);
		Assert.Equal(9, Gold);
		Assert.Equal(new[] { "x 4", "x4" }, new[] { shop.GrenadeAmount.text, player.GrenadeGO.Amount.text });
		TapAndWait(shop.transform.Find("Buy10Medkit").gameObject);
		Assert.False(popups.BuyItemGoldPopup.activeSelf);
		Assert.Equal("Not enough Gold.", popups.InfoPopupDesc.text);
		TapAndWait(popups.InfoPupup.transform.Find("OK").gameObject);
		TapAndWait(shop.transform.Find("Buy1Medkit").gameObject);
		TapAndWait(popups.BuyItemGoldPopup.transform.Find("OK").gameObject);
		Assert.Equal(6, Gold);
		Assert.Equal(new[] { "x 1", "x1" }, new[] { shop.MedkitAmount.text, player.MedkitGO.Amount.text });
		TapAndWait(shop.transform.Find("Close").gameObject);
		Assert.False(shop.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);

		// Killed: revived for 5 gold with full health and the zombies gone.
		RunUntil(() => game.Revive.activeSelf);
		Assert.Equal(0, Time.timeScale);
		zombies = Alive(game);
		TapAndWait(game.Revive.transform.Find("OK").gameObject);
		Assert.False(game.Revive.activeSelf);
		Assert.Equal(1, Gold);
		Assert.Equal(100, player.HP);
		Assert.All(zombies, z => Assert.Equal(0, z.HP));
		Assert.Equal(1, PlayerPrefs.GetInt("RevivePurchased"));

		// The player leaves the mission; the counts are kept for the menu.
		TapAndWait(game.guicontroller.GameInterface.transform.Find("Pause").gameObject);
		TapAndWait(game.guicontroller.PauseButton.transform.Find("Exit").gameObject);
		Assert.True(game.gameplayMissionStatus.gameObject.activeSelf);
		Restart();
		Assert.Equal(new[] { 4, 1 }, new[] { Global.Grenade, Global.Medkit });
	}

	// With no grenade the button opens the shop too; killed, the player who declines the revive loses and keeps his gold.
	[Fact]
	public void NoGrenadeOpensTheShopAndADeclinedReviveLoses()
	{
		GameController game = Mission(0, 0, 5);
		Touch(game.playercontroller.GrenadeGO);
		Assert.True(game.buyItemHUDController.gameObject.activeSelf);
		Assert.Equal(0, Time.timeScale);
		TapAndWait(game.buyItemHUDController.transform.Find("Close").gameObject);
		RunUntil(() => game.Revive.activeSelf);
		TapAndWait(game.Revive.transform.Find("Cancel").gameObject);
		Assert.False(game.Revive.activeSelf);
		Assert.True(game.gameplayMissionStatus.RedFade.activeSelf);
		Assert.Equal(5, Gold);
	}
}
