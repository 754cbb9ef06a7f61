using UnityEngine;
using Xunit;

// The mission intro and outro: the first play of a mission scene opens with the train coming in (camera cuts, a
// voice line with subtitles), the first win of it closes with the "mission complete" banner and the train leaving
// as the tunnel blows up; either can be skipped.
public class IntroOutroTests : GameTest
{
	[Fact]
	public void IntroPlaysOnceOutroAtTheFirstWin()
	{
		// The seed fixes the zombies' draws, so the banner falls inside the limit below the same
		// way every run.
		UnityEngine.Random.seed = 7;
		Loadout(15);
		DistributedPrefs.SetInt("Gun15UpgradeLv", 5);
		Unibiller.CreditBalance("NormalCoins", 10000);
		LoadMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Easy, playedBefore: false);
		Run(1);
		GameController game = Scenes.Mission;
		IntroOutroMap1 io = game.IntroOutro.GetComponent<IntroOutroMap1>();
		PlayerController player = game.playercontroller;
		string scene = Application.loadedLevelName;

		// The intro: the player waits, the train comes in under three cameras in turn, a voice line is subtitled.
		Assert.Equal(1, PlayerPrefs.GetInt(scene));
		// Times from the load: first camera at 1 s, subtitle by 1.5 s, second camera at 3.5 s,
		// third at 5.5 s, mission under way by 10.5 s.
		Assert.True(game.SkipIntroOutroButton.activeSelf);
		Assert.False(player.gameObject.activeSelf || game.guicontroller.gameObject.activeSelf);
		Assert.True(io.cameraIntro.activeSelf);
		Assert.Equal("Intro", io.Train.GetComponent<Animator>().lastPlayedState);
		Run(0.5f);
		Assert.True(io.TextPlaceHolder.gameObject.activeSelf);
		Assert.Contains(io.TextPlaceHolder.text, io.StartMissionText);
		Run(2);
		Assert.Equal(new[] { false, true, false }, new[] { io.cameraIntro.activeSelf, io.cameraIntro2.activeSelf, io.cameraIntro3.activeSelf });
		Run(2);
		Assert.True(io.cameraIntro3.activeSelf);
		Run(5);
		Assert.True(player.gameObject.activeSelf && game.guicontroller.gameObject.activeSelf && game.wavemanager.gameObject.activeSelf);
		Assert.False(game.SkipIntroOutroButton.activeSelf || io.cameraIntro3.activeSelf);

		// The minute survived, firing: the banner comes down with the win sound, then the outro.
		Transform banner = game.showMissionComplete.transform;
		// The 75-second limit leaves room past the survived minute for the banner to start down.
		FireUntil(() => banner.position.y <= 700, 75);
		Run(1.5f);
		// 1.5 s later the banner sits at rest at (0, 0, -14) and the win sound plays.
		Assert.Equal(new Vector3(0, 0, -14), banner.position);
		Assert.True(game.Win.isPlaying);
		// The scene's key goes from 1 (intro seen) to 2 at the win.
		Assert.Equal(2, PlayerPrefs.GetInt(scene));
		Run(1);
		Assert.False(banner.gameObject.activeSelf || player.gameObject.activeSelf);
		Assert.True(game.SkipIntroOutroButton.activeSelf && io.outro.CameraShake.gameObject.activeSelf);
		Run(1);
		Assert.Contains(io.TextPlaceHolder.text, io.EndMissionText);

		// Escape skips the rest: the end screen of a win, the tunnel blown up behind the train.
		Host.PressKey(KeyCode.Escape);
		// A tenth of a second is enough for the skip button to hide; the end screen needs the 1.5
		// s after.
		Run(0.1f);
		Assert.False(game.SkipIntroOutroButton.activeSelf);
		Run(1.5f);
		Assert.True(game.gameplayMissionStatus.gameObject.activeSelf && game.gameplayMissionStatus.BlueFade.activeSelf);
		Assert.True(io.outro.Fire.isPlaying && io.outro.SmallStones.activeSelf);

