using System.Linq;
using UnityEngine;
using Xunit;

// The weapons pane: unlock, gold unlock, upgrade, equip, unequip, ammo, cool down.
public class WeaponsTests : GameTest
{
	WeaponController pane;

	// A later start past the tutorial, at the menu with the first run's 4500 silver and 10 gold.
	void Menu(int level = 1)
	{
		Scenes.Boot(s => { });
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.SetInt("PlayerLevel", level);
		DistributedPrefs.Save();
		Restart();
		Scenes.Boot(s => { });
		pane = Scenes.MenuHub.weaponController;
	}

	// The menu's weapons button: the pane that was open hides, then the books slide in.
	void OpenPane()
	{
		Tap(Scenes.MenuHub.transform.Find("ShowWeaponPaneButton").gameObject);
		Run(2);
	}

	void Tap(GameObject go)
	{
		Vector3 point = Camera.main.WorldToScreenPoint(go.GetComponent<Collider>().bounds.center);
		Assert.True(go.activeInHierarchy && point.x > 0 && point.x < Screen.width, go.name + " is not shown");
		Host.Tap(go);
		Run(1);
	}

	void TapGun(int id)
	{
		Tap(pane.gunSwipe.GetComponentsInChildren<GunItem>().First(g => g.ID == id).gameObject);
	}

	void Confirm(GameObject popup, string amount)
	{
		Assert.True(popup.activeSelf);
		Assert.Equal(amount, popup.GetComponentsInChildren<TextMesh>().First(t => t.name == "Amount").text);
		Tap(popup.transform.Find("OK").gameObject);
	}

	int Bars(GameObject stat) { return stat.transform.GetChild(stat.transform.childCount - 1).childCount; }

