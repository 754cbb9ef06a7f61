using System.Linq;
using UnityEngine;
using Xunit;

// The mission map, the mission popup, the armory and the loading screen before a mission.
public class MissionMapTests : GameTest
{
	MissionArmory armory;

	// A later start past the tutorial, at the menu, with guns 1 and 2 bought earlier.
	void Menu()
	{
		DistributedPrefs.SetInt("Gun1IsBought", 1);
		DistributedPrefs.SetInt("Gun2IsBought", 1);
		BootPastTutorial(rewardTaken: false);
		Run(1);
		armory = Scenes.MenuHub.MissionArmory.GetComponent<MissionArmory>();
	}

	static MissionPopup Popup { get { return Scenes.MenuHub.MissionPopup.GetComponent<MissionPopup>(); } }
	Transform Armory(string path) { return armory.transform.Find(path); }

	static void Tap(Component c) { Tap(c.gameObject); }

	void DoubleTap(string path)
	{
		// The first tap lets no time pass, so the second counts as a double tap.
		Host.Tap(Armory(path).gameObject);
		Tap(Armory(path));
	}

	void ChooseGun(int gun) { Tap(armory.gunselect.Guns[gun - 1]); }

	LoadingGame PlayMission()
	{
		Host.Tap(armory.PlayButton);
		// One frame creates the loading screen and brings out any exception the tap threw.
		Host.Frame();
		NoExceptions();
		return Object.FindObjectOfType<LoadingGame>();
	}

	[Fact]
	public void PickMissionSetLoadoutAndLoadIt()
	{
		// 40 + 10 held = 50 gold: − 25 for the slot = 25, − 10 for two boosts = 15, − 4 for a
		// grenade = 11.
		Unibiller.CreditBalance("GoldCoins", 40);
		Menu();
		Assert.Equal("Mission no.1", Pin(1).MissionNo.text);
		Assert.True(Pin(1).PinYellow.activeSelf);
		Tap(Pin(1));
		// Five seconds let the popup finish typing its texts.
		Run(5);
		Assert.Equal("Mission: Frozen Tunnel", Popup.Name.text);
		Assert.Equal("Zombies are coming out of the dark.\nHold your position, soldier!", Popup.Desc.text);
		Assert.Equal("Objective: 10 Kills.", Popup.ConditionToWin.text);
		Assert.Equal(new[] { "x500", "x1" }, new[] { Popup.NormalCoins.text, Popup.GoldCoins.text });
		Assert.Equal(new[] { true, false, false }, new[] { Popup.EasySkull.activeSelf, Popup.MediumSkull.activeSelf, Popup.HardSkull.activeSelf });

		Tap(Popup.Popup.transform.Find("Play"));
		Assert.Equal("Grenade x5", armory.Grenade.text);
		Tap(Armory("LeftBook/Primary"));
		ChooseGun(1);
		Assert.Equal("MAKAROV PM", armory.PrimaryGunName.text);
		// The secondary slot costs 25 gold, then takes a gun.
		Tap(Armory("LeftBook/Secondary"));
		Assert.Equal("Do you want buy secondary slot?", Popups.BuyItemGoldPopupDesc.text);
		Press(Popups.BuyItemGoldPopup, "OK");
		Assert.Equal("25", Scenes.MenuHub.upperBarcontroller.GoldCoins.text);
		Tap(Armory("LeftBook/Secondary"));
		ChooseGun(2);
		Assert.Equal(GunData.GetGunName(2), armory.SecondaryGunName.text);
		// A double tap on a boost not owned buys two for 10 gold; on an owned one it equips it.
		DoubleTap("RightBook/Boost5");
		Assert.Equal("DOUBLE CASH", armory.BoostDesc.text);
		Press(Popups.BuyItemGoldPopup, "OK");
		// Bought on the first double tap; the second one below equips it.
		Assert.Equal("x2", Armory("RightBook/Boost5/Count").GetComponent<TextMesh>().text);
		Assert.Equal("15", Scenes.MenuHub.upperBarcontroller.GoldCoins.text);
		DoubleTap("RightBook/Boost5");
		Assert.Equal("DOUBLE_CASH", armory.BoostSlots[0].BoostTexture.sprite.name);
		Tap(Armory("LeftBook/BuyGrenade"));
		Press(Popups.BuyItemGoldPopup, "OK");
		Assert.Equal("Grenade x6", armory.Grenade.text);
		Assert.Equal(11, Gold);
		Assert.Equal("11", Scenes.MenuHub.upperBarcontroller.GoldCoins.text);

		// The loading screen shows the zombie to come, loads the mission and closes on a tap.
		LoadingGame loading = PlayMission();
		Assert.Equal("NEW ZOMBIE", loading.Title.text);
		Assert.True(loading.Zombies[0].activeSelf);
		Assert.StartsWith("They didn't know", loading.ZombieDesc.text);
		Run(3);
		Assert.Contains(Application.loadedLevelName, MissionData.MissionScenes);
		// The mission waits paused until the loading screen is tapped away.
		Assert.True(GameController.isPause);
		Assert.Equal(new[] { 1, 2, (int)BoostEnum.DOUBLE_CASH, (int)BoostEnum.LOCK },
			new[] { GunData.GetPrimaryWeapon(), GunData.GetSecondaryWeapon(), (int)BoostData.GetBoostEquiped(0), (int)BoostData.GetBoostEquiped(1) });
		Assert.Equal(new object[] { 1, GameModeEnum.KillMode, GameDifficultyEnum.Easy },
			new object[] { MissionData.MissionToRun, MissionData.GameModeToRun, MissionData.GameDifficultyToRun });
		Tap(loading.Button.transform);
		// Tapped away, the loading screen is destroyed, which Unity's == reports as null.
		Assert.True(loading == null);
		Assert.False(GameController.isPause);
	}

