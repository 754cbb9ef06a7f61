/*
 * Builds the shop pane under the menu and the menu's shop button. Tab builds the ITEMS, BOOSTS and
 * BANK tab buttons on the left book. Three menus on the right book hold the item, boost and bank
 * controllers, each with a prefab for its rows. The item controller gets eight grenade and medkit
 * bundles made by ShopRow. The boost controller gets eight BoostObjects taken by index from the
 * armory's ArmoryBoosts, BoostPrices and BoostLevels, so reordering those arrays changes both
 * panes.
 */
using UnityEngine;

// The shop pane: two books that slide in, the tabs and counts on the left, the ITEMS, BOOSTS and BANK lists on the right
// (the bank's is active when the scene loads, for the loader to fill; the BANK tab shows nothing in this build), and the menu's shop button.
public static partial class Scenes
{
	static GameObject ShopPane(MenuController menu)
	{
		ShopController shop = Add<ShopController>("Shop", menu.transform);
		Transform root = shop.transform;
		shop.menuController = menu;
		shop.ShowHideSound = Add<AudioSource>("Audio", root);
		shop.Fade = Obj("Fade", root, false);
		shop.RestoreButton = Obj("RestoreButton", root, false);
		shop.LeftBook = Obj("LeftBook", root);
		shop.LeftBook.transform.position = new Vector3(-1200, 0, 0);
		shop.RightBook = Obj("RightBook", root);
		shop.RightBook.transform.position = new Vector3(1200, 0, 0);
		Transform left = shop.LeftBook.transform, right = shop.RightBook.transform;

		// The tabs run down the left book, 80 apart: ITEMS at y 200, BOOSTS at 120 and BANK at 40.
		shop.ItemIco = Tab(shop, ShopEnum.ITEMS, 200).gameObject;
		shop.BoostIco = Tab(shop, ShopEnum.BOOSTS, 120).gameObject;
		shop.BankIco = Tab(shop, ShopEnum.BANK, 40).gameObject;
		shop.ItemsMenu = Obj("ItemsMenu", right);
		shop.BoostMenu = Obj("BoostMenu", right, false);
		shop.BankMenu = Obj("BankMenu", right);
		// The chained assignment puts all three menus at the right book's origin, so they overlap
		// in one place.
		shop.ItemsMenu.transform.localPosition = shop.BoostMenu.transform.localPosition = shop.BankMenu.transform.localPosition = Vector3.zero;
		// Bank adds its controller to the BankMenu object itself and gives it the menu's upper
		// bar.
		shop.bankItemsController = Bank(shop.BankMenu, menu.upperBarcontroller);

		// One grenade and one medkit Sprite, named only, are shared by every row that shows them.
		Sprite grenade = new Sprite { name = "Grenade" }, medkit = new Sprite { name = "Medkit" };
		ShopItemController items = shop.shopItemController = shop.ItemsMenu.AddComponent<ShopItemController>();
		items.popupController = menu.popupController;
		items.upperBarcontroller = menu.upperBarcontroller;
		items.ClickSound = Add<AudioSource>("Click", items.transform);
		items.GranadeAmount = Text("GrenadeAmount", left);
		items.MedkitAmount = Text("MedkitAmount", left);
		// Each row is a first sprite and amount, an optional second sprite and amount, then a
		// cost. Rows without a second item pass null and 0. For example, the first row is 10
		// grenades plus 10 medkits for 50.
		items.shopItemObjects = new[]
		{
			ShopRow(grenade, 10, medkit, 10, 50), ShopRow(grenade, 3, medkit, 3, 17),
			ShopRow(grenade, 10, null, 0, 33), ShopRow(medkit, 10, null, 0, 24),
			ShopRow(grenade, 3, null, 0, 11), ShopRow(medkit, 3, null, 0, 8),
			ShopRow(grenade, 1, null, 0, 4), ShopRow(medkit, 1, null, 0, 3),
		};
		GameObject itemPrefab = Host.Prefab("ShopItem");
		ShopItem item = itemPrefab.AddComponent<ShopItem>();
		item.ShopItemPlaceHolderFirst = PrefabPart<SpriteRenderer>("First", itemPrefab);
		item.ShopItemAmountFirst = PrefabPart<TextMesh>("FirstAmount", itemPrefab);
		item.SecondGameObject = PrefabObj("Second", itemPrefab);
		item.ShopItemPlaceHolderSecond = PrefabPart<SpriteRenderer>("SecondSprite", item.SecondGameObject);
		item.ShopItemAmountSecond = PrefabPart<TextMesh>("SecondAmount", item.SecondGameObject);
		item.Cost = PrefabPart<TextMesh>("Cost", itemPrefab);
		item.ColorBg = PrefabObj("ColorBg", itemPrefab);
		// The highlight background starts off in the prefab.
		item.ColorBg.SetActive(false);
		itemPrefab.AddComponent<BoxCollider>().size = new Vector3(300, 110, 1);
		items.ShopItemPrefab = itemPrefab;

		BoostItemController boosts = shop.boostItemController = shop.BoostMenu.AddComponent<BoostItemController>();
		boosts.shopController = shop;
		boosts.popupController = menu.popupController;
		boosts.ClickAudio = Add<AudioSource>("Click", boosts.transform);
		boosts.PowerUpAmount = Text("PowerUpAmount", left);
		boosts.FireRateAmount = Text("FireRateAmount", left);
		boosts.DoubleCashAmount = Text("DoubleCashAmount", left);
		boosts.DoubleExpAmount = Text("DoubleExpAmount", left);
		boosts.DoubleFatal = Text("DoubleFatalAmount", left);
		// The eight boosts at the armory's prices and levels; the first three are infinite.
		boosts.BoostObjects = new BoostObject[8];
		// Names turn underscores into spaces. UnlimitedUse is true only for indexes 0 to 2:
		// INFINITE_BULLETS, NO_RELOAD and ARMOR_PIERCING_BULLET.
		for (int i = 0; i < boosts.BoostObjects.Length; i++)
			boosts.BoostObjects[i] = new BoostObject { Name = ArmoryBoosts[i].ToString().Replace('_', ' '), boost = ArmoryBoosts[i],
				BoostTexture = new Sprite { name = ArmoryBoosts[i].ToString() }, Cost = BoostPrices[i], LvLock = BoostLevels[i], UnlimitedUse = i < 3 };
		GameObject boostPrefab = Host.Prefab("BoostItem");
		BoostItem boost = boostPrefab.AddComponent<BoostItem>();
		boost.BoostPlaceHolder = PrefabPart<SpriteRenderer>("Sprite", boostPrefab);
		boost.Name = PrefabPart<TextMesh>("Name", boostPrefab);
		boost.Desc = PrefabPart<TextMesh>("Desc", boostPrefab);
		boost.Cost = PrefabPart<TextMesh>("Cost", boostPrefab);
		boost.Amount = PrefabPart<TextMesh>("Amount", boostPrefab);
		boost.InfiniteIco = PrefabObj("InfiniteIco", boostPrefab);
		boost.ColorBg = PrefabObj("ColorBg", boostPrefab);
		boostPrefab.AddComponent<BoxCollider>().size = new Vector3(300, 110, 1);
		boosts.BoostItemPrefab = boostPrefab;

		Button<GoToShopButton>("GoToShopButton", menu.transform, new Vector3(-600, 220, 0)).menuController = menu;
		return shop.gameObject;
	}

