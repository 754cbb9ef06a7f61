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
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.SetInt("Gun1IsBought", 1);
		DistributedPrefs.SetInt("Gun2IsBought", 1);
		DistributedPrefs.Save();
		Restart();
		Scenes.Boot(s => { });
		Run(1);
		armory = Scenes.MenuHub.MissionArmory.GetComponent<MissionArmory>();
	}

	static MissionOnMapv2 Pin(int nr) { return Object.FindObjectOfType<MissionController>().missionOnMapv2.First(p => p.NrTxt == nr); }
	static MissionPopup Popup { get { return Scenes.MenuHub.MissionPopup.GetComponent<MissionPopup>(); } }
	static PopupController Popups { get { return Scenes.MenuHub.popupController; } }

	// A tap, then the touch lock it set has run out.
	static void Tap(Component c)
	{
		Host.Tap(c.gameObject);
		Run(1);
	}

	Component Armory(string path) { return armory.transform.Find(path); }

	// Opens mission `nr`'s popup from its pin and the armory from the popup's Play.
	void OpenArmory(int nr)
	{
		Tap(Pin(nr));
		Run(1);
		Tap(Popup.Popup.transform.Find("Play"));
	}

	// Taps a gun stamp in the opened chooser.
	void ChooseGun(int gun)
	{
		Tap(armory.gunselect.Guns[gun - 1]);
	}

	[Fact]
	public void PickMissionSetLoadoutAndLoadIt()
	{
		Unibiller.CreditBalance("GoldCoins", 40);
		Menu();
		Assert.Equal("Mission no.1", Pin(1).MissionNo.text);
		Assert.True(Pin(1).PinYellow.activeSelf);

		Tap(Pin(1));
		Run(5);
		Assert.Equal("Mission: Frozen Tunnel", Popup.Name.text);
		Assert.Equal("Zombies are coming out of the dark.\nHold your position, soldier!", Popup.Desc.text);
		Assert.Equal("Objective: 10 Kills.", Popup.ConditionToWin.text);
		Assert.Equal(new[] { "x500", "x1" }, new[] { Popup.NormalCoins.text, Popup.GoldCoins.text });
		Assert.Equal(new[] { true, false, false }, new[] { Popup.EasySkull.activeSelf, Popup.MediumSkull.activeSelf, Popup.HardSkull.activeSelf });

		Tap(Popup.Popup.transform.Find("Play"));
		Assert.True(armory.PlayButton.activeSelf);
		Assert.Equal("Grenade x5", armory.Grenade.text);
		Tap(Armory("LeftBook/Primary"));
		ChooseGun(1);
		Assert.Equal("MAKAROV PM", armory.PrimaryGunName.text);

		// The secondary slot costs 25 gold, then takes a gun.
		Tap(Armory("LeftBook/Secondary"));
		Assert.Equal("Do you want buy secondary slot?", Popups.BuyItemGoldPopupDesc.text);
		Tap(Popups.BuyItemGoldPopup.transform.Find("OK"));
		Assert.Equal(25, Gold);
		Tap(Armory("LeftBook/Secondary"));
		ChooseGun(2);
		Assert.Equal(GunData.GetGunName(2), armory.SecondaryGunName.text);

		// A double tap on a boost not owned buys it (2 for 10 gold); a double tap on an owned one equips it.
		Host.Tap(Armory("RightBook/Boost5").gameObject);
		Tap(Armory("RightBook/Boost5"));
		Assert.Equal("DOUBLE CASH", armory.BoostDesc.text);
		Tap(Popups.BuyItemGoldPopup.transform.Find("OK"));
		Assert.Equal(15, Gold);
		Assert.Equal("x2", Armory("RightBook/Boost5/Count").GetComponent<TextMesh>().text);
		Host.Tap(Armory("RightBook/Boost5").gameObject);
		Tap(Armory("RightBook/Boost5"));
		Assert.Equal("DOUBLE_CASH", armory.BoostSlots[0].BoostTexture.sprite.name);

		Tap(Armory("LeftBook/BuyGrenade"));
		Tap(Popups.BuyItemGoldPopup.transform.Find("OK"));
		Assert.Equal(11, Gold);
		Assert.Equal("Grenade x6", armory.Grenade.text);
		Assert.Equal("11", Scenes.MenuHub.upperBarcontroller.GoldCoins.text);

		// Play: the loading screen shows the zombie to come, loads the mission and closes on a tap.
		Host.Tap(armory.PlayButton);
		Host.Frame();
		LoadingGame loading = Object.FindObjectOfType<LoadingGame>();
		Assert.Equal("NEW ZOMBIE", loading.Title.text);
		Assert.True(loading.Zombies[0].activeSelf);
		Assert.StartsWith("They didn't know", loading.ZombieDesc.text);
		Run(3);
		Assert.Contains(Application.loadedLevelName, MissionData.MissionScenes);
		Assert.True(loading.Button.activeSelf);
		Assert.True(GameController.isPause);
		Assert.Equal(new[] { 1, 2, (int)BoostEnum.DOUBLE_CASH, (int)BoostEnum.LOCK },
			new[] { GunData.GetPrimaryWeapon(), GunData.GetSecondaryWeapon(), (int)BoostData.GetBoostEquiped(0), (int)BoostData.GetBoostEquiped(1) });
		Assert.Equal(new object[] { 1, GameModeEnum.KillMode, GameDifficultyEnum.Easy },
			new object[] { MissionData.MissionToRun, MissionData.GameModeToRun, MissionData.GameDifficultyToRun });
		Tap(loading.Button.GetComponent<Collider>());
		Assert.True(loading == null);
		Assert.False(GameController.isPause);
	}

	// Pins past mission 90 keep their places (S-22); the armory shows the last loadout (S-2),
	// and a slot locked then is empty once bought (5 gold for slot 1).
	[Fact]
	public void ALaterStartKeepsPinPlacesAndLoadout()
	{
		for (int i = 1; i <= 90; i++)
			DistributedPrefs.SetInt("Mission" + i + "Done", 1);
		PlayerPrefs.SetInt("BoostDOUBLE_CASHAmount", 2);
		PlayerPrefs.SetInt("PrimaryWeapon", 1);
		Menu();
		Assert.Equal("Mission no.92", Pin(92).MissionNo.text);
		Vector3[] places = new[] { 91, 92, 93 }.Select(n => Pin(n).transform.position).ToArray();
		OpenArmory(91);
		Host.Tap(Armory("RightBook/Boost5").gameObject);
		Tap(Armory("RightBook/Boost5"));
		Tap(armory.PlayButton.transform);
		Assert.Contains(Application.loadedLevelName, MissionData.MissionScenes);

		Restart();
		Menu();
		Assert.Equal(places, new[] { 91, 92, 93 }.Select(n => Pin(n).transform.position));
		OpenArmory(91);
		Assert.Equal(new[] { "DOUBLE_CASH", "LOCK" }, armory.BoostSlots.Take(2).Select(b => b.BoostTexture.sprite.name));
		Tap(Armory("RightBook/Slot1"));
		Assert.Equal("Unlock extra boost slot?", Popups.BuyItemGoldPopupDesc.text);
		Assert.Equal("5", Popups.BuyItemGoldPopupAmount.text);
		Tap(Popups.BuyItemGoldPopup.transform.Find("OK"));
		Assert.Equal(5, Gold);
		Assert.Equal("NOPE", armory.BoostSlots[1].BoostTexture.sprite.name);
	}
}
