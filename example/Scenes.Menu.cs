/*
 * Builds the menu scene in code by creating objects and setting their scripts' inspector fields
 * directly. Menu makes the camera and a MenuController root, then the upper bar, the buttons, 17
 * blank Levels, the tutorial pages, each pane from its own builder, and the map. Popups takes the
 * buy, info and rater popups from RaterPopups and adds the exit, suggestion and level-up popups.
 * The controller root and the Popups object have no parent, so they stay inactive until the
 * scene's Wake step activates them once every field is set.
 */
using UnityEngine;

// "Menu3.0": the menu hub, its upper bar, popups and panes. Each pane is composed in its own file under Panes/.
public static partial class Scenes
{
	/// <summary>
	/// Holds the controller of the menu built last; Setup does not clear it.
	/// </summary>
	public static MenuController MenuHub;

	static void Menu()
	{
		MainCamera();
		MenuController menu = MenuHub = Add<MenuController>("MenuController");
		Transform root = menu.transform;

		UpperBarcontroller bar = menu.upperBarcontroller = Add<UpperBarcontroller>("UpperBar", root);
		bar.NormalCoins = Text("NormalCoins", bar.transform);
		bar.GoldCoins = Text("GoldCoins", bar.transform);
		bar.Lvl = Text("Lvl", bar.transform);

		menu.popupController = Popups(menu);

		// Positions are world points. With the main camera's half-height of 384 on a 1280×720
		// screen, the view spans about ±683 in x and ±384 in y, so (-600, 330) is the top-left
		// corner. Options and Back share that spot.
		OptionsButton options = Button<OptionsButton>("OptionsButton", root, new Vector3(-600, 330, 0));
		options.menuController = menu;
		menu.OptionsButton = options.gameObject;
		BackButton back = Button<BackButton>("BackButton", root, new Vector3(-600, 330, 0));
		back.menuController = menu;
		menu.BackButton = back.gameObject;
		// WatchVideo is not kept on the menu; it only gets the controller.
		Button<WatchVideo>("WatchVideo", root, new Vector3(560, 300, 0)).menuController = menu;
		menu.levels = new Levels[17];
		for (int i = 0; i < menu.levels.Length; i++)
			menu.levels[i] = new Levels();
		menu.TutorialPages = TutorialPages(menu);

		// Each pane builder gets the controller and returns the script that is stored on it, while
		// Map stores nothing.
		menu.dailyRewardController = DailyRewardPane(menu);
		menu.shopController = ShopPane(menu);
		menu.MissionPopup = MissionPopupPane(menu);
		menu.MissionArmory = MissionArmoryPane(menu);
		menu.DailyTask = DailyTaskPane(menu);
		menu.MercenaryController = MercenariesPane(menu);
		menu.WeaponController = WeaponsPane(menu);
		menu.ProfilController = ProfilPane(menu);
		menu.SlotController = SlotsPane(menu);
		menu.OptionsController = OptionsPane(menu);
		menu.GalleryController = GalleryPane(menu);
		Map(menu);
	}

	/// <summary>
	/// Adds the menu-only popups to the rater set under the same Popups object, and each one starts
	/// hidden.
	/// </summary>
	static PopupController Popups(MenuController menu)
	{
		PopupController popups = RaterPopups(menu);
		Transform root = popups.transform;
		popups.ExitPopup = Obj("ExitPopup", root, false);
		Button<ExitFromGameButton>("OK", popups.ExitPopup.transform, new Vector3(-100, -150, -10));
		// Only Cancel is given the exit popup; OK gets no fields.
		Button<CloseExitFromGamePopup>("Cancel", popups.ExitPopup.transform, new Vector3(100, -150, -10)).ExitPopup = popups.ExitPopup;
		popups.SuggestionPopup = Obj("SuggestionPopup", root, false);
		popups.SuggestionPopupPlaceHolder = Add<SpriteRenderer>("PlaceHolder", popups.SuggestionPopup.transform);

		// The popup is hidden itself, but its reward and unlock children are active, so they show
		// as soon as it does.
		LevelUP levelUp = popups.levelUP = Add<LevelUP>("LevelUp", root, false);
		levelUp.SilverReward = Text("SilverReward", levelUp.transform);
		levelUp.GoldReward = Text("GoldReward", levelUp.transform);
		levelUp.BoostRewardObj = Obj("BoostReward", levelUp.transform);
		levelUp.BoostAmount = Text("BoostAmount", levelUp.BoostRewardObj.transform);
		levelUp.BoostSptiteplaceHolder = Add<SpriteRenderer>("BoostSprite", levelUp.BoostRewardObj.transform);
		levelUp.UnlockItems = Obj("UnlockItems", levelUp.transform);
		levelUp.FirstItemUnlockedSprite = Add<SpriteRenderer>("First", levelUp.UnlockItems.transform);
		levelUp.SecondUnlockItems = Obj("SecondUnlockItems", levelUp.transform);
		levelUp.SecondItemUnlockedSprite = Add<SpriteRenderer>("Second", levelUp.SecondUnlockItems.transform);
		// A z of -10 puts these colliders nearer the camera (at z -500) than things at z 0, so a
		// tap's ray meets them first.
		Button<CheckItButton>("CheckIt", levelUp.transform, new Vector3(-100, -200, -10)).levelUP = levelUp;
		Button<CloseLevelUpPopup>("Close", levelUp.transform, new Vector3(100, -200, -10)).levelUP = levelUp;
		return popups;
	}

	// The popups a mission has too: the buy and info popups that OK and Cancel hide, and the app rater with its three buttons.
	static PopupController RaterPopups(MenuController menu)
	{
		// Made with no parent, this is a top-level object, separate from the menu root and
		// inactive until Wake.
		PopupController popups = Add<PopupController>("Popups");
		popups.menuController = menu;
		popups.BuyItemGoldPopup = PopupWithButtons("BuyItemGoldPopup", popups);
		popups.BuyItemGoldPopupAmount = Text("Amount", popups.BuyItemGoldPopup.transform);
		popups.BuyItemGoldPopupDesc = Text("Desc", popups.BuyItemGoldPopup.transform);
		popups.BuyItemNormalPopup = PopupWithButtons("BuyItemNormalPopup", popups);
		popups.BuyItemNormalPopupAmount = Text("Amount", popups.BuyItemNormalPopup.transform);
		popups.BuyItemNormalPopupDesc = Text("Desc", popups.BuyItemNormalPopup.transform);
		popups.InfoPupup = PopupWithButtons("InfoPopup", popups);
		popups.InfoPopupDesc = Text("Desc", popups.InfoPupup.transform);
		popups.AppRater = Obj("AppRater", popups.transform, false);
		Button<RateAppButton>("Rate", popups.AppRater.transform, new Vector3(-200, -100, -10)).popupController = popups;
		Button<AppRaterThanksButton>("Thanks", popups.AppRater.transform, new Vector3(0, -100, -10)).popupController = popups;
		Button<LaterButton>("Later", popups.AppRater.transform, new Vector3(200, -100, -10)).popupController = popups;
		return popups;
	}

	// A popup with its OK (Button1) and cancel (Button2) buttons.
	static GameObject PopupWithButtons(string name, PopupController popups)
	{
		// The popup starts hidden while its two buttons are active children, so they appear with
		// it.
		GameObject popup = Obj(name, popups.transform, false);
		Button<Button1>("OK", popup.transform, new Vector3(-100, -150, -10)).popupController = popups;
		Button<Button2>("Cancel", popup.transform, new Vector3(100, -150, -10)).popupController = popups;
		return popup;
	}
}