	// Pins past mission 90 keep their places (S-22); the armory shows the last loadout (S-2),
	// and a slot locked then is empty once bought (5 gold for slot 1).
	[Fact]
	public void ALaterStartKeepsPinPlacesAndLoadout()
	{
		// Missions 1 to 90 done, so the pins shown start past 90.
		for (int i = 1; i <= 90; i++)
			DistributedPrefs.SetInt("Mission" + i + "Done", 1);
		// Two owned, so a double tap equips rather than buys.
		PlayerPrefs.SetInt("BoostDOUBLE_CASHAmount", 2);
		PlayerPrefs.SetInt("PrimaryWeapon", 1);
		Menu();
		Assert.Equal("Mission no.92", Pin(92).MissionNo.text);
		Vector3[] places = new[] { 91, 92, 93 }.Select(n => Pin(n).transform.position).ToArray();
		OpenArmory(91);
		DoubleTap("RightBook/Boost5");
		PlayMission();

		Menu();
		// Same pins, same places after a restart.
		Assert.Equal(places, new[] { 91, 92, 93 }.Select(n => Pin(n).transform.position));
		OpenArmory(91);
		Assert.Equal(new[] { "DOUBLE_CASH", "LOCK" }, armory.BoostSlots.Take(2).Select(b => b.BoostTexture.sprite.name));
		Tap(Armory("RightBook/Slot1"));
		Assert.Equal("Unlock extra boost slot?", Popups.BuyItemGoldPopupDesc.text);
		Press(Popups.BuyItemGoldPopup, "OK");
		// 10 − 5 = 5 gold after slot 1.
		Assert.Equal(5, Gold);
		Assert.Equal("NOPE", armory.BoostSlots[1].BoostTexture.sprite.name);
	}

	// Level 1 without a gun: armor and boosts above the level are locked, the secondary slot wants
	// 25 gold, and Play wants a gun first (only a bought one can be chosen).
	[Fact]
	public void ArmoryGatesAtLevel1()
	{
		Menu();
		OpenArmory(1);
		Assert.Equal("Unlock at level 5.", armory.ArmorDesc.text);
		Tap(Armory("LeftBook/ArmorUpgrade"));
		// Below level 5 the upgrade opens no purchase.
		Assert.False(Popups.BuyItemGoldPopup.activeSelf);
		Tap(Armory("RightBook/Boost0"));
		Tap(Armory("RightBook/Equip"));
		Assert.Equal("This extra item is \n unlocked at Level 8.\nYour Level is now 1.", Popups.InfoPopupDesc.text);
		Press(Popups.InfoPupup, "OK");
		Assert.Equal("NOPE", armory.BoostSlots[0].BoostTexture.sprite.name);
		Tap(Armory("LeftBook/Secondary"));
		Assert.Equal("You don't have enough gold!", Popups.BuyItemGoldPopupDesc.text);
		Assert.Equal("25", Popups.BuyItemGoldPopupAmount.text);
		Press(Popups.BuyItemGoldPopup, "Cancel");
		Assert.Equal(10, Gold);

		Tap(armory.PlayButton.transform);
		Assert.Equal("YOU NEED GUN!", Popups.InfoPopupDesc.text);
		// Gun 3 is not bought, so choosing it leaves the name empty.
		ChooseGun(3);
		Assert.Equal("", armory.PrimaryGunName.text);
		ChooseGun(1);
		Assert.Equal("MAKAROV PM", armory.PrimaryGunName.text);
		Assert.Equal("Menu3.0", Application.loadedLevelName);
	}

