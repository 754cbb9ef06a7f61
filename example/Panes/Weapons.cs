/*
 * Builds the menu's weapons pane under a new WeaponController and hands that controller the menu's
 * popup and upper-bar controllers. The parts fall into three groups: the left book holds the gun
 * swipe list and its GunItem prefab; the right book holds the description, stats, labels and seven
 * action buttons; the equip panel and the tab controller sit directly under the pane root. Each
 * button gets a back reference to its controller, and the controller keeps the button, so both
 * links are set here. The books are shifted away only after everything inside them is placed.
 */
using UnityEngine;

// The weapons pane: the gun list on the left book, the chosen gun's description, stats and buttons on the right
// book, the equip panel, the weapons/bombs/armors tabs (shown with the pane's fade); and the menu's button that opens it.
public static partial class Scenes
{
	/// <summary>
	/// Also stores the new controller in menu.weaponController. The pane's opener button is
	/// parented to the menu rather than the pane, so it is not part of the returned GameObject.
	/// </summary>
	static GameObject WeaponsPane(MenuController menu)
	{
		WeaponController weapons = menu.weaponController = Add<WeaponController>("Weapons", menu.transform);
		Transform root = weapons.transform;
		weapons.menuController = menu;
		weapons.popupController = menu.popupController;
		weapons.upperBarcontroller = menu.upperBarcontroller;
		weapons.ShowHideSound = Add<AudioSource>("Sound", root);
		weapons.Fade = Obj("Fade", root, false);

		ShowWeaponPaneButton open = Button<ShowWeaponPaneButton>("ShowWeaponPaneButton", menu.transform, new Vector3(-300, -340, 0));
		open.menuController = menu;
		open.NewIco = Obj("NewIco", open.transform);

		// The books are composed where Show's tween brings them (16:9 screen), then moved out of sight, where Hide leaves them.
		weapons.LeftBook = Obj("LeftBook", root);
		// The swipe list's world position is set while the left book is still unmoved; as the
		// book's child, it travels with the book when the book is shifted at the end.
		GunSwipe swipe = weapons.gunSwipe = Add<GunSwipe>("GunSwipe", weapons.LeftBook.transform);
		swipe.transform.position = new Vector3(-50, 0, 0);
		swipe.weaponController = weapons;
		// One sprite per gun, counted from GunData, the same count the mission scene uses for the
		// player's gun prefabs.
		swipe.WeaponsTexture = Sprites("Gun", GunData.GetGunCount());
		// Components are added to the prefab object itself, so any copy made from it carries the
		// GunItem, its sound and a 100 by 100 collider.
		GameObject item = swipe.GunItemPrefab = Host.Prefab("GunItem");
		GunItem gunItem = item.AddComponent<GunItem>();
		gunItem.name = PrefabPart<TextMesh>("Name", item);
		gunItem.PlaceHolder = PrefabPart<SpriteRenderer>("PlaceHolder", item);
		gunItem.Lock = PrefabObj("Lock", item);
		gunItem.Premium = PrefabObj("Premium", item);
		gunItem.ClickSound = item.AddComponent<AudioSource>();
		item.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);