	[Fact]
	public void UnlockUpgradeEquipAmmoCoolDown()
	{
		Menu();
		PopupController popups = Scenes.MenuHub.popupController;
		OpenPane();
		Assert.Equal("MAKAROV PM", pane.gunDesc.Name.text);
		Assert.True(pane.Locked.activeSelf);
		Assert.Equal("1000", pane.UnlockCost.text);

		// Unlock for silver: the equip panel opens; equip it as the primary gun.
		Tap(pane.UnlockButton);
		Confirm(popups.BuyItemNormalPopup, "1000");
		Assert.Equal(3500, Silver);
		Assert.Equal("3500", Scenes.MenuHub.upperBarcontroller.NormalCoins.text);
		Tap(pane.equipGunController.transform.Find("Primary").gameObject);
		Assert.False(pane.equipGunController.gameObject.activeSelf);
		Assert.True(pane.Equipped.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("PrimaryWeapon"));

		// Two upgrades: the damage bars and stars follow the level.
		Assert.Equal(3, Bars(pane.statisticsController.Damage));
		Assert.Equal("500", pane.UpgradeCost.text);
		Tap(pane.UpgradeButton);
		Confirm(popups.BuyItemNormalPopup, "500");
		Assert.Equal(4, Bars(pane.statisticsController.Damage));
		Assert.Equal("1000", pane.UpgradeCost.text);
		Tap(pane.UpgradeButton);
		Confirm(popups.BuyItemNormalPopup, "1000");
		Assert.Equal(5, Bars(pane.statisticsController.Damage));
		Assert.Equal(2, pane.gunDesc.Stars.Count(s => s.activeSelf));
		Assert.Equal(2000, Silver);

		// A clip: one more magazine (8) for 40 silver.
		Assert.Equal("16", pane.Ammo.text);
		Tap(pane.AmmoButton);
		Assert.Equal("24", pane.Ammo.text);
		Assert.Equal(1960, Silver);

		// A mission left the gun overheated: cooling it costs silver and empties the overheat bar.
		GunData.SetGunOVERHEATED(1, 400);
		TapGun(1);
		Assert.Equal(30, Bars(pane.statisticsController.Overheat));
		Tap(pane.coolDownWeaponButton.gameObject);
		Assert.Equal("Are you sure\n you want to cool down?", popups.BuyItemNormalPopupDesc.text);
		int cost = int.Parse(popups.BuyItemNormalPopupAmount.text);
		Tap(popups.BuyItemNormalPopup.transform.Find("OK").gameObject);
		Assert.InRange(cost, 190, 200);
		Assert.Equal(1960 - cost, Silver);
		Assert.Equal(0, Bars(pane.statisticsController.Overheat));

		// Gun 2 is level-locked: it unlocks for gold only; the secondary slot then needs 25 gold more than is left.
		TapGun(2);
		Assert.Equal("M3 GREASE GUN", pane.gunDesc.Name.text);
		Assert.Equal("at Lv. 2", pane.Lv.text);
		Assert.False(pane.UnlockButton.activeSelf);
		Tap(pane.UnlockGoldButton);
		Confirm(popups.BuyItemGoldPopup, "10");
		Assert.Equal(0, Gold);
		Tap(pane.equipGunController.transform.Find("UnlockSecondary").gameObject);
		Assert.Equal("You don't have enough gold!", popups.BuyItemGoldPopupDesc.text);
		Assert.Equal("25", popups.BuyItemGoldPopupAmount.text);
		Tap(popups.BuyItemGoldPopup.transform.Find("Cancel").gameObject);
		Assert.Equal(0, Gold);
		Assert.False(GunData.SecondaryGunIsUnlocked());
		Tap(pane.equipGunController.transform.Find("Primary").gameObject);
		Assert.Equal(2, PlayerPrefs.GetInt("PrimaryWeapon"));
		TapGun(1);
		Assert.True(pane.EquipButton.activeSelf);

		// The bombs tab hides the guns' books; the weapons tab brings them back.
		Tap(pane.Fade.transform.Find("BombsTab").gameObject);
		Assert.False(pane.LeftBook.activeSelf);
		Tap(pane.Fade.transform.Find("WeaponsTab").gameObject);
		Assert.True(pane.LeftBook.activeSelf && pane.RightBook.activeSelf);

		// The next mission is fought with the gun equipped last.
		Scenes.StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy);
		Run(1);
		Assert.Equal(2, Scenes.Mission.playercontroller.PrimaryGun.ID);
		Assert.Equal("30/30", Scenes.Mission.guicontroller.Ammo.text);
	}

	// Level 2 reached: the level-up popup's "Check it" opens the pane on the gun it unlocked, for silver now.
	[Fact]
	public void LevelUpCheckItFocusesTheUnlockedGun()
	{
		Menu(2);
		LevelUP levelUp = Scenes.MenuHub.popupController.levelUP;
		Tap(levelUp.transform.Find("CheckIt").gameObject);
		Assert.False(levelUp.gameObject.activeSelf);
		Assert.True(pane.Fade.activeSelf);
		Assert.Equal("M3 GREASE GUN", pane.gunDesc.Name.text);
		Assert.True(pane.UnlockButton.activeSelf);
		Assert.Equal("2500", pane.UnlockCost.text);
	}

	// The secondary slot bought for 25 gold takes a gun and gives it back; without silver nothing is charged.
	[Fact]
	public void SecondarySlotAndShortOfSilver()
	{
		Menu();
		PopupController popups = Scenes.MenuHub.popupController;
		Unibiller.CreditBalance("GoldCoins", 15);
		OpenPane();
		Tap(pane.UnlockButton);
		Tap(popups.BuyItemNormalPopup.transform.Find("OK").gameObject);
		Tap(pane.equipGunController.transform.Find("UnlockSecondary").gameObject);
		Assert.Equal("Do you want buy secondary slot?", popups.BuyItemGoldPopupDesc.text);
		Confirm(popups.BuyItemGoldPopup, "25");
		Assert.Equal(0, Gold);
		Tap(pane.equipGunController.transform.Find("Secondary").gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("SecondaryWeapon"));
		Assert.True(pane.Equipped.activeSelf);
		Tap(pane.UnequipButton);
		Assert.Equal(0, PlayerPrefs.GetInt("SecondaryWeapon"));
		Assert.True(pane.EquipButton.activeSelf);

		Unibiller.DebitBalance("NormalCoins", Silver - 30);
		Tap(pane.UpgradeButton);
		Assert.Equal("You don't have enough silver!", popups.BuyItemNormalPopupDesc.text);
		Tap(popups.BuyItemNormalPopup.transform.Find("Cancel").gameObject);
		Tap(pane.AmmoButton);
		Assert.True(popups.BuyItemNormalPopup.activeSelf);
		Assert.Equal("40", popups.BuyItemNormalPopupAmount.text);
		Tap(popups.BuyItemNormalPopup.transform.Find("Cancel").gameObject);
		Assert.Equal(30, Silver);
		Assert.Equal(0, GunData.GetGunUpgradeLv(1));
		Assert.Equal("16", pane.Ammo.text);
	}
}
