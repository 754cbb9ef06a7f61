/*
 * Builds the mission armory under the menu. The left book holds the gun slots, the gun picker
 * buttons, the grenade and medkit purchases, and armor upgrade and repair. The right book holds
 * the boost buttons, the equip and buy buttons and five unequip slots, and there is also a play
 * button. ArmoryBoosts, BoostPrices and BoostLevels are parallel by index; they feed both the
 * Boost records here and the shop's boost list. GunChooser adds a gun selection panel in front of
 * the armory, with one Gun record per gun and a stamp prefab.
 */
using UnityEngine;

public static partial class Scenes
{
	// The boosts as set in the armory's Inspector: the eight boosts, then the empty slot (8) and the lock (9).
	static readonly BoostEnum[] ArmoryBoosts = { BoostEnum.INFINITE_BULLETS, BoostEnum.NO_RELOAD, BoostEnum.ARMOR_PIERCING_BULLET,
		BoostEnum.POWER_UP, BoostEnum.FIRE_RATE_UP, BoostEnum.DOUBLE_CASH, BoostEnum.DOUBLE_EXPERIENCE, BoostEnum.DOUBLE_FATAL,
		BoostEnum.NOPE, BoostEnum.LOCK };
	/// <summary>
	/// Prices and unlock levels, indexed like ArmoryBoosts but covering only its first eight
	/// entries. For example, index 0, INFINITE_BULLETS, costs 1000 and unlocks at level 8.
	/// </summary>
	static readonly int[] BoostPrices = { 1000, 300, 500, 8, 6, 10, 8, 5 };
	static readonly int[] BoostLevels = { 8, 5, 6, 4, 3, 1, 1, 2 };