		weapons.RightBook = Obj("RightBook", root);
		Transform right = weapons.RightBook.transform;
		GunDesc desc = weapons.gunDesc = Add<GunDesc>("GunDesc", right);
		desc.GunPlaceHolder = Add<SpriteRenderer>("Gun", desc.transform);
		desc.Name = Text("Name", desc.transform);
		desc.Desc = Text("Desc", desc.transform);
		desc.CS = Text("CS", desc.transform);
		// Both arrays are filled in one loop, so entry i of each comes from the same index,
		// StarBg0 with Star0 and so on.
		desc.StarsBg = new GameObject[5];
		desc.Stars = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			desc.StarsBg[i] = Obj("StarBg" + i, desc.transform);
			desc.Stars[i] = Obj("Star" + i, desc.transform);
		}

		WeaponStatisticsController stats = weapons.statisticsController = Add<WeaponStatisticsController>("Stats", right);
		stats.SkillBarPrefab = Host.Prefab("SkillBar");
		stats.SkillBarPrefab.AddComponent<MeshRenderer>();
		stats.OverheatBarPrefab = Host.Prefab("OverheatBar");
		stats.Damage = Obj("Damage", stats.transform);
		stats.Accuracy = Obj("Accuracy", stats.transform);
		stats.Frate = Obj("Frate", stats.transform);
		stats.Reload = Obj("Reload", stats.transform);
		stats.Fatal = Obj("Fatal", stats.transform);
		stats.Overheat = Obj("Overheat", stats.transform);
		stats.Upgrade = new[] { Color.white, Color.green, Color.blue, Color.red, Color.black, Color.white };

		weapons.Ammo = Text("Ammo", right);
		weapons.Lv = Text("Lv", right);
		weapons.Equipped = Obj("Equipped", right);
		weapons.Locked = Obj("Locked", right);
		weapons.IsPremium = Obj("IsPremium", right);
		// Action buttons sit in two rows: unlock, gold unlock, upgrade and ammo at y = -250 (x =
		// -150, 0, 150, 300), then equip, unequip and cooldown at y = -150 (x = -150, 0, 150);
		// each cost label is a child of its button.
		WeaponUnlockButton unlock = Button<WeaponUnlockButton>("Unlock", right, new Vector3(-150, -250, 0));
		unlock.weaponController = weapons;
		weapons.UnlockButton = unlock.gameObject;
		weapons.UnlockCost = Text("Cost", unlock.transform);
		WeaponGoldUnlockButton unlockGold = Button<WeaponGoldUnlockButton>("UnlockGold", right, new Vector3(0, -250, 0));
		unlockGold.weaponController = weapons;
		weapons.UnlockGoldButton = unlockGold.gameObject;
		weapons.UnlockGoldCost = Text("Cost", unlockGold.transform);
		WeaponUpgradeButton upgrade = Button<WeaponUpgradeButton>("Upgrade", right, new Vector3(150, -250, 0));
		upgrade.weaponController = weapons;
		weapons.UpgradeButton = upgrade.gameObject;
		weapons.UpgradeCost = Text("Cost", upgrade.transform);
		WeaponAmmoButton ammo = Button<WeaponAmmoButton>("Ammo", right, new Vector3(300, -250, 0));
		ammo.weaponController = weapons;
		weapons.AmmoButton = ammo.gameObject;
		weapons.AmmoCost = Text("Cost", ammo.transform);
		WeaponEquipButton equipButton = Button<WeaponEquipButton>("Equip", right, new Vector3(-150, -150, 0));
		equipButton.weaponController = weapons;
		weapons.EquipButton = equipButton.gameObject;
		WeaponUnequipButton unequip = Button<WeaponUnequipButton>("Unequip", right, new Vector3(0, -150, 0));
		unequip.weaponController = weapons;
		weapons.UnequipButton = unequip.gameObject;
		// Unlike its neighbours, the cooldown button is kept as its component rather than as a
		// GameObject.
		weapons.coolDownWeaponButton = Button<CoolDownWeaponButton>("CoolDown", right, new Vector3(150, -150, 0));
		weapons.coolDownWeaponButton.weaponController = weapons;

		// The equip panel hangs from the pane root, not a book, so the final book moves leave it
		// in place.
		EquipGunController equip = weapons.equipGunController = Add<EquipGunController>("EquipGun", root, false);
		equip.weaponController = weapons;
		equip.popupController = menu.popupController;
		equip.PrimaryGunPlaceHolder = Add<SpriteRenderer>("PrimaryGun", equip.transform);
		equip.SecondaryGunPlaceHolder = Add<SpriteRenderer>("SecondaryGun", equip.transform);
		// The handler is named by a string, so renaming that method on EquipGunController is not
		// caught at compile time.
		MethodButton("Primary", equip.transform, new Vector3(0, 100, -5), equip, "PrimaryGun");
		// Secondary and UnlockSecondary share one position, (0, -50, -5), and the controller holds
		// both GameObjects.
		equip.WeaponSecondary = MethodButton("Secondary", equip.transform, new Vector3(0, -50, -5), equip, "SecondaryGun").gameObject;
		equip.SecondaryUnlock = MethodButton("UnlockSecondary", equip.transform, new Vector3(0, -50, -5), equip, "UnlockSecondary").gameObject;

		// The tab controller shares WeaponController's GameObject; its gun books are the two built
		// above, while the bomb and armor books are empty objects made here.
		WeaponsController tabs = weapons.gameObject.AddComponent<WeaponsController>();
		tabs.BookLGun = weapons.LeftBook;
		tabs.BookRGun = weapons.RightBook;
		tabs.BookLBombs = Obj("BookLBombs", root, false);
		tabs.BookRBombs = Obj("BookRBombs", root, false);
		tabs.BookLArmor = Obj("BookLArmor", root, false);
		tabs.BookRArmor = Obj("BookRArmor", root, false);
		// The three tabs hang from Fade at y = 330 (x = -200, 0, 200), each with a Dark and a
		// Light child.
		WeaponsButton weaponsTab = Button<WeaponsButton>("WeaponsTab", weapons.Fade.transform, new Vector3(-200, 330, 0));
		weaponsTab.controller = tabs;
		tabs.WeaponsButtonDark = Obj("Dark", weaponsTab.transform);
		tabs.WeaponsButtonLight = Obj("Light", weaponsTab.transform);
		BombsButton bombsTab = Button<BombsButton>("BombsTab", weapons.Fade.transform, new Vector3(0, 330, 0));
		bombsTab.controller = tabs;
		tabs.BombsButtonDark = Obj("Dark", bombsTab.transform);
		tabs.BombsButtonLight = Obj("Light", bombsTab.transform);
		ArmorsButton armorsTab = Button<ArmorsButton>("ArmorsTab", weapons.Fade.transform, new Vector3(200, 330, 0));
		armorsTab.controller = tabs;
		tabs.ArmorsButtonDark = Obj("Dark", armorsTab.transform);
		tabs.ArmorsButtonLight = Obj("Light", armorsTab.transform);

		// Moved last: moving a book earlier would shift where its world-positioned children, such
		// as the swipe list, end up.
		weapons.LeftBook.transform.position = new Vector3(-700, 0, 0);
		right.position = new Vector3(1060, 70, 0);
		return weapons.gameObject;
	}
}
