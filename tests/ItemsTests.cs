using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Grenades, medkits, the in-game item shop and revive in a mission.
public class ItemsTests : GameTest
{
	// What the menu leaves saved: the tutorial done, a pistol equipped; the items and gold owned.
	static GameController Mission(int grenades, int medkits, int gold)
	{
		Loadout(1);
		Global.Grenade = grenades;
		Global.Medkit = medkits;
		Unibiller.CreditBalance("GoldCoins", gold);
		UnityEngine.Random.seed = 3;
		return StartMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Hard, 1);
	}

	static List<EnemyController> Alive(GameController game)
	{
		var alive = new List<EnemyController>();
		foreach (GameObject enemy in game.wavemanager.EnemysOnMap)
			if (enemy != null && enemy.GetComponent<EnemyController>().HP > 0)
				alive.Add(enemy.GetComponent<EnemyController>());
		return alive;
	}

	[Fact]
	public void GrenadeMedkitShopAndReviveInAMission()
	{
		GameController game = Mission(2, 1, 20);
		PlayerController player = game.playercontroller;
		BuyItemHUDController shop = game.buyItemHUDController;
		Assert.Equal(new[] { "x2", "x1" }, new[] { player.GrenadeGO.Amount.text, player.MedkitGO.Amount.text });

		// A grenade kills every zombie on the map; a second touch within the second does nothing.
		RunUntil(() => Alive(game).Count >= 3, 120);
		var zombies = Alive(game);
		Hold(player.GrenadeGO.gameObject);
		// The second hold comes within the second: only one grenade is spent, 2 to 1.
		Hold(player.GrenadeGO.gameObject);
		Assert.Equal("x1", player.GrenadeGO.Amount.text);
		Run(0.5f);
		Assert.All(zombies, z => Assert.Equal(0, z.HP));

		// A medkit at full health is kept; once hurt, it heals.
		Hold(player.MedkitGO.gameObject);
		Assert.Equal("x1", player.MedkitGO.Amount.text);
		RunUntil(() => player.HP < 100, 120);
		Hold(player.MedkitGO.gameObject);
		Assert.Equal("x0", player.MedkitGO.Amount.text);
		Assert.Equal(100, player.HP);
		Run(0.3f);
		Assert.True(player.MedkitGO.MedkitIco.transform.localScale.x > 1, "the empty medkit pulses");

		// None left: the shop opens and pauses the game.
		Hold(player.MedkitGO.gameObject);
		Assert.True(shop.gameObject.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// The shop writes counts with a space, "x 1", unlike the HUD's "x1".
		Assert.Equal(new[] { "x 1", "x 0" }, new[] { shop.GrenadeAmount.text, shop.MedkitAmount.text });

		// Three grenades for 11 gold, after the price is shown; ten medkits cost more than is left; one medkit for 3.
		Press(shop.gameObject, "Buy3Grenade");
		Assert.Equal("11", Popups.BuyItemGoldPopupAmount.text);
		Press(Popups.BuyItemGoldPopup, "OK");
		// Gold runs 20 − 11 = 9, then 9 − 3 = 6 for the medkit, then 6 − 5 = 1 for the revive.
		Assert.Equal(9, Gold);
		Assert.Equal(new[] { "x 4", "x4" }, new[] { shop.GrenadeAmount.text, player.GrenadeGO.Amount.text });
		Press(shop.gameObject, "Buy10Medkit");
		Assert.False(Popups.BuyItemGoldPopup.activeSelf);
		Assert.Equal("Not enough Gold.", Popups.InfoPopupDesc.text);
		Press(Popups.InfoPupup, "OK");
		Press(shop.gameObject, "Buy1Medkit");
		Press(Popups.BuyItemGoldPopup, "OK");
		Assert.Equal(6, Gold);
		Assert.Equal(new[] { "x 1", "x1" }, new[] { shop.MedkitAmount.text, player.MedkitGO.Amount.text });
		Press(shop.gameObject, "Close");
		Assert.False(shop.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);

		// Killed: revived for 5 gold with full health and the zombies gone.
		RunUntil(() => game.Revive.activeSelf, 120);
		Assert.Equal(0, Time.timeScale);
		// Taken while paused at the revive prompt, so it holds the zombies alive at the death.
		zombies = Alive(game);
		Press(game.Revive, "OK");
		Assert.False(game.Revive.activeSelf);
		Assert.Equal(1, Gold);
		Assert.Equal(100, player.HP);
		Assert.All(zombies, z => Assert.Equal(0, z.HP));
		Assert.Equal(1, PlayerPrefs.GetInt("RevivePurchased"));

		// The player leaves the mission; the counts are kept for the menu.
		Press(game.guicontroller.GameInterface, "Pause");
		Press(game.guicontroller.PauseButton, "Exit");
		Assert.True(game.gameplayMissionStatus.gameObject.activeSelf);
		Restart();
		// Grenades 1 + 3 bought = 4; medkits 1 − 1 used + 1 bought = 1.
		Assert.Equal(new[] { 4, 1 }, new[] { Global.Grenade, Global.Medkit });
	}

	// The older grenade button kills every zombie on the map, and again once its 30 seconds have passed.
	[Fact]
	public void OlderGrenadeButtonWorksAgainAfterItsWait()
	{
		Loadout(4);
		UnityEngine.Random.seed = 3;
		GameController game = StartMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Easy, 0.1f);
		GranadeController button = new GameObject("Granade").AddComponent<GranadeController>();
		// Built by hand, the button needs the mission's wave manager to reach the zombies.
		button.wavemanager = game.wavemanager;
		RunUntil(() => Alive(game).Count >= 1, 30);
		var zombies = Alive(game);
		button.Clicked();
		Assert.All(zombies, z => Assert.Equal(0, z.HP));
		// 31 seconds of fighting take the button past its 30-second wait.
		Fight(31);
		RunUntil(() => Alive(game).Count >= 1, 30);
		zombies = Alive(game);
		button.Clicked();
		Assert.All(zombies, z => Assert.Equal(0, z.HP));
	}

	// With no grenade the button opens the shop too; killed, the player who declines the revive loses and keeps his gold.
	[Fact]
	public void NoGrenadeOpensTheShopAndADeclinedReviveLoses()
	{
		GameController game = Mission(0, 0, 5);
		Hold(game.playercontroller.GrenadeGO.gameObject);
		Assert.True(game.buyItemHUDController.gameObject.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Press(game.buyItemHUDController.gameObject, "Close");
		RunUntil(() => game.Revive.activeSelf, 120);
		Press(game.Revive, "Cancel");
		Assert.False(game.Revive.activeSelf);
		Assert.True(game.gameplayMissionStatus.RedFade.activeSelf);
		// Declining the revive spends none of the 5 gold.
		Assert.Equal(5, Gold);
	}
}