	// The armory: the guns on the left book, boosts, slots, grenade, medkit and armor on the right one; both slide in.
	static GameObject MissionArmoryPane(MenuController menu)
	{
		MissionArmory armory = Add<MissionArmory>("MissionArmory", menu.transform);
		armory.menucontroller = menu;
		armory.popupcontroller = menu.popupController;
		armory.upperBarcontroller = menu.upperBarcontroller;
		armory.ShowHideAudio = Add<AudioSource>("ShowHide", armory.transform);
		armory.Fade = Obj("Fade", armory.transform, false);
		armory.PlayButton = Button<PlayMission>("Play", armory.transform, new Vector3(500, -300, -5)).gameObject;
		// The play button is fetched back through GetComponent to give it the armory reference.
		armory.PlayButton.GetComponent<PlayMission>().missionarmory = armory;

		Transform left = (armory.LeftBook = Obj("LeftBook", armory.transform)).transform;
		// Primary keeps EquipWeapon's default weaponenum; only Secondary sets one.
		Button<EquipWeapon>("Primary", left, new Vector3(0, 150, -5)).missionarmory = armory;
		EquipWeapon secondary = Button<EquipWeapon>("Secondary", left, new Vector3(0, 50, -5));
		secondary.missionarmory = armory;
		secondary.weaponenum = WeaponEnum.Secondary;
		armory.PrimaryGunPlaceHolder = Add<SpriteRenderer>("PrimaryGun", left);
		armory.PrimaryGunName = Text("PrimaryGunName", left);
		armory.SecondaryGunPlaceHolder = Add<SpriteRenderer>("SecondaryGun", left);
		armory.SecondaryGunName = Text("SecondaryGunName", left);
		armory.SecondaryGunLock = Obj("SecondaryGunLock", left);
		BuyOneGrenade grenade = Button<BuyOneGrenade>("BuyGrenade", left, new Vector3(-200, -100, -5));
		grenade.popupController = menu.popupController;
		grenade.upperBarcontroller = menu.upperBarcontroller;
		grenade.missionArmory = armory;
		BuyOneMedKit medkit = Button<BuyOneMedKit>("BuyMedkit", left, new Vector3(0, -100, -5));
		medkit.popupController = menu.popupController;
		medkit.upperBarcontroller = menu.upperBarcontroller;
		medkit.missionArmory = armory;
		armory.Grenade = Text("Grenade", left);
		armory.Medkit = Text("Medkit", left);
		ArmorUpgrade upgrade = Button<ArmorUpgrade>("ArmorUpgrade", left, new Vector3(-200, -250, -5));
		upgrade.missionArmory = armory;
		upgrade.gameObject.AddComponent<SpriteRenderer>();
		armory.ArmorUpgradeButton = upgrade.gameObject;
		ArmorRepair repair = Button<ArmorRepair>("ArmorRepair", left, new Vector3(0, -250, -5));
		repair.missionArmory = armory;
		repair.gameObject.AddComponent<SpriteRenderer>();
		armory.ArmorRepairButton = repair.gameObject;
		armory.ArmorDesc = Text("ArmorDesc", left);

		Transform right = (armory.RightBook = Obj("RightBook", armory.transform)).transform;
		armory.Boosts = new Boost[ArmoryBoosts.Length];
		for (int i = 0; i < ArmoryBoosts.Length; i++)
		{
			Boost boost = armory.Boosts[i] = new Boost();
			boost.ID = i;
			boost.BoostEnum = ArmoryBoosts[i];
			// The display name turns underscores into spaces, so INFINITE_BULLETS becomes INFINITE
			// BULLETS.
			boost.name = ArmoryBoosts[i].ToString().Replace('_', ' ');
			boost.BoostTexture = new Sprite { name = ArmoryBoosts[i].ToString() };
			// The entries at 8 and 9 keep only their ID, enum, name and texture: they get no
			// price, level, button, count or image.
			if (i >= 8)
				continue;
			boost.PriceGold = BoostPrices[i];
			boost.LvToUnlock = BoostLevels[i];
			// Four buttons per row, 120 apart, with rows 80 apart. For i 5 this gives x = -250 + 1
			// * 120 = -130 and y = 250 - 1 * 80 = 170.
			BoostButton button = Button<BoostButton>("Boost" + i, right, new Vector3(-250 + i % 4 * 120, 250 - i / 4 * 80, -5));
			button.boostenum = boost.BoostEnum;
			button.missionarmory = armory;
			// The button and the Boost share one Sprite object.
			button.texture = boost.BoostTexture;
			boost.Count = Text("Count", button.transform).gameObject;
			boost.Image = Add<SpriteRenderer>("Image", button.transform).gameObject;
		}
		armory.BoostPlaceHolder = Add<SpriteRenderer>("BoostPlaceHolder", right);
		armory.BoostDesc = Text("BoostDesc", right);
		Button<EquipBoostButton>("Equip", right, new Vector3(-250, 60, -5)).missionarmory = armory;
		Button<BuyBoostButton>("Buy", right, new Vector3(-130, 60, -5)).missionarmory = armory;
		armory.BoostSlots = new BoostSlot[5];
		for (int i = 0; i < armory.BoostSlots.Length; i++)
		{
			UnequipBoost slot = Button<UnequipBoost>("Slot" + i, right, new Vector3(-250 + i * 120, -60, -5));
			slot.slot = i;
			slot.missionArmory = armory;
			// Each slot's sprite renderer sits on its unequip button. Slots 0 to 4 lie at x -250
			// to 230, 120 apart.
			armory.BoostSlots[i] = new BoostSlot { BoostTexture = slot.gameObject.AddComponent<SpriteRenderer>() };
		}
		// Set after all children are placed, moving both books out to the sides.
		left.position = new Vector3(-1200, 105, 0);
		right.position = new Vector3(1200, 0, 0);

		armory.gunselect = GunChooser(armory);
		return armory.gameObject;
	}

	// The gun chooser over the armory: a stamp for each of the 15 guns, made by GunSelect from its prefab.
	static GunSelect GunChooser(MissionArmory armory)
	{
		GunSelect select = Add<GunSelect>("GunSelect", armory.transform, false);
		select.transform.position = new Vector3(0, 0, -20);
		select.missionArmory = armory;
		// Guns starts as an empty array, while gunsInfo gets one entry per GunData.GetGunCount().
		select.Guns = new GunChoosenStamp[0];
		select.gunsInfo = new Gun[GunData.GetGunCount()];
		for (int i = 0; i < select.gunsInfo.Length; i++)
			select.gunsInfo[i] = new Gun { ID = i + 1, GunTexture = new Sprite { name = "Gun" + (i + 1) } };
		GameObject prefab = Host.Prefab("GunStamp");
		GunChoosenStamp stamp = prefab.AddComponent<GunChoosenStamp>();
		stamp.GunName = PrefabPart<TextMesh>("GunName", prefab);
		stamp.GunTexture = PrefabPart<SpriteRenderer>("GunTexture", prefab);
		stamp.LockIco = PrefabObj("LockIco", prefab);
		stamp.UnlockIco = PrefabObj("UnlockIco", prefab);
		prefab.AddComponent<BoxCollider>().size = new Vector3(200, 100, 1);
		select.GunPrefab = prefab;
		return select;
	}
}
