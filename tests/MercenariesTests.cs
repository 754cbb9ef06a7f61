using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Mercenaries: unlock, upgrade, hire and free in the menu; the hired one's fight and skill in a mission.
public class MercenariesTests : GameTest
{
	MercenaryController pane;

	// A later start past the tutorial at `level` (its level-up popup seen), with `silver` more; the pane opened.
	void Menu(int level, int silver = 0)
	{
		// LvlShowPopup set to the level, so no level-up popup covers the pane.
		DistributedPrefs.SetInt("PlayerLevel", level);
		DistributedPrefs.SetInt("LvlShowPopup", level);
		Unibiller.CreditBalance("NormalCoins", silver);
		BootPastTutorial(rewardTaken: false);
		pane = Scenes.MenuHub.MercenaryController.GetComponent<MercenaryController>();
		Press(Scenes.MenuHub.gameObject, "MercenaryButton", 3);
	}

	[Fact]
	public void UnlockUpgradeHireThenFightInAMission()
	{
		Menu(5, 5500);
		Assert.Equal("SARGE", pane.mercenaryDesc.Name.text);
		Assert.Equal("at Lv. 5", pane.UnlockLv.text);
		Assert.False(pane.MercenaryLocked.activeSelf);
		Assert.True(pane.Models[0].activeInHierarchy);

		Tap(pane.ButtonUnlock);
		Assert.Equal("Are you sure you want to \n unlock?", Popups.BuyItemNormalPopupDesc.text);
		// Silver runs 4500 held + 5500 = 10000, − 5000 for the unlock = 5000, − 2500 for the
		// upgrade = 2500.
		Confirm(Popups.BuyItemNormalPopup, "5000");
		Assert.Equal(5000, Silver);
		Assert.Equal("5000", Scenes.MenuHub.upperBarcontroller.NormalCoins.text);
		Assert.False(pane.Mercenary1.Lock.activeSelf);
		Assert.False(pane.ButtonUnlock.activeSelf);

		// An upgrade: the survive bar grows from 8 to 9 of 20.
		Assert.Equal(0.24f, pane.mercenaryDesc.Survive.transform.localScale.x, 3);
		Tap(pane.ButtonUpgrade);
		Confirm(Popups.BuyItemNormalPopup, "2500");
		Assert.Equal(2500, Silver);
		Assert.Equal(0.27f, pane.mercenaryDesc.Survive.transform.localScale.x, 3);
		// The next upgrade shows 5000, twice the 2500 just paid.
		Assert.Equal("5000", pane.UpgradePrice.text);

		Tap(pane.ButtonHire);
		Assert.Equal(1, PlayerPrefs.GetInt("MercenaryHired"));
		Assert.True(pane.ButtonFree.activeSelf);
		Tap(pane.ButtonFree);
		Assert.Equal(0, PlayerPrefs.GetInt("MercenaryHired"));
		Tap(pane.ButtonHire);

		// In a mission where the player never shoots, SARGE kills zombies; one hurts him, and a medkit heals him.
		UnityEngine.Random.seed = 7;
		PlayerPrefs.SetInt("CratesCounter", 1); // no crate this mission: its draw would shift the seeded run
		Loadout(1);
		GameController game = StartMission(60, GameModeEnum.SurviveMode, GameDifficultyEnum.Hard, 1);
		MercenaryAIController sarge = game.MercenaryHired;
		Assert.Equal(90, sarge.MAXHP);
		RunUntil(() => sarge.HP < sarge.MAXHP, 60);
		Assert.True(game.EnemyKilled > 0);
		// No shot fired, so every kill is SARGE's.
		Assert.Equal(0, game.Shots);
		Tap(game.HealMercenaryButton);
		Assert.Equal(sarge.MAXHP, sarge.HP);
		Assert.Equal(4, Global.Medkit);
		Assert.False(game.HealMercenaryButton.activeSelf);
	}

