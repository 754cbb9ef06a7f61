/*
 * Builds the three boot scenes. First adds only a QuickLoader. Intro adds a camera and a
 * StartScene aimed at "Loader", with Delay 3, SoundDelay 0.5 and a Skip button. LoaderScene adds
 * the Loader, whose loading text starts inactive, along with a close button, the privacy popup and
 * Notifications.
 */
using MIVEFEN.Other.Info;
using UnityEngine;

// The boot chain: the first scene, the intro, the loader.
public static partial class Scenes
{
	// The scene Unity loads first.
	static void First()
	{
		Add<QuickLoader>("QuickLoader");
	}

	static void Intro()
	{
		MainCamera();
		StartScene start = Add<StartScene>("StartScene");
		start.Scene = "Loader";
		start.Delay = 3f;
		start.SoundDelay = 0.5f;
		start.Sound = Add<AudioSource>("Sound", start.transform);
		start.SkipButton = MethodButton("Skip", start.transform, new Vector3(500, -300, 0), start, "Skip").gameObject;
	}

	static void LoaderScene()
	{
		MainCamera();
		Loader loader = Add<Loader>("Loader");
		loader.Loading = Text("Loading", loader.transform);
		loader.Loading.gameObject.SetActive(false);
		CloseLoader close = Button<CloseLoader>("Button", loader.transform, new Vector3(0, -300, 0));
		close.loader = loader;
		loader.Button = close.gameObject;
		loader.privacyPolicyPopup = Button<PrivacyPolicy>("PrivacyPolicy", null, Vector3.zero, false);
		Add<Notifications>("Notifications");
	}
}
