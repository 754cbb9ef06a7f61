using UnityEngine;

// The mission scene's intro and outro (IntroOutroMap1): three intro cameras (the first one travelling), the train
// that brings the hero in and leaves at the end, the tunnel blown up behind it, voice lines with subtitles;
// the skip button and the "mission complete" banner on the HUD camera.
public static partial class Scenes
{
	static void IntroOutro(GameController game)
	{
		IntroOutroMap1 io = Add<IntroOutroMap1>("IntroOutro");
		Transform root = io.transform;
		game.IntroOutro = io.gameObject;
		io.cameraIntro = Add<Camera>("CameraIntro", root, false).gameObject;
		io.cameraIntro2 = Add<Camera>("CameraIntro2", root, false).gameObject;
		io.cameraIntro3 = Add<Camera>("CameraIntro3", root, false).gameObject;
		MoveObjectToPosition travel = io.cameraIntro.AddComponent<MoveObjectToPosition>();
		travel.ObjectToMove = io.cameraIntro;
		travel.StartPosition = Obj("TravelFrom", root);
		travel.StartPosition.transform.position = new Vector3(-6, 3, 1010);
		travel.EndPosition = Obj("TravelTo", root);
		travel.EndPosition.transform.position = new Vector3(-3, 2, 1004);
		io.Train = Add<Animator>("Train", root).gameObject;
		io.TrainSound = Add<AudioSource>("TrainSound", root);
		io.Hero = Add<Animator>("Hero", root);

		TunelExplosion tunnel = io.outro = Add<TunelExplosion>("Tunnel", root);
		tunnel.BigStones = Obj("BigStones", tunnel.transform);
		tunnel.SmallStones = Obj("SmallStones", tunnel.transform, false);
		tunnel.Fire = Add<ParticleSystem>("Fire", tunnel.transform);
		tunnel.Smoke = Add<ParticleSystem>("Smoke", tunnel.transform);
		tunnel.CameraShake = Add<Animator>("CameraShake", tunnel.transform, false);
		tunnel.CameraShake.enabled = false;

		io.TextPlaceHolder = Add<TextMesh>("Subtitle", root, false);
		io.TextPlaceHolderShadow = Add<TextMesh>("SubtitleShadow", root, false);
		io.StartMissionText = new[] { "Here we go.", "End of the line. Everybody out." };
		io.EndMissionText = new[] { "Time to leave.", "Bring the tunnel down!" };
		io.StartMissionSounds = Voices("StartVoice", root, 2);
		io.EndMissionSounds = Voices("EndVoice", root, 2);
		io.StartSoundDelay = 1;
		io.EndSoundDelay = 1;

		SkipIntroButton skip = game.SkipIntroOutroButton.AddComponent<SkipIntroButton>();
		skip.gameController = game;
		skip.transform.position = new Vector3(550, -320, -10);
		skip.gameObject.AddComponent<BoxCollider>().size = new Vector3(200, 80, 1);
		game.showMissionComplete = Add<ShowMissionComplete>("MissionComplete");
		game.showMissionComplete.transform.position = new Vector3(0, 800, -14);
	}

	// Voice lines of about two seconds each.
	static AudioSource[] Voices(string name, Transform parent, int count)
	{
		AudioSource[] voices = new AudioSource[count];
		for (int i = 0; i < count; i++)
		{
			voices[i] = Add<AudioSource>(name + i, parent);
			voices[i].clip = new AudioClip { length = 2 };
		}
		return voices;
	}
}
