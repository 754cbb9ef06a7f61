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
		// Set before the boot so that the menu starts at this level.
		DistributedPrefs.SetInt("PlayerLevel", level);
		BootPastTutorial(rewardTaken: false);
		pane = Scenes.MenuHub.weaponController;
	}

	// The menu's weapons button: the pane that was open hides, then the books slide in.
	static void OpenPane()
	{
		Press(Scenes.MenuHub.gameObject, "ShowWeaponPaneButton", 3);
	}

	void TapGun(int id)
	{
		Tap(pane.gunSwipe.GetComponentsInChildren<GunItem>().First(g => g.ID == id).gameObject);
	}

	/// <summary>
	/// One child of the stat's last child per bar shown.
	/// </summary>
	int Bars(GameObject stat) { return stat.transform.GetChild(stat.transform.childCount - 1).childCount; }

	[Fact]
	public void UnlockUpgradeEquipAmmoCoolDown()
	{
		Menu();
		OpenPane();
		Assert.Equal("MAKAROV PM", pane.gunDesc.Name.text);
		Assert.True(pane.Locked.activeSelf);
		Assert.Equal("1000", pane.UnlockCost.text);

		// Unlock for silver: the equip panel opens; equip it as the primary gun.
		Tap(pane.UnlockButton);
		// 4500 - 1000 leaves 3500.
		Confirm(Popups.BuyItemNormalPopup, "1000");
		Assert.Equal(3500, Silver);
		Assert.Equal("3500", Scenes.MenuHub.upperBarcontroller.NormalCoins.text);
		Press(pane.equipGunController.gameObject, "Primary");
		Assert.False(pane.equipGunController.gameObject.activeSelf);
		Assert.True(pane.Equipped.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("PrimaryWeapon"));

		// Two upgrades: the damage bars and stars follow the level.
		Assert.Equal(3, Bars(pane.statisticsController.Damage));
		// Upgrades cost 500 and then 1000, leaving 3500 - 1500 = 2000.
		Assert.Equal("500", pane.UpgradeCost.text);
		Tap(pane.UpgradeButton);
		Confirm(Popups.BuyItemNormalPopup, "500");
		Assert.Equal(4, Bars(pane.statisticsController.Damage));
		Assert.Equal("1000", pane.UpgradeCost.text);
		Tap(pane.UpgradeButton);
		Confirm(Popups.BuyItemNormalPopup, "1000");
		Assert.Equal(5, Bars(pane.statisticsController.Damage));
		Assert.Equal(2, pane.gunDesc.Stars.Count(s => s.activeSelf));
		Assert.Equal(2000, Silver);

		// The game closed with no mission played: the next start shows the gun bought and upgraded.
		Restart();
		Scenes.Boot(s => { });
		// The restart builds a new menu, so the pane is fetched again from it.
		pane = Scenes.MenuHub.weaponController;
		OpenPane();
		Assert.True(pane.Equipped.activeSelf);
		Assert.Equal(2, pane.gunDesc.Stars.Count(s => s.activeSelf));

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
		Assert.Equal("Are you sure\n you want to cool down?", Popups.BuyItemNormalPopupDesc.text);
		// The cost is read before OK closes the popup. Only its range is fixed, but the balance
		// must drop by exactly the amount shown.
		int cost = int.Parse(Popups.BuyItemNormalPopupAmount.text);
		Press(Popups.BuyItemNormalPopup, "OK");
		Assert.InRange(cost, 190, 200);
		Assert.Equal(1960 - cost, Silver);
		Assert.Equal(0, Bars(pane.statisticsController.Overheat));

		// Gun 2 is level-locked: it unlocks for gold only; the secondary slot then needs 25 gold more than is left.
		TapGun(2);
		Assert.Equal("M3 GREASE GUN", pane.gunDesc.Name.text);
		Assert.Equal("at Lv. 2", pane.Lv.text);
		Assert.False(pane.UnlockButton.activeSelf);
		Tap(pane.UnlockGoldButton);
		// The gold unlock takes all 10 gold, so the 25-gold secondary slot cannot be paid.
		Confirm(Popups.BuyItemGoldPopup, "10");
		Assert.Equal(0, Gold);
		Press(pane.equipGunController.gameObject, "UnlockSecondary");
		Assert.Equal("You don't have enough gold!", Popups.BuyItemGoldPopupDesc.text);
		Assert.Equal("25", Popups.BuyItemGoldPopupAmount.text);
		// A cancel charges nothing and leaves the slot locked.
		Press(Popups.BuyItemGoldPopup, "Cancel");
		Assert.Equal(0, Gold);
		Assert.False(GunData.SecondaryGunIsUnlocked());
		// Gun 2 replaces gun 1 as primary, so gun 1 shows Equip again.
		Press(pane.equipGunController.gameObject, "Primary");
		Assert.Equal(2, PlayerPrefs.GetInt("PrimaryWeapon"));
		TapGun(1);
		Assert.True(pane.EquipButton.activeSelf);

		// The bombs tab hides the guns' books; the weapons tab brings them back.
		Press(pane.Fade.gameObject, "BombsTab");
		Assert.False(pane.LeftBook.activeSelf);
		Press(pane.Fade.gameObject, "WeaponsTab");
		Assert.True(pane.LeftBook.activeSelf && pane.RightBook.activeSelf);

		// The next mission is fought with the gun equipped last.
		GameController game = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 1);
		Assert.Equal(2, game.playercontroller.PrimaryGun.ID);
		// The mission uses gun 2's own clip, not gun 1's.
		Assert.Equal("30/30", game.guicontroller.Ammo.text);
	}

	// A finger put back on the gun list while it springs back holds it: a second slow drag up carries it one gun on.
	[Fact]
	public void ATouchStopsTheListSpringingBack()
	{
		Menu();
		OpenPane();
		Transform second = pane.gunSwipe.GetComponentsInChildren<GunItem>().First(g => g.ID == 2).transform;
		Vector2 at = Camera.main.WorldToScreenPoint(second.position);
		// Two slow drags of 58 pixels each, 20 steps apple; the second starts while the list is
		// still springing back.
		Vector2 up = new Vector2(0, 58);
		Host.Drag(at, at + up, 20);
		Host.Drag(at + up, at + up + up, 20);
		Run(1.5f);
		// Compared to one decimal place.
		Assert.Equal(180f, second.localPosition.y, 1);
	}

	// The older two-a-page chooser: the gun picked shows in both hands, and again when the menu is next loaded.
	[Fact]
	public void TheChooserKeepsTheGunPicked()
	{
		BootPastTutorial();
		GunsMenuController chooser = Chooser();
		Tap(chooser.transform.Find("Second").gameObject);
		Assert.Same(chooser.weapons[1].OneGunTexture, chooser.TwoGunsPlaceHolder1.renderer.material.mainTexture);

		Restart();
		Scenes.Boot(s => { });
		chooser = Chooser();
		// One frame is run before the check, because the saved pick shows only after the new
		// chooser has run.
		Run(Host.FrameTime);
		Assert.Same(chooser.weapons[1].OneGunTexture, chooser.TwoGunsPlaceHolder1.renderer.material.mainTexture);
		Assert.Same(chooser.weapons[1].OneGunTexture, chooser.TwoGunsPlaceHolder2.renderer.material.mainTexture);
	}

	// The chooser as a menu would hold it, with two guns and the button that picks the page's second.
	static GunsMenuController Chooser()
	{
		Transform root = Scenes.Obj("GunsMenu", Scenes.MenuHub.transform).transform;
		GunsMenuController chooser = root.gameObject.AddComponent<GunsMenuController>();
		// Two weapons, so the page's second is index 1, "B".
		chooser.weapons = new[] { new Weapon { Name = "A", OneGunTexture = new Texture2D() }, new Weapon { Name = "B", OneGunTexture = new Texture2D() } };
		chooser.Page = Scenes.Text("Page", root);
		chooser.PlaceHolderName1 = Scenes.Text("Name1", root);
		chooser.PlaceHolderName2 = Scenes.Text("Name2", root);
		chooser.PlaceHolder1 = Scenes.Add<MeshRenderer>("Gun1", root).gameObject;
		chooser.PlaceHolder2 = Scenes.Add<MeshRenderer>("Gun2", root).gameObject;
		chooser.TwoGunsPlaceHolder1 = Scenes.Add<MeshRenderer>("Hand1", root).gameObject;
		chooser.TwoGunsPlaceHolder2 = Scenes.Add<MeshRenderer>("Hand2", root).gameObject;
		ButtonSwitchWeapon second = Scenes.Button<ButtonSwitchWeapon>("Second", root, new Vector3(0, 0, -100));
		second.controller = chooser;
		second.Index = 1;
		return chooser;
	}

	// Level 2 reached: the level-up popup's "Check it" opens the pane on the gun it unlocked, for silver now.
	[Fact]
	public void LevelUpCheckItFocusesTheUnlockedGun()
	{
		Menu(2);
		LevelUP levelUp = Scenes.MenuHub.popupController.levelUP;
		Press(levelUp.gameObject, "CheckIt");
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
		// 10 gold plus 15 is exactly the 25 the slot costs, leaving 0.
		Unibiller.CreditBalance("GoldCoins", 15);
		OpenPane();
		Tap(pane.UnlockButton);
		Press(Popups.BuyItemNormalPopup, "OK");
		Press(pane.equipGunController.gameObject, "UnlockSecondary");
		Assert.Equal("Do you want buy secondary slot?", Popups.BuyItemGoldPopupDesc.text);
		Confirm(Popups.BuyItemGoldPopup, "25");
		Assert.Equal(0, Gold);
		Press(pane.equipGunController.gameObject, "Secondary");
		Assert.Equal(1, PlayerPrefs.GetInt("SecondaryWeapon"));
		Assert.True(pane.Equipped.activeSelf);
		Tap(pane.UnequipButton);
		// Unequipping writes 0 to the slot.
		Assert.Equal(0, PlayerPrefs.GetInt("SecondaryWeapon"));
		Assert.True(pane.EquipButton.activeSelf);

		// Thirty silver is below both the upgrade and the 40-silver clip.
		Unibiller.DebitBalance("NormalCoins", Silver - 30);
		Tap(pane.UpgradeButton);
		Assert.Equal("You don't have enough silver!", Popups.BuyItemNormalPopupDesc.text);
		Press(Popups.BuyItemNormalPopup, "Cancel");
		Tap(pane.AmmoButton);
		Assert.True(Popups.BuyItemNormalPopup.activeSelf);
		Assert.Equal("40", Popups.BuyItemNormalPopupAmount.text);
		Press(Popups.BuyItemNormalPopup, "Cancel");
		// Both cancels leave the 30 silver, the upgrade level and the ammo as they were.
		Assert.Equal(30, Silver);
		Assert.Equal(0, GunData.GetGunUpgradeLv(1));
		Assert.Equal("16", pane.Ammo.text);
	}
}