		// Played again, the mission starts at once.
		LoadMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Easy, playedBefore: false);
		// Same arguments as the first load, so only what the first play saved keeps the intro from
		// playing.
		Run(1);
		Assert.True(Scenes.Mission.playercontroller.gameObject.activeSelf);
		Assert.False(Scenes.Mission.SkipIntroOutroButton.activeSelf);
	}

	// The skip button starts the mission at once, the only time: the intro's later camera cuts don't come back
	// (they were left running), and its timer doesn't start the mission over.
	[Fact]
	public void SkippedIntroStaysSkipped()
	{
		Loadout(15);
		LoadMission(1, GameModeEnum.SurviveMode, GameDifficultyEnum.Easy, playedBefore: false);
		Run(1);
		GameController game = Scenes.Mission;
		IntroOutroMap1 io = game.IntroOutro.GetComponent<IntroOutroMap1>();
		Tap(game.SkipIntroOutroButton, 0.5f);
		Assert.True(game.playercontroller.gameObject.activeSelf && game.guicontroller.gameObject.activeSelf && game.wavemanager.gameObject.activeSelf);
		// The skipped train is put at (0, 0, -1) with its animator on "Empty", so the intro
		// animation no longer moves it.
		Assert.Equal(new Vector3(0, 0, -1), io.Train.transform.position);
		Assert.Equal("Empty", io.Train.GetComponent<Animator>().lastPlayedState);
		// Ten seconds from the skip at 1.5 s run past 10.5 s, when the intro's own schedule would
		// end.
		for (int t = 0; t < 10; t++)
		{
			Run(1);
			Assert.False(io.cameraIntro.activeSelf || io.cameraIntro2.activeSelf || io.cameraIntro3.activeSelf);
		}
		// About ten and a half seconds have passed since the skip: 60 − 10.5 leaves near 49.5,
		// where a timer started over would read near 60.
		Assert.InRange(game.TimeToSurvive, 48, 50);
		Assert.Equal(100, game.playercontroller.HP);
	}

	// A camera switcher as composed in a scene: each object stays its own time, then the next shows.
	[Fact]
	public void SwitcherShowsEachObjectItsOwnTime()
	{
		GameObjectSwitcher switcher = new GameObject("Cameras").AddComponent<GameObjectSwitcher>();
		switcher.GameObjects = new[] { new GameObject("Camera0"), new GameObject("Camera1"), new GameObject("Camera2") };
		switcher.Time = new[] { 1f, 1f, 1f };
		// At 1.5 s the first object's second is over and the second shows; at 2.5 s the third.
		Run(1.5f);
		Assert.True(switcher.GameObjects[1].activeSelf);
		Run(1);
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(switcher.GameObjects, g => g.activeSelf));
	}

	// A fading switcher as composed in a scene: each object, hidden at the start, shows and fades in at its time.
	[Fact]
	public void FadeControllerShowsAndFadesInEachObjectAtItsTime()
	{
		GameObjectFadeController fader = new GameObject("Fader").AddComponent<GameObjectFadeController>();
		SpriteRenderer[] shots = { new GameObject("Shot0").AddComponent<SpriteRenderer>(), new GameObject("Shot1").AddComponent<SpriteRenderer>() };
		// At 0.1 s neither time is reached; by 1.6 s the first shows at full alpha; by 3.1 s the
		// second shows and the first is back at alpha 0.
		fader.GameObjectWithTime = new[] { new GameObjectWithTime { gameObject = shots[0].gameObject, time = 0.5f }, new GameObjectWithTime { gameObject = shots[1].gameObject, time = 2 } };
		foreach (SpriteRenderer shot in shots)
			shot.color = new Color(1, 1, 1, 0);
		Run(0.1f);
		Assert.False(shots[0].gameObject.activeSelf || shots[1].gameObject.activeSelf);
		Run(1.5f);
		Assert.True(shots[0].gameObject.activeSelf);
		Assert.Equal(1f, shots[0].color.a);
		Run(1.5f);
		Assert.True(shots[1].gameObject.activeSelf);
		Assert.Equal(new[] { 0f, 1f }, new[] { shots[0].color.a, shots[1].color.a });
	}

	// A hand shake left at its default count of big cycles (none) starts and shakes the object about its place.
	[Fact]
	public void HandShakeWithNoBigCyclesShakes()
	{
		HandShakev2 shake = new GameObject("Hand").AddComponent<HandShakev2>();
		shake.MnoznikPos = 1;
		shake.MnoznikRot = 1;
		bool moved = false;
		for (int i = 0; i < 60; i++)
		{
			Host.Frame();
			moved |= shake.transform.position != Vector3.zero;
		}
		// Checked before the movement, so an error thrown with zero big cycles fails here first.
		NoExceptions();
		Assert.True(moved);
	}
}
