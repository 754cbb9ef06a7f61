using UnityEngine;

// A mission scene's tutorial part: the in-game tutorial pages 14–23, the look sensitivity slider in the pause menu,
// the exit popup that the pause menu's Exit shows during the tutorial. The tutorial's mission (in "Level_01_Tunnel_bis")
// also gets the tunnel's intro and outro (the train, its cameras, the explosion, the "mission complete" banner),
// which its first reload starts; the other jobs run their missions in that scene without them.
public static partial class Scenes
{
	static void TutorialMission(GameController game)
	{
		game.TutorialPages = new GameObject[10];
		for (int i = 0; i < game.TutorialPages.Length; i++)
			game.TutorialPages[i] = Obj("TutorialPage" + (14 + i), game.transform, false);

		Transform pause = game.guicontroller.PauseButton.transform;
		SensitivityButton slider = Button<SensitivityButton>("Sensitivity", pause, new Vector3(0, -250, -10));
		slider.MinX = -95;
		slider.MaxX = 95;
		slider.SensitivityText = Text("Value", pause);
		game.ExitPopup = Obj("ExitPopup", game.guicontroller.transform, false);
		GrenadeButton grenade = game.playercontroller.GrenadeGO;
		grenade.Audio = grenade.gameObject.AddComponent<AudioSource>();
		grenade.GrenadePlaceHolder = Obj("GrenadePlaceHolder", game.playercontroller.transform);
		grenade.GrenadeFXPrefab = Host.Prefab("GrenadeFX");

		if (!MenuController.IsTutorial)
			return;
		IntroOutroMap1 intro = Add<IntroOutroMap1>("IntroOutro");
		game.IntroOutro = intro.gameObject;
		Transform root = intro.transform;
		intro.cameraIntro = Add<Camera>("CameraIntro", root, false).gameObject;
		intro.cameraIntro2 = Add<Camera>("CameraIntro2", root, false).gameObject;
		intro.cameraIntro3 = Add<Camera>("CameraIntro3", root, false).gameObject;
		intro.Train = Add<Animator>("Train", root).gameObject;
		intro.TrainSound = Add<AudioSource>("TrainSound", root);
		intro.Hero = Add<Animator>("Hero", root);
		intro.StartMissionSounds = intro.EndMissionSounds = new AudioSource[0];
		TunelExplosion tunnel = intro.outro = Add<TunelExplosion>("TunnelExplosion", root);
		tunnel.BigStones = Obj("BigStones", tunnel.transform);
		tunnel.SmallStones = Obj("SmallStones", tunnel.transform, false);
		tunnel.Fire = Add<ParticleSystem>("Fire", tunnel.transform);
		tunnel.Smoke = Add<ParticleSystem>("Smoke", tunnel.transform);
		tunnel.CameraShake = Add<Animator>("CameraShake", tunnel.transform, false);
		game.showMissionComplete = Add<ShowMissionComplete>("MissionComplete");
		game.showMissionComplete.transform.position = new Vector3(0, -1000, -14);
	}
}
