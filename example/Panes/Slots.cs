/*
 * Builds the slot machine pane under the menu and the menu's slot button. The controller gets
 * cash, gold and item sprite lists and three drums. Each drum has a spin fade, a spin sound, a
 * spin button and a free spin button. All drums share one reward item prefab, whose Infini object
 * starts off.
 */
using UnityEngine;

// The slot machine pane: three wheels, each with its spin and free-spin buttons; and the menu's slot button with its badge.
public static partial class Scenes
{
	static GameObject SlotsPane(MenuController menu)
	{
		SlotController slots = Add<SlotController>("Slots", menu.transform, false);
		slots.CashTextures = Sprites("CASH", 5);
		slots.GoldTextures = Sprites("GOLD", 5);
		// Item sprite names are grenade and medkit, then the eight boost names in ArmoryBoosts
		// order, ten in all.
		string[] items = { "GRANADE", "MEDKIT", "INFINITE_BULLETS", "NO_RELOAD", "ARMOR_PIERCING_BULLET", "POWER_UP", "FIRE_RATE_UP", "DOUBLE_CASH", "DOUBLE_EXPERIENCE", "DOUBLE_FATAL" };
		slots.ItemsTextures = new Sprite[items.Length];
		for (int i = 0; i < items.Length; i++)
			slots.ItemsTextures[i] = new Sprite { name = items[i] };

		GameObject prefab = Host.Prefab("RewardItem");
		RewardItem item = prefab.AddComponent<RewardItem>();
		item.texture = PrefabPart<SpriteRenderer>("Texture", prefab);
		item.Amount = PrefabPart<TextMesh>("Amount", prefab);
		item.Infini = PrefabObj("Infini", prefab);
		item.Infini.SetActive(false);
		item.Separator = PrefabObj("Separator", prefab);

		for (int weel = 1; weel <= 3; weel++)
		{
			// Drums are 250 apart around the center: wheel 1 at x -250, wheel 2 at 0 and wheel 3
			// at 250. Their buttons use the same x.
			float x = 250 * (weel - 2);
			DrumController drum = Add<DrumController>("Drum" + weel, slots.transform);
			drum.transform.localPosition = new Vector3(x, 0, 0);
			// Wheel numbers are 1-based.
			drum.Weel = weel;
			drum.slotController = slots;
			drum.upperBarcontroller = menu.upperBarcontroller;
			drum.RewardItemPrefab = prefab;
			// The spin fade is a child of the slot controller, not of its drum.
			drum.SpinFade = Add<SpriteRenderer>("SpinFade" + weel, slots.transform).gameObject;
			drum.spinSound = Add<AudioSource>("SpinSound", drum.transform);

			SpinButton spin = Button<SpinButton>("Spin" + weel, slots.transform, new Vector3(x, -300, -10));
			spin.drumController = drum;
			spin.upperBarcontroller = menu.upperBarcontroller;
			spin.popupController = menu.popupController;
			// Gold is set to 5 on every spin button.
			spin.Gold = 5;
			spin.Price = Text("Price", spin.transform);
			Button<FreeSpinButton>("FreeSpin" + weel, slots.transform, new Vector3(x, -220, -10)).drumController = drum;
		}

		SlotButton button = Button<SlotButton>("SlotButton", menu.transform, new Vector3(560, -300, 0));
		button.menuController = menu;
		button.NewIco = Obj("NewIco", button.transform, false);
		return slots.gameObject;
	}
}