	// Below level 5 the pane is locked; at 5, a mercenary of a higher level unlocks for gold only.
	[Fact]
	public void LockedBelowLevel5GoldUnlockWhileLevelLocked()
	{
		Menu(4);
		Assert.True(pane.MercenaryLocked.activeSelf);
		Assert.False(pane.mercenaryDesc.gameObject.activeSelf);
		Assert.False(pane.ButtonUnlock.activeSelf || pane.ButtonGoldUnlock.activeSelf);

		Menu(5);
		Tap(pane.Mercenary2.gameObject);
		Assert.Equal("DOC", pane.mercenaryDesc.Name.text);
		Assert.Equal("at Lv. 7", pane.UnlockLv.text);
		Assert.False(pane.ButtonUnlock.activeSelf);
		Tap(pane.ButtonGoldUnlock);
		Assert.Equal("You don't have enough gold!", Popups.BuyItemGoldPopupDesc.text);
		Press(Popups.BuyItemGoldPopup, "Cancel");
		// Cancel leaves the 10 gold held; 15 more make the 25 price exactly, leaving 0.
		Assert.Equal(10, Gold);
		Unibiller.CreditBalance("GoldCoins", 15);
		Tap(pane.ButtonGoldUnlock);
		Confirm(Popups.BuyItemGoldPopup, "25");
		Assert.Equal(0, Gold);
		Assert.True(MercenaryData.MercenaryIsBought(2));
		Assert.True(pane.ButtonHire.activeSelf);
	}

	// Each mercenary's skill at upgrade 0 (power 20, 20, 20, 40): DOC heals the player, SHAMAN takes a fifth off a zombie's
	// blow (S-9: it left a fifth), HUNTER adds a fifth to the gun's damage, VETERAN two fifths to the silver of a kill.
	[Fact]
	public void SkillsDoWhatTheyName()
	{
		Loadout(1);
		for (int id = 2; id <= 5; id++)
		{
			// The seed is set again for each mercenary, so each mission draws the same start.
			UnityEngine.Random.seed = 7;
			DistributedPrefs.SetInt("Mercenary" + id + "IsBought", 1);
			PlayerPrefs.SetInt("MercenaryHired", id);
			GameController game = StartMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Easy, 1);
			PlayerController player = game.playercontroller;
			Assert.Equal(id, game.MercenaryHired.ID);
			float hp = player.HP;
			int silver = Silver;
			EnemyController[] enemies = null;
			switch (id)
			{
				case 2:
					RunUntil(() => player.HP < 100, 60);
					hp = player.HP;
					Host.Frame();
					// DOC's 20 power heals 20 HP a minute: a frame of 1/30 s adds 20 / 60 / 30 ≈
					// 0.011 HP.
					Assert.Equal(hp + Host.FrameTime * 20 / 60, player.HP, 3);
					break;
				case 3:
					RunUntil(() => (enemies = Attackers(game)).Length > 0 && player.HP < hp, 60);
					// SHAMAN's 20 leaves 80% of a blow, so a DMG of 10 takes 8 HP; any attacker
					// may be the one whose blow matches.
					Assert.Contains(enemies, e => Math.Abs(hp - player.HP - e.DMG * 0.8f) < 0.01f);
					break;
				case 4:
					// HUNTER's 20 makes the gun's base damage × 1.2.
					Assert.Equal(GunData.GetGunDMG(1, 0) * 1.2f, player.PrimaryGun.DMG, 3);
					break;
				case 5:
					RunUntil(() => game.EnemyKilled > 0, 60);
					// Right after the first kill exactly one enemy is dying; Single fails on none
					// or two.
					EnemyController dead = game.wavemanager.EnemysOnMap.Where(e => e != null).Select(e => e.GetComponent<EnemyController>()).Single(e => e.AI == EnemyAI.Dying);
					int cash = EnemysData.GetEnemySilverForKill(dead.enemysNormalType, dead.EnemyColor);
					// Integer division: a kill worth 13 silver pays 13 + 520 / 100 = 18.
					Assert.Equal(cash + cash * 40 / 100, Silver - silver);
					break;
			}
		}
	}

	static EnemyController[] Attackers(GameController game)
	{
		return game.wavemanager.EnemysOnMap.Where(e => e != null).Select(e => e.GetComponent<EnemyController>()).Where(e => e.AI == EnemyAI.Atack).ToArray();
	}
}