	// The bank's products, listed in the shop's BankMenu; each turns on the badge that the IAPS table names.
	static BankItemsController Bank(GameObject bankMenu, UpperBarcontroller bar)
	{
		BankItemsController bank = bankMenu.AddComponent<BankItemsController>();
		bank.upperBarcontroller = bar;
		// No bank sprites are set: this is an empty array, not null.
		bank.bankSprites = new Sprite[0];
		GameObject prefab = Host.Prefab("BankItem");
		BankItem item = prefab.AddComponent<BankItem>();
		item.MoneyPlaceHolder = PrefabPart<SpriteRenderer>("Money", prefab);
		item.RealCurrency = PrefabPart<TextMesh>("RealCurrency", prefab);
		item.FakeCurrency = PrefabPart<TextMesh>("FakeCurrency", prefab);
		item.Cost = PrefabPart<TextMesh>("Cost", prefab);
		item.BigSale = PrefabObj("BigSale", prefab);
		item.MostPopular = PrefabObj("MostPopular", prefab);
		item.BgColored = PrefabObj("BgColored", prefab);
		// All three badges start off.
		item.BigSale.SetActive(false);
		item.MostPopular.SetActive(false);
		item.BgColored.SetActive(false);
		prefab.AddComponent<BoxCollider>();
		bank.BankItemPrefab = prefab;
		return bank;
	}

	static ShopEnumButton Tab(ShopController shop, ShopEnum tab, float y)
	{
		Transform book = shop.LeftBook.transform;
		// The name comes from the enum, as in ITEMSTab. The offset is added to the book's world
		// position, which is already (-1200, 0, 0) when ShopPane calls Tab, so ITEMS lands at
		// (-1200, 200, -1).
		ShopEnumButton button = Button<ShopEnumButton>(tab + "Tab", book, book.position + new Vector3(0, y, -1));
		button.shopcontroller = shop;
		button.ShopEnum = tab;
		return button;
	}

	/// <summary>
	/// Packs one bundle of up to two items and its cost into a ShopItemObject.
	/// </summary>
	static ShopItemObject ShopRow(Sprite first, int firstAmount, Sprite second, int secondAmount, int cost)
	{
		return new ShopItemObject { FirstSprite = first, FirstAmount = firstAmount, SecondSprite = second, SecondAmount = secondAmount, Cost = cost };
	}
}