	// Level 8: a repair costs (max - armor)·20 + armor level·50 silver and Play waits while the armor
	// fills; an upgrade costs the armor level in gold; an infinite boost bought once stays owned.
	[Fact]
	public void ArmorAndInfiniteBoostAtLevel8()
	{
		DistributedPrefs.SetInt("PlayerLevel", 8);
		DistributedPrefs.SetInt("LvlShowPopup", 8);
		PlayerPrefs.SetInt("PrimaryWeapon", 1);
		Unibiller.CreditBalance("GoldCoins", 1000);
		Menu();
		OpenArmory(1);
		Assert.Equal("HP 0/60", armory.ArmorDesc.text);
		Tap(Armory("LeftBook/ArmorRepair"));
		// (60 − 0) · 20 + 1 · 50 = 1250 silver at armor level 1.
		Assert.Equal("1250", Popups.BuyItemNormalPopupAmount.text);
		Press(Popups.BuyItemNormalPopup, "OK");
		// 4500 silver held at the start.
		Assert.Equal(4500 - 1250, Silver);
		Tap(armory.PlayButton.transform);
		// Play waits while the armor fills, so the menu stays loaded.
		Assert.Equal("Menu3.0", Application.loadedLevelName);
		Assert.Equal("HP 60/60", armory.ArmorDesc.text);
		Tap(Armory("LeftBook/ArmorUpgrade"));
		Assert.Equal("1", Popups.BuyItemGoldPopupAmount.text);
		Press(Popups.BuyItemGoldPopup, "OK");
		// The upgrade raises the maximum by 10 and fills it: 60/60 to 70/70.
		Assert.Equal("HP 70/70", armory.ArmorDesc.text);
		DoubleTap("RightBook/Boost0");
		Press(Popups.BuyItemGoldPopup, "OK");
		// 1000 + 10 held = 1010 gold: − 1 for the upgrade, − 1000 for the infinite boost = 9.
		Assert.Equal(9, Gold);

		Menu();
		OpenArmory(1);
		DoubleTap("RightBook/Boost0");
		PlayMission();
		Assert.Equal(BoostEnum.INFINITE_BULLETS, BoostData.GetBoostEquiped(0));
		// Equipped again without paying: still 9.
		Assert.Equal(9, Gold);
	}

	// The popup closed while it types and another pin tapped at once: the popup stays open and types that mission alone.
	[Fact]
	public void PopupReopenedAtOnceTypesTheNewMission()
	{
		Menu();
		Tap(Pin(1).gameObject, 2);
		// X is pressed 0.6 s in, while the popup still types mission 1.
		Press(Popup.Popup, "X", 0.6f);
		Tap(Pin(2).gameObject, 5);
		Assert.True(Popup.gameObject.activeSelf);
		Assert.Equal("The dead are gathering near the tracks.\nClear the area.", Popup.Desc.text);
	}

	// After five won missions a boss pin joins the three: hard, boss rewards, a boss on the loading screen.
	[Fact]
	public void BossPinLoadsABossFight()
	{
		// MissionToBoss at 0 puts the boss pin on the map.
		PlayerPrefs.SetInt("MissionToBoss", 0);
		PlayerPrefs.SetInt("PrimaryWeapon", 1);
		Menu();
		MissionOnMapv2 boss = Object.FindObjectOfType<MissionController>().BossOnMap;
		Assert.Equal("Boss no.1", boss.MissionNo.text);
		Assert.True(boss.PinRed.activeSelf);
		Tap(boss);
		Run(1);
		Assert.Equal("Mission: The Butcher", Popup.Name.text);
		Assert.Equal("Objective: Kill Boss.", Popup.ConditionToWin.text);
		Assert.Equal(new[] { "x3000", "x15" }, new[] { Popup.NormalCoins.text, Popup.GoldCoins.text });
		Assert.True(Popup.HardSkull.activeSelf);
		Tap(Popup.Popup.transform.Find("Play"));
		LoadingGame loading = PlayMission();
		Assert.Equal("BOSS FIGHT", loading.Title.text);
		Assert.True(loading.Bosses[1].activeSelf);
		Assert.Equal("BOSS IS VULNERABLE WHEN IT TURNS RED", loading.ZombieDesc2.text);
		Run(3);
		// The boss fight loads one of the first ten mission scenes.
		Assert.Contains(Application.loadedLevelName, MissionData.MissionScenes.Take(10));
	}

	// A mission won while the boss waits: the next start places the new pin and the boss each on a place of its own.
	[Fact]
	public void NewPinBesideAWaitingBoss()
	{
		PlayerPrefs.SetInt("MissionToBoss", 0);
		Menu();
		// Saved between starts, as a win while the boss waits.
		DistributedPrefs.SetInt("Mission2Done", 1);
		Menu();
		MissionOnMapv2 boss = Object.FindObjectOfType<MissionController>().BossOnMap;
		// Four pins at four different places.
		Assert.Equal(4, new[] { Pin(1), Pin(3), Pin(4), boss }.Select(p => p.transform.position).Distinct().Count());
	}
}
