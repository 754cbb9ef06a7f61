/*
 * Builds a mission scene in a fixed order, because later steps read what earlier ones set. Player
 * reads hudCamera. Hud reads the player's MouseLooking and camera. Mercenaries needs the HUD's
 * GameInterface. Items and Crates read player and HUD fields. IntroOutro adds to the skip button
 * created at the start. Most parts get a back reference to the GameController, and the controller
 * a reference to them. Prefabs come from Host.Prefab and get their components added in code.
 */
using UnityEngine;

// A mission scene ("Level_*"): the game controller, the player with its camera, the HUD on the main (orthographic)
// camera, the end screen, the rater's popups, and the world (ground, railroad, spawners) far ahead of the HUD, at z = 1000.
public static partial class Scenes
{
	/// <summary>
	/// Holds the controller of the most recent mission scene built; each call to Level overwrites
	/// it.
	/// </summary>
	public static GameController Mission;

	/// <summary>
	/// Set at the start of Level and read by Player and Hud, so it must be assigned before either
	/// runs.
	/// </summary>
	static Camera hudCamera;

	static void Level()
	{
		hudCamera = MainCamera();
		GameController game = Mission = Add<GameController>("GameController");
		game.TestObjs = new GameObject[0];
		// Created here so that IntroOutro, which runs last, can add its SkipIntroButton to it.
		game.SkipIntroOutroButton = Obj("SkipIntroOutroButton", game.transform, false);
		game.Win = Add<AudioSource>("Win", game.transform);
		game.Lose = Add<AudioSource>("Lose", game.transform);

		World();
		game.playercontroller = Player(game);
		game.guicontroller = Hud(game);
		game.gameplayMissionStatus = EndScreen(game);
		Share(game);
		Mercenaries(game);
		PopupController popups = RaterPopups(null);
		TutorialMission(game);

		WaveManagerv2 waves = game.wavemanager = Add<WaveManagerv2>("WaveManager", null, false);
		waves.gameController = game;
		waves.EnemysOnMap = new GameObject[0];
		// Nine enemy prefabs: slot i is built by Enemy(i) and gets ID i + 1.
		waves.Enemys = new GameObject[9];
		for (int i = 0; i < waves.Enemys.Length; i++)
			waves.Enemys[i] = Enemy(i);
		waves.Spawners = new ZombieSpawner[2];
		for (int i = 0; i < waves.Spawners.Length; i++)
		{
			// Two spawners on the player's line: i = 0 gives z = 980 and i = 1 gives z = 977, 20
			// and 23 units in front of the player, who faces lower z.
			waves.Spawners[i] = Add<ZombieSpawner>("Spawner" + i);
			waves.Spawners[i].gameObject.AddComponent<MeshRenderer>();
			waves.Spawners[i].transform.position = new Vector3(0, 0, 980 - 3 * i);
		}

		HintsController hints = game.hintsController = Add<HintsController>("Hints");
		hints.gameController = game;
		// GrenadeHint and GrenadeHintView are the same object.
		hints.GrenadeHintView = game.GrenadeHint = Obj("GrenadeHint", hints.transform, false);
		hints.MedkitHintView = Obj("MedkitHint", hints.transform, false);
		Items(game, popups);
		Crates(game);

		// Revive popup, built with no parent: OK at x = -100 and Cancel at x = 100, both at z =
		// -10.
		game.Revive = Obj("Revive", null, false);
		Button<ReviveOk>("OK", game.Revive.transform, new Vector3(-100, -150, -10)).gameController = game;
		Button<ReviveCancel>("Cancel", game.Revive.transform, new Vector3(100, -150, -10)).gameController = game;
		Bosses(game);
		IntroOutro(game);
	}

	// The ground and the railroad the enemies stand on, and the point their HP bars face.
	static void World()
	{
		// The ground box is centred at y = -0.5 and is 1 thick, so its top face is y = 0, where
		// the player stands; it spans x -50..50 and z 950..1050 around the player.
		GameObject ground = Obj("Ground");
		ground.tag = "Ground";
		ground.transform.position = new Vector3(0, -0.5f, 1000);
		ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		// The railroad box covers x 38..42 over the same z range, inside the ground's area, with
		// its top also at y = 0.
		GameObject railroad = Obj("Railroad");
		railroad.tag = "Railroad";
		railroad.transform.position = new Vector3(40, -0.5f, 1000);
		railroad.AddComponent<BoxCollider>().size = new Vector3(4, 1, 100);
		Obj("TargetToView").tag = "TargetToView";
	}

