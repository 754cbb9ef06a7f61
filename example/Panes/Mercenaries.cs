/*
 * Builds the mercenaries pane and the menu's button that opens it. The controller gets a hidden
 * model holder with five model slots, five empty Mercenary records and a right book of five photo
 * buttons. Each photo is tagged with a MercenaryEnum by its index and links back to the
 * controller. The description block, the lock display and the unlock, gold unlock, upgrade, hire
 * and free buttons also sit on the book. Each button holds the controller, and the controller
 * holds each button's object and its price text.
 */
using UnityEngine;

// The mercenaries pane: five photos, the focused one's description, stat bars, prices and buttons on the right
// book, its 3D model; and the menu's button that opens it.
public static partial class Scenes
{
	static GameObject MercenariesPane(MenuController menu)
	{
		MercenaryController pane = Add<MercenaryController>("Mercenaries", menu.transform);
		Transform root = pane.transform;
		pane.menuController = menu;
		pane.ShowHideAudio = Add<AudioSource>("Sound", root);
		pane.Fade = Obj("Fade", root, false);

		MercenaryButton open = Button<MercenaryButton>("MercenaryButton", menu.transform, new Vector3(-150, -340, 0));
		open.menuController = menu;
		open.NewIco = Obj("NewIco", open.transform);

		pane.Model = Obj("Model", root, false);
		pane.Models = new GameObject[5];
		// Model slots are named from 1, Model1 to Model5.
		for (int i = 0; i < pane.Models.Length; i++)
			pane.Models[i] = Obj("Model" + (i + 1), pane.Model.transform);
		pane.mercenarys = new Mercenary[5];
		for (int i = 0; i < pane.mercenarys.Length; i++)
			pane.mercenarys[i] = new Mercenary();

		// The book is composed where Show's tween brings it (16:9 screen), then moved out of sight, where Hide leaves it.
		pane.RightBook = Obj("RightBook", root);
		Transform right = pane.RightBook.transform;
		MercenaryPhoto[] photos = new MercenaryPhoto[5];
		for (int i = 0; i < photos.Length; i++)
		{
			// The photos sit in one row, 110 apart: i 0 lands at x -160 and i 4 at x 280.
			MercenaryPhoto photo = photos[i] = Button<MercenaryPhoto>("Mercenary" + (i + 1), right, new Vector3(-160 + 110 * i, 250, 0));
			photo.mercenaryController = pane;
			// The cast ties photo i to the MercenaryEnum whose underlying value is i, so photo
			// order follows the enum's values.
			photo.mercenaryEnum = (MercenaryEnum)i;
			photo.MercenaryPlaceHolder = Add<SpriteRenderer>("Photo", photo.transform).gameObject;
			photo.Lock = Obj("Lock", photo.transform);
		}
		pane.Mercenary1 = photos[0];
		pane.Mercenary2 = photos[1];
		pane.Mercenary3 = photos[2];
		pane.Mercenary4 = photos[3];
		pane.Mercenary5 = photos[4];

		MecenaryDesc desc = pane.mercenaryDesc = Add<MecenaryDesc>("Desc", right);
		desc.Name = Text("Name", desc.transform);
		desc.Desc = Text("Desc", desc.transform);
		desc.Proficiency = Obj("Proficiency", desc.transform);
		desc.Headshots = Obj("Headshots", desc.transform);
		desc.Survive = Obj("Survive", desc.transform);
		desc.Damage = Obj("Damage", desc.transform);
		desc.Frate = Obj("Frate", desc.transform);
		pane.MercenaryLocked = Obj("MercenaryLocked", right);
		pane.UnlockLv = Text("UnlockLv", right);

		// The action buttons form two rows on the book, 150 apart in x: unlock, gold unlock and
		// upgrade at y -250, and hire and free at y -150.
		MercenaryUnlockButton unlock = Button<MercenaryUnlockButton>("Unlock", right, new Vector3(-150, -250, 0));
		unlock.mercenaryController = pane;
		pane.ButtonUnlock = unlock.gameObject;
		pane.UnlockPrice = Text("Price", unlock.transform);
		MercenaryGoldUnlock goldUnlock = Button<MercenaryGoldUnlock>("GoldUnlock", right, new Vector3(0, -250, 0));
		goldUnlock.mercenaryController = pane;
		pane.ButtonGoldUnlock = goldUnlock.gameObject;
		pane.GoldUnlockPrice = Text("Price", goldUnlock.transform);
		MercenaryUpgradeButton upgrade = Button<MercenaryUpgradeButton>("Upgrade", right, new Vector3(150, -250, 0));
		upgrade.mercenaryController = pane;
		pane.ButtonUpgrade = upgrade.gameObject;
		pane.UpgradePrice = Text("Price", upgrade.transform);
		MercenaryHireButton hire = Button<MercenaryHireButton>("Hire", right, new Vector3(-150, -150, 0));
		hire.mercenaryController = pane;
		pane.ButtonHire = hire.gameObject;
		MercenaryFreeButton free = Button<MercenaryFreeButton>("Free", right, new Vector3(0, -150, 0));
		free.mercenaryController = pane;
		pane.ButtonFree = free.gameObject;

		right.position = new Vector3(930, 0, 0);
		return pane.gameObject;
	}
}
