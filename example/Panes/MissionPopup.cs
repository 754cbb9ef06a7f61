/*
 * Builds the mission popup under the menu. The controller holds the menu and a Popup child. That
 * child carries the mission texts, three difficulty skull objects, a typewriter sound, a show and
 * hide sound, and the Play and X buttons, which are both bound to the controller.
 */
using UnityEngine;

public static partial class Scenes
{
	// The mission popup: texts, difficulty skulls and its Play and X buttons; it slides in from below.
	static GameObject MissionPopupPane(MenuController menu)
	{
		MissionPopup pane = Add<MissionPopup>("MissionPopup", menu.transform, false);
		pane.controller = menu;
		Transform popup = (pane.Popup = Obj("Popup", pane.transform)).transform;
		pane.Name = Text("Name", popup);
		pane.Desc = Text("Desc", popup);
		pane.ConditionToWin = Text("ConditionToWin", popup);
		pane.NormalCoins = Text("NormalCoins", popup);
		pane.GoldCoins = Text("GoldCoins", popup);
		pane.EasySkull = Obj("EasySkull", popup);
		pane.MediumSkull = Obj("MediumSkull", popup);
		pane.HardSkull = Obj("HardSkull", popup);
		pane.TypeWriterAudio = Add<AudioSource>("TypeWriter", popup);
		pane.ShowHideAudio = Add<AudioSource>("ShowHide", popup);
		MethodButton("Play", popup, new Vector3(200, -250, -5), pane, "Play");
		MethodButton("X", popup, new Vector3(400, 250, -5), pane, "X");
		// Moved below view after its contents are built, so they go with it.
		popup.position = new Vector3(0, -1000, 0);
		return pane.gameObject;
	}
}