	static PlayerController Player(GameController game)
	{
		PlayerController player = Add<PlayerController>("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(0, 0, 1000);
		player.gamecontroller = game;
		player.HP = 100; // as in the inspector: a skipped intro wakes the player mid-frame, before its Start sets HP
		player.cameragui = hudCamera;
		player.buffsController = Obj("Buffs", player.transform);
		player.BoostPrefab = BoostIcon();

		MouseLooking look = player.gameObject.AddComponent<MouseLooking>();
		look.gameController = game;
		look.cameragui = hudCamera;

		// The eye sits 1.8 above the player's feet; GunCamera and HandR have zero local offset, so
		// they share its position and turn with it.
		Camera eye = player.PlayerCamera = Add<Camera>("PlayerCamera", player.transform);
		eye.transform.localPosition = new Vector3(0, 1.8f, 0);
		CameraController shake = game.cameraController = eye.gameObject.AddComponent<CameraController>();
		shake.gameController = game;
		// CameraAnimations and Guns are both sized by GunData's gun count and filled in one loop,
		// so slot i holds the gun with ID i + 1 and its camera curves.
		shake.CameraAnimations = new CameraAnim[GunData.GetGunCount()];
		game.GunCamera = Obj("GunCamera", eye.transform);
		game.GunCamera.transform.localPosition = Vector3.zero;
		player.HandR = Obj("HandR", game.GunCamera.transform);
		player.HandR.transform.localPosition = Vector3.zero;
		player.Guns = new GameObject[GunData.GetGunCount()];
		for (int i = 0; i < player.Guns.Length; i++)
		{
			shake.CameraAnimations[i] = new CameraAnim { ShotAC = new AnimationCurve(), ReloadAC = new AnimationCurve() };
			player.Guns[i] = Gun(i + 1);
		}
		player.transform.rotation = Quaternion.Euler(0, 180, 0); // the scripts' enemies come from lower z (the boss jumps to the player's z - 4)
		return player;
	}

	// The icon of an equipped boost, shown above the HUD.
	static GameObject BoostIcon()
	{
		GameObject prefab = Host.Prefab("BoostIcon");
		BoostItemInMenu icon = prefab.AddComponent<BoostItemInMenu>();
		icon.BoostTexture = prefab.AddComponent<SpriteRenderer>();
		// One slot per BoostEnum value; the array's entries are left null here.
		icon.BoostSprites = new Sprite[System.Enum.GetValues(typeof(BoostEnum)).Length];
		return prefab;
	}

	static GameObject Gun(int id)
	{
		GameObject prefab = Host.Prefab("Gun" + id);
		GunController gun = prefab.AddComponent<GunController>();
		gun.ID = id;
		gun.Animator = prefab.AddComponent<Animator>();
		gun.PositionOut = PrefabObj("PositionOut", prefab);
		// Only guns whose skill is MASSDESTRUCTION get a Bullet, a Rocket prefab with a
		// GunExplode; the other guns leave Bullet unset.
		if (GunData.GetGunSkill(id) == GunsSkill.MASSDESTRUCTION)
		{
			gun.Bullet = Host.Prefab("Rocket");
			gun.Bullet.AddComponent<GunExplode>().ExplodeFX = Host.Prefab("Explosion");
		}
		return prefab;
	}

	// An enemy of type T1..T9: body and head colliders, HP bar, shadow, a thrown object and the particles it leaves.
	static GameObject Enemy(int type)
	{
		GameObject prefab = Host.Prefab("Enemy" + (type + 1));
		EnemyController enemy = prefab.AddComponent<EnemyController>();
		enemy.ID = type + 1;
		enemy.enemysNormalType = (EnemysNormalType)type;
		// Only type index 3, which is ID 4, is marked as bat.
		enemy.bat = enemy.ID == 4;
		enemy.AttackAnim = "Attack";
		enemy.renderer = prefab.AddComponent<MeshRenderer>();
		prefab.AddComponent<Animator>();
		// All three audio lists share one empty array.
		enemy.WalkAudio = enemy.AttackAudio = enemy.DyingAudio = new AudioSource[0];
		enemy.loop = new AnimationCurve();
		// The body box spans y 0.1..1.5 and the head box y 1.5..1.9 above the prefab's origin, so
		// the head sits directly on the body without overlap.
		BoxCollider body = HitBox("Body", prefab, new Vector3(0, 0.8f, 0), new Vector3(0.8f, 1.4f, 0.5f));
		BoxCollider head = HitBox("Head", prefab, new Vector3(0, 1.7f, 0), new Vector3(0.4f, 0.4f, 0.4f));
		enemy.HeadShotPlaceHolder = head.gameObject;
		enemy.BodyShotPlaceHolder = body.gameObject;
		enemy.HPBAR = PrefabObj("HPBAR", prefab);
		enemy.HPBarBG = PrefabObj("HPBarBG", enemy.HPBAR);
		enemy.HPBar = PrefabObj("HPBar", enemy.HPBAR);
		enemy.Shadow = PrefabObj("Shadow", prefab);
		enemy.ThrowPosition = PrefabObj("ThrowPosition", prefab);
		// All five particle slots share the one Blood prefab, which is also what the thrown stone
		// is given to leave.
		enemy.SmallBlood = enemy.particle = enemy.HeadShotParticle = enemy.FatalParticle = enemy.StunParticle = Host.Prefab("Blood");
		enemy.ThrowObject = Thrown("Thrown", enemy.SmallBlood);
		// Only EnemyT7 swaps its attack animation for "Kamikaze" and gets a KamikazeController
		// holding the TnT part and both hit boxes.
		if (enemy.enemysNormalType == EnemysNormalType.EnemyT7)
		{
			enemy.AttackAnim = "Kamikaze";
			KamikazeController kamikaze = prefab.AddComponent<KamikazeController>();
			kamikaze.TnT = PrefabObj("TnT", prefab);
			kamikaze.off1 = body.gameObject;
			kamikaze.off2 = head.gameObject;
		}
		return prefab;
	}

	// A part of an enemy or boss that shots hit, tagged with its name ("Body" or "Head").
	static BoxCollider HitBox(string name, GameObject prefab, Vector3 position, Vector3 size)
	{
		BoxCollider box = PrefabPart<BoxCollider>(name, prefab);
		box.tag = name;
		box.transform.localPosition = position;
		box.size = size;
		return box;
	}

	// What an enemy or boss throws: a stone that leaves `particle` where it breaks.
	static GameObject Thrown(string name, GameObject particle)
	{
		ThrowObject thrown = Host.Prefab(name).AddComponent<ThrowObject>();
		thrown.Object = PrefabObj("Stone", thrown.gameObject);
		thrown.animationCurve = new AnimationCurve();
		thrown.DestroyParticle = particle;
		thrown.gameObject.AddComponent<SphereCollider>();
		return thrown.gameObject;
	}

	// The HUD, on the main camera (screen point = 640 + x·0.9375, 360 + y·0.9375).
	static GUIController Hud(GameController game)
	{
		GUIController gui = Add<GUIController>("HUD");
		Transform root = gui.transform;
		PlayerController player = game.playercontroller;
		gui.gamecontroller = game;
		gui.GameInterface = Obj("GameInterface", root);
		Transform hud = gui.GameInterface.transform;
		gui.skull = Obj("Skull", hud);
		gui.time = Obj("Time", hud);
		gui.GameRequirement = Text("GameRequirement", hud);
		gui.HP = Text("HP", hud);
		gui.HPBar = Obj("HPBar", hud);
		gui.Armor = Text("Armor", hud);
		gui.ArmorBar = Obj("ArmorBar", hud);
		gui.Ammo = Text("Ammo", hud);
		gui.InfiniAmmo = Obj("InfiniAmmo", hud, false);
		gui.AmmoInfi = Text("AmmoInfi", gui.InfiniAmmo.transform);
		gui.OverheatBar = Obj("OverheatBar", hud);
		gui.BloodL = Obj("BloodL", hud);
		gui.BloodR = Obj("BloodR", hud);
		gui.GunPlaceHolder = Add<SpriteRenderer>("Gun", hud);
		gui.viewFinder = Add<ViewFinder>("ViewFinder", hud);
		gui.viewFinder.ObjectToScale = new GameObject[0];
		game.NormalViewFinder = gui.viewFinder.gameObject;
		gui.reloadAnim = Add<ReloadAnim>("ReloadAnim", hud);
		gui.reloadAnim.Ammo = Obj("Ammo", gui.reloadAnim.transform);
		gui.reloadAnim.Arrows = Obj("Arrows", gui.reloadAnim.transform);
		gui.alertShow = Add<AlertShow>("Alert", hud);
		gui.alertShow.Sounds = new AudioSource[0];
		gui.Bonus = Obj("Bonus", hud, false);
		gui.BonusText = Text("BonusText", gui.Bonus.transform);
		game.countingObj = Add<CountingObj>("Counting", hud);
		game.countingObj.text = game.countingObj.gameObject.AddComponent<TextMesh>();

		AutoAimViewFinder autoAim = game.autoAimViewFinder = Add<AutoAimViewFinder>("AutoAimViewFinder", hud, false);
		autoAim.gameController = game;
		autoAim.cameraPersp = player.PlayerCamera;
		autoAim.cameraOrt = hudCamera;
		autoAim.ViewFinders = new SpriteRenderer[0];
		game.AutoAimSwitch = Button<SwitchAutoAim>("AutoAimSwitch", hud, new Vector3(400, 150, 0), false).gameObject;
		game.AutoAimSwitch.GetComponent<SwitchAutoAim>().gameController = game;

		// The touch areas PlayerController and SkipOverheat test by hand, in screen pixels.
		player.ShootSpritePosition = Obj("Shoot", hud);
		// Worked through the scale above: Shoot (520, -250) maps to screen (1127.5, 125.625),
		// Reload (520, -50) to (1127.5, 313.125), and Grenade (-550, -250) to (124.375, 125.625).
		player.ShootSpritePosition.transform.position = new Vector3(520, -250, 0);
		player.ReloadGO = Add<Reload>("Reload", hud);
		player.ReloadGO.transform.position = new Vector3(520, -50, 0);
		player.ReloadGO.guiController = gui;
		player.GrenadeGO = Add<GrenadeButton>("Grenade", hud);
		player.GrenadeGO.transform.position = new Vector3(-550, -250, 0);
		player.GrenadeGO.gameController = game;
		player.GrenadeGO.Amount = Text("Amount", player.GrenadeGO.transform);
		player.GrenadeGO.GranadeIco = Obj("Icon", player.GrenadeGO.transform);
		player.MedkitGO = Add<MedkitButton>("Medkit", hud);
		player.MedkitGO.transform.position = new Vector3(-550, -50, 0);
		player.MedkitGO.gameController = game;
		player.MedkitGO.Amount = Text("Amount", player.MedkitGO.transform);
		player.MedkitGO.MedkitIco = Obj("Icon", player.MedkitGO.transform);
		// MouseLooking was added in Player; if Hud ran first, GetComponent would return null here.
		MouseLooking look = player.GetComponent<MouseLooking>();
		look.GrenadeGO = player.GrenadeGO;
		look.MedkitGO = player.MedkitGO;
		// One component serves as both gui.BuyAmmoButton and player.BuyAmmoGO.
		BuyAmmo buyAmmo = gui.BuyAmmoButton = player.BuyAmmoGO = Add<BuyAmmo>("BuyAmmo", hud);
		buyAmmo.transform.position = new Vector3(300, -300, 0);
		buyAmmo.guiController = gui;
		buyAmmo.ButtonBuyAmmo = Obj("Button", buyAmmo.transform, false);
		buyAmmo.BuyAmmoAudio = buyAmmo.gameObject.AddComponent<AudioSource>();
		buyAmmo.PrefabAmmoCost = Host.Prefab("AmmoCost");
		buyAmmo.PrefabAmmoCost.AddComponent<TextMesh>();
		SkipOverheat cool = Add<SkipOverheat>("SkipOverheat", hud, false);
		cool.transform.position = new Vector3(0, 250, 0);
		cool.gameController = game;
		cool.OverHeatParticle = Host.Prefab("OverheatCost");
		cool.OverHeatParticle.AddComponent<TextMesh>();
		gui.SkipOverheat = cool.gameObject;

		// Tapped through the Clicker.
		Button<PauseButton>("Pause", hud, new Vector3(600, 330, 0)).gameController = game;
		Button<ChangeGun>("ChangeGun", hud, new Vector3(300, -150, 0)).guiController = gui;
		// Despite its name, PauseButton holds the pause menu; Resume and Exit are its children.
		gui.PauseButton = Obj("PauseMenu", root, false);
		Button<ResumeButton>("Resume", gui.PauseButton.transform, new Vector3(0, 50, -10)).gameController = game;
		Button<ExitButton>("Exit", gui.PauseButton.transform, new Vector3(0, -100, -10)).gameController = game;
		// Created empty here; Items later adds the BuyItemHUDController to it, so Hud must run
		// before Items.
		gui.InGameShop = Obj("InGameShop", root, false);
		BuySilverHUDController silver = game.buySilverHUDController = Add<BuySilverHUDController>("BuySilverHUD", root, false);
		silver.SilverAmount = Text("SilverAmount", silver.transform);
		silver.SliverCSCost = Text("CSCost", silver.transform);
		Button<CloseShop>("Close", silver.transform, new Vector3(0, -200, -10)).Shop = silver.gameObject;
		return gui;
	}

	// The end screen: XP bar, kills, headshots, criticals, HP and armor, rank stamps, rewards; a tap leaves for the menu.
	static GameplayMissionStatus EndScreen(GameController game)
	{
		GameplayMissionStatus end = Button<GameplayMissionStatus>("MissionStatus", null, new Vector3(0, 0, 10), false);
		// At the HUD scale of 0.9375, 1366 by 768 units is about 1281 by 720 pixels, so the tap
		// area covers the whole 1280 by 720 screen.
		end.GetComponent<BoxCollider>().size = new Vector3(1366, 768, 1);
		Transform root = end.transform;
		end.gameController = game;
		end.BlueFade = Obj("BlueFade", root, false);
		end.RedFade = Obj("RedFade", root, false);
		end.REWARD = Obj("REWARD", root, false);
		end.LvlBar = Obj("LvlBar", root);
		end.ExpIco = Add<IconPulse>("ExpIco", root);
		end.Lv = Text("Lv", root);
		end.Exp = Text("Exp", root);
		end.Kills = Text("Kills", root);
		end.Headshots = Text("Headshots", root);
		end.CriticalHits = Text("CriticalHits", root);
		end.Kills.text = end.Headshots.text = end.CriticalHits.text = "0";
		end.TapToExit = Obj("TapToExit", root, false);
		end.Hp = Text("Hp", root);
		end.HpBar = Obj("HpBar", root);
		end._HpBar = Obj("_HpBar", root);
		end.HpIco = Add<IconPulse>("HpIco", root);
		end.Armor = Text("Armor", root);
		end.ArmorBar = Obj("ArmorBar", root);
		end.RewardSilverCoins = Text("RewardSilver", root);
		end.RewardGoldCoins = Text("RewardGold", root);
		end.Bonus = Text("Bonus", root);
		end.Rank = Text("Rank", root);
		end.RankSeal = Obj("RankSeal", root);
		// Rank stamps 2 to 5 each get a shine child, and Rank5 gets two, Rank5Shine and
		// Rank51Shine.
		end.Rank2 = Obj("Rank2", root, false);
		end.Rank3 = Obj("Rank3", root, false);
		end.Rank4 = Obj("Rank4", root, false);
		end.Rank5 = Obj("Rank5", root, false);
		end.Rank2ShineMaterial = Obj("Rank2Shine", end.Rank2.transform);
		end.Rank3ShineMaterial = Obj("Rank3Shine", end.Rank3.transform);
		end.Rank4ShineMaterial = Obj("Rank4Shine", end.Rank4.transform);
		end.Rank5ShineMaterial = Obj("Rank5Shine", end.Rank5.transform);
		end.Rank51ShineMaterial = Obj("Rank51Shine", end.Rank5.transform);
		end.shareButton = Add<ShareButton>("Share", root, false);
		Button<NavToMenu>("Menu", root, new Vector3(-550, -330, 0));
		return end;
	}
}
