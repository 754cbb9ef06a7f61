/*
 * Builds the profile pane under the menu and the menu's profile button. The controller gets two
 * tab buttons on the left book. The right book holds a profile page of level, experience, mission
 * and kill counters, plus the achievements page built by Achievements. Achievements makes three
 * tab buttons through AchievementsTab and three lists through AchievementsList, all sharing one
 * item prefab.
 */
using UnityEngine;

// The profile: its menu button with the "new" badge; the left book holds the two tabs (profile, achievements),
// the right book the profile page or the achievements page with its three lists.
public static partial class Scenes
{
	static GameObject ProfilPane(MenuController menu)
	{
		ProfilController profil = Add<ProfilController>("Profil", menu.transform);
		Transform root = profil.transform;
		profil.menuController = menu;
		profil.ShowHideAudio = Add<AudioSource>("ShowHideAudio", root);
		profil.Fade = Obj("Fade", root, false);
		profil.LeftBook = Obj("LeftBook", root);
		profil.RightBook = Obj("RightBook", root);
		Transform left = profil.LeftBook.transform, right = profil.RightBook.transform;

		// The profile tab keeps ProfilEnumButton's default profilEnum. Only the achievements tab
		// sets one, reusing the tab variable.
		ProfilEnumButton tab = Button<ProfilEnumButton>("ProfilTab", left, new Vector3(0, 100, -1));
		tab.profilController = profil;
		profil.ProfilIco = tab.gameObject;
		tab = Button<ProfilEnumButton>("AchievementsTab", left, new Vector3(0, -50, -1));
		tab.profilController = profil;
		tab.profilEnum = ProfilEnum.ACHIEVEMENTS;
		profil.AchievementsIco = tab.gameObject;
		// The New marker sits on the achievements tab, not on the profile tab.
		profil.NewIco = Obj("New", tab.transform);

		profil.Profil = Obj("ProfilPage", right);
		Transform page = profil.Profil.transform;
		profil.Lv = Text("Lv", page);
		profil.Exp = Text("Exp", page);
		profil.LvlBar = Obj("LvlBar", page);
		profil.Missions = Text("Missions", page);
		profil.MissionsS = Text("MissionsS", page);
		profil.MissionsA = Text("MissionsA", page);
		profil.MissionsB = Text("MissionsB", page);
		profil.MissionsC = Text("MissionsC", page);
		profil.MissionsD = Text("MissionsD", page);
		profil.Kills = Text("Kills", page);
		profil.Headshots = Text("Headshots", page);
		profil.CriticalHits = Text("CriticalHits", page);
		// The achievements page is a sibling of the profile page on the right book.
		profil.Achievements = Achievements(menu, right);

		left.position = new Vector3(-721, 0, 0);
		right.position = new Vector3(971, 0, 0);
		ProfilButton button = Button<ProfilButton>("ProfilButton", menu.transform, new Vector3(450, -340, 0));
		button.menuController = menu;
		button.NewIco = Obj("New", button.transform);
		return profil.gameObject;
	}

	// The achievements page: the kills, weapons and boosts tabs and their lists (weapons first).
	static GameObject Achievements(MenuController menu, Transform right)
	{
		AchievementsController achievements = Add<AchievementsController>("AchievementsPage", right, false);
		Transform page = achievements.transform;
		// Sprite counts are 15 for weapons, 10 for kills and 8 for boosts.
		achievements.AchievementsSpritesWeapons = Sprites("Weapon", 15);
		achievements.AchievementsSpritesKills = Sprites("Kills", 10);
		achievements.AchievementsSpritesBoosts = Sprites("Boost", 8);
		// The tabs sit in one row at y 300: kills at x -100, weapons at 0 and boosts at 100.
		achievements.KillsButton = AchievementsTab("KillsTab", achievements, AchievementsEnum.KILLS, -100);
		achievements.WeaponsButton = AchievementsTab("WeaponsTab", achievements, AchievementsEnum.WEAPONS, 0);
		achievements.BoostsButton = AchievementsTab("BoostsTab", achievements, AchievementsEnum.BOOSTS, 100);

		GameObject prefab = Host.Prefab("AchievementItem");
		// One prefab serves all three lists, and each item gets a 400 by 110 collider.
		prefab.AddComponent<BoxCollider>().size = new Vector3(400, 110, 1);
		AchievementItem item = prefab.AddComponent<AchievementItem>();
		item.AchievementName = PrefabPart<TextMesh>("Name", prefab);
		item.AchievementDesc = PrefabPart<TextMesh>("Desc", prefab);
		item.Reward = PrefabPart<TextMesh>("Reward", prefab);
		item.NormalCoinsIco = PrefabObj("NormalCoinsIco", prefab);
		item.GoldCoinIco = PrefabObj("GoldCoinIco", prefab);
		item.RewardCheck = PrefabObj("RewardCheck", prefab);
		item.RewardProgress = PrefabPart<TextMesh>("RewardProgress", prefab);
		item.PlaceHolder = PrefabPart<SpriteRenderer>("PlaceHolder", prefab);
		AchievementRewardButton reward = PrefabPart<AchievementRewardButton>("RewardButton", prefab);
		// The reward button sits at x 150 and z -2 inside the item, with its own 100 by 60
		// collider.
		reward.transform.localPosition = new Vector3(150, 0, -2);
		reward.gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 60, 1);
		reward.achievementItem = item;
		item.RewardButton = reward.gameObject;

		achievements.Weapons = AchievementsList("Weapons", achievements, AchievementsEnum.WEAPONS, prefab, menu);
		achievements.Kills = AchievementsList("Kills", achievements, AchievementsEnum.KILLS, prefab, menu);
		achievements.Boosts = AchievementsList("Boosts", achievements, AchievementsEnum.BOOSTS, prefab, menu);
		return achievements.gameObject;
	}

	/// <summary>
	/// Builds one tab as a child of the achievements page, at the given x and y 300, tied to the
	/// given kind.
	/// </summary>
	static GameObject AchievementsTab(string name, AchievementsController achievements, AchievementsEnum kind, float x)
	{
		AchievementsEnumButton tab = Button<AchievementsEnumButton>(name, achievements.transform, new Vector3(x, 300, -1));
		tab.achievementsController = achievements;
		tab.achievementsEnum = kind;
		return tab.gameObject;
	}

	/// <summary>
	/// Builds one list under the achievements page, given the shared item prefab and the menu's
	/// upper bar.
	/// </summary>
	static AchievementsSwipe AchievementsList(string name, AchievementsController achievements, AchievementsEnum kind, GameObject prefab, MenuController menu)
	{
		// Only the weapons list gets true as Add's third argument. The kills and boosts lists get
		// false, the same flag the page itself is built with.
		AchievementsSwipe list = Add<AchievementsSwipe>(name, achievements.transform, kind == AchievementsEnum.WEAPONS);
		// All three lists share one position, x -135, so they overlap.
		list.transform.position = new Vector3(-135, 0, 0);
		list.achievementsController = achievements;
		list.achievementsEnum = kind;
		list.upperBarcontroller = menu.upperBarcontroller;
		list.AchievementItemPrefab = prefab;
		return list;
	}
}
