/*
 * Wires the mission's item shop onto the HUD's InGameShop object. A BuyItemHUDController there
 * gets the player's grenade and medkit buttons and two amount labels, and both buttons point back
 * to it. Six buy buttons, for packs of 1, 3 and 10 of each item, and a close button are placed
 * under it. Player and Hud must have run first, since this reads player.GrenadeGO, player.MedkitGO
 * and gui.InGameShop.
 */
using UnityEngine;

// A mission's items: the grenade and medkit buttons' sounds and blast, the in-game item shop (the HUD's InGameShop)
// over the HUD, its purchases confirmed through the mission's popups.
public static partial class Scenes
{
	static void Items(GameController game, PopupController popups)
	{
		PlayerController player = game.playercontroller;
		GUIController gui = game.guicontroller;
		BuyItemHUDController shop = game.buyItemHUDController = gui.InGameShop.AddComponent<BuyItemHUDController>();
		shop.grenadeButton = player.GrenadeGO;
		shop.medkitButton = player.MedkitGO;
		shop.GrenadeAmount = Text("GrenadeAmount", shop.transform);
		shop.MedkitAmount = Text("MedkitAmount", shop.transform);

		GrenadeButton grenade = player.GrenadeGO;
		grenade.buyItemHUDController = shop;
		grenade.Audio = grenade.gameObject.AddComponent<AudioSource>();
		// Local (0, 0, 8) is 8 units ahead of the player; with the player at (0, 0, 1000) turned
		// 180°, it lands at world (0, 0, 992).
		grenade.GrenadePlaceHolder = Obj("GrenadePlaceHolder", player.transform);
		grenade.GrenadePlaceHolder.transform.localPosition = new Vector3(0, 0, 8);
		grenade.GrenadeFXPrefab = Host.Prefab("GrenadeFX");
		MedkitButton medkit = player.MedkitGO;
		medkit.buyItemHUDController = shop;
		medkit.Auido = medkit.gameObject.AddComponent<AudioSource>();

		Transform root = shop.transform;
		// Grenade packs form the top row at y = 100 and medkit packs the row at y = -50, with x =
		// -300, 0, 300 for 1, 3 and 10.
		Buy1Grenade grenade1 = ShopButton<Buy1Grenade>(root, -300, 100);
		grenade1.popupController = popups; grenade1.buyItemHUDController = shop;
		Buy3Grenade grenade3 = ShopButton<Buy3Grenade>(root, 0, 100);
		grenade3.popupController = popups; grenade3.buyItemHUDController = shop;
		Buy10Grenade grenade10 = ShopButton<Buy10Grenade>(root, 300, 100);
		grenade10.popupController = popups; grenade10.buyItemHUDController = shop;
		Buy1Medkit medkit1 = ShopButton<Buy1Medkit>(root, -300, -50);
		medkit1.popupController = popups; medkit1.buyItemHUDController = shop;
		Buy3Medkit medkit3 = ShopButton<Buy3Medkit>(root, 0, -50);
		medkit3.popupController = popups; medkit3.buyItemHUDController = shop;
		Buy10Medkit medkit10 = ShopButton<Buy10Medkit>(root, 300, -50);
		medkit10.popupController = popups; medkit10.buyItemHUDController = shop;
		Button<CloseShop>("Close", root, new Vector3(0, -250, -5)).Shop = shop.gameObject;
	}

	/// <summary>
	/// Each button's GameObject is named after its type, for example "Buy1Grenade", and all sit at
	/// z = -5.
	/// </summary>
	static T ShopButton<T>(Transform shop, float x, float y) where T : Component
	{
		return Button<T>(typeof(T).Name, shop, new Vector3(x, y, -5));
	}
}
