/*
 * Steps frames until the privacy popup is active, for at most 2000 frames, then taps it, which
 * accepts rather than cancels, and reads the menu's upper bar for the silver, gold and level it
 * shows.
 */
using System;
using MIVEFEN.Other.Info;
using UnityEngine;

// The host's part of a start: load the first scene, run frames, close the privacy popup, reach the menu.
public static partial class Scenes
{
	public static void Boot(Action<string> print)
	{
		Application.LoadLevel("First");
		string shown = null;
		PrivacyPolicy popup = null;
		for (int frame = 0; frame < 2000 && (popup == null || !popup.gameObject.activeSelf); frame++)
		{
			Host.Frame();
			Loader loader = UnityEngine.Object.FindObjectOfType<Loader>();
			// Only a changed loading text is printed, so each text shows once.
			if (loader != null && loader.Loading.gameObject.activeSelf && loader.Loading.text != shown)
				print(shown = loader.Loading.text);
			popup = UnityEngine.Object.FindObjectOfType<PrivacyPolicy>();
		}
		print("Privacy policy shown: " + (popup != null));
		if (popup != null)
			Host.Tap(popup.gameObject);
		Host.Run(1f);
		UpperBarcontroller bar = MenuHub.upperBarcontroller;
		print("Scene: " + Application.loadedLevelName);
		print("Silver: " + bar.NormalCoins.text);
		print("Gold: " + bar.GoldCoins.text);
		print("Level: " + bar.Lvl.text);
	}
}
