using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

// A fresh run of the game in a temporary prefs folder, with every scene registered.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// A folder of its own per test, so no test reads another's prefs.
	/// </summary>
	protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(Prefs);
		// Statics reset before the scenes are registered, so they start from a new process's
		// state.
		NewProcess();
		Scenes.Setup(Prefs);
	}

	// The game's static state as a new process has it (the tests share one process):
	// each type's static fields cleared and its static initializer run again.
	static void NewProcess()
	{
		foreach (Type type in typeof(Global).Assembly.GetTypes())
		{
			// An open generic type has no static fields to set and no initializer to run.
			if (type.ContainsGenericParameters)
				continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, null);
			if (type.TypeInitializer != null)
			{
				// A call emitted into a method of the type's module, with visibility checks
				// skipped, runs the type initializer again.
				DynamicMethod rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
	}

	// A later start of the game: the same prefs, a new process.
	protected void Restart()
	{
		// Saved first, so the new process reads what this one wrote.
		PlayerPrefs.Save();
		NewProcess();
		Scenes.Setup(Prefs);
	}

	/// <summary>
	/// The balances are read as whole coins.
	/// </summary>
	protected static int Silver { get { return (int)Unibiller.GetCurrencyBalance("NormalCoins"); } }
	protected static int Gold { get { return (int)Unibiller.GetCurrencyBalance("GoldCoins"); } }

	// Runs `seconds` and asserts that no script threw.
	protected static void Run(float seconds)
	{
		Host.Run(seconds);
		NoExceptions();
	}

	protected static void NoExceptions()
	{
		// The message lists every exception the scripts threw.
		Assert.True(Host.Exceptions.Count == 0, string.Join("\n", Host.Exceptions));
	}

	// Frames until `done` (at most `seconds`); asserts that it came and that no script threw.
	protected static void RunUntil(Func<bool> done, float seconds)
	{
		// At most seconds ÷ frame time frames, checking `done` before each.
		for (int i = 0; i < seconds / Host.FrameTime && !done(); i++)
			Host.Frame();
		NoExceptions();
		// Fails the test if the time ran out first.
		Assert.True(done());
	}

	// A later start past the tutorial, booted to the menu; the day's reward taken unless told.
	protected void BootPastTutorial(bool rewardTaken = true)
	{
		DistributedPrefs.SetInt("TutorialDone", 1);
		if (rewardTaken)
			PlayerPrefs.SetString("LastTakenDailyReward", DateTime.Now.Date.ToString());
		Restart();
		Scenes.Boot(s => { });
		NoExceptions();
	}

	protected static PopupController Popups { get { return PopupController.instance; } }

	// A tap on something shown, then `seconds` for the touch lock it set (and what it slides) to run out.
	protected static void Tap(GameObject go, float seconds = 1)
	{
		Collider box = go.GetComponent<Collider>();
		// The collider's centre where there is one; only x is checked, so a pane slid off sideways
		// fails the check.
		float x = Camera.main.WorldToScreenPoint(box != null ? box.bounds.center : go.transform.position).x;
		Assert.True(go.activeInHierarchy && x > 0 && x < Screen.width, go.name + " is not shown");
		Host.Tap(go);
		Run(seconds);
	}

	// A tap on a popup's (or pane's) button by its name.
	protected static void Press(GameObject popup, string button, float seconds = 1)
	{
		Tap(popup.transform.Find(button).gameObject, seconds);
	}

	// A buy popup showing `amount`, confirmed.
	protected static void Confirm(GameObject popup, string amount)
	{
		Assert.True(popup.activeSelf);
		// First throws if the popup has no "Amount" text.
		Assert.Equal(amount, popup.GetComponentsInChildren<TextMesh>().First(t => t.name == "Amount").text);
		Press(popup, "OK");
	}

	/// <summary>
	/// First throws if no pin has that number.
	/// </summary>
	protected static MissionOnMapv2 Pin(int nr) { return UnityEngine.Object.FindObjectOfType<MissionController>().missionOnMapv2.First(p => p.NrTxt == nr); }

	// The map's pin of mission `nr`, then its popup's Play: the armory.
	protected static MissionArmory OpenArmory(int nr = 1)
	{
		// Two seconds for the pin's popup to open.
		Tap(Pin(nr).gameObject, 2);
		Press(Scenes.MenuHub.MissionPopup.GetComponent<MissionPopup>().Popup, "Play");
		return Scenes.MenuHub.MissionArmory.GetComponent<MissionArmory>();
	}

	// What the menu, the weapons pane and the armory leave saved for a mission: the tutorial done, the guns equipped.
	protected static void Loadout(int primary, int secondary = 0)
	{
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.SetInt("GrenadeHint", 1);
		// The secondary slot is unlocked only when a secondary gun is given.
		DistributedPrefs.SetInt("SecondaryWeaponUnlocked", secondary > 0 ? 1 : 0);
		PlayerPrefs.SetInt("PrimaryWeapon", primary);
		PlayerPrefs.SetInt("SecondaryWeapon", secondary);
	}

	// A mission started as the map, the armory and the loading screen leave it: the mission chosen, the loader closed.
	// The loadout is what the saved keys hold. The scene was played before (its intro and outro are over),
	// unless `playedBefore` is false: then its saved key decides.
	protected static void LoadMission(int mission, GameModeEnum mode, GameDifficultyEnum difficulty, bool playedBefore = true)
	{
		// Set from the saved key, as the menu sets it.
		MenuController.IsTutorial = DistributedPrefs.GetInt("TutorialDone", 0) == 0;
		MissionData.StartMission(mission, mission, difficulty, mode);
		// Clears a pause an earlier mission left.
		GameController.isPause = false;
		if (playedBefore)
			PlayerPrefs.SetInt(MissionData.MissionScenes[0], 2);
		Application.LoadLevel(MissionData.MissionScenes[0]);
	}

	// The mission loaded as the loading screen leaves it, then `seconds` run.
	protected static GameController StartMission(int mission, GameModeEnum mode, GameDifficultyEnum difficulty, float seconds)
	{
		LoadMission(mission, mode, difficulty);
		Run(seconds);
		return Scenes.Mission;
	}

	protected static bool Ended { get { return Scenes.Mission.gameplayMissionStatus.gameObject.activeSelf; } }

	// A finger on a HUD object for `seconds` (at least a frame): it begins, stays, then lifts.
	protected static void Hold(GameObject go, float seconds = 0)
	{
		Vector2 at = Camera.main.WorldToScreenPoint(go.transform.position);
		// Unscaled time, so a pause or a time scale does not change how long the finger stays.
		double end = Time.unscaledTime + seconds;
		TouchPhase phase = TouchPhase.Began;
		// At least one frame even when `seconds` is 0; only the first frame is Began.
		do
		{
			Host.SetTouches(new Touch { position = at, phase = phase });
			phase = TouchPhase.Stationary;
			Host.Frame();
		} while (Time.unscaledTime + 1e-6 < end);
		// No touches: the finger lifts.
		Host.SetTouches();
		NoExceptions();
	}

	// A finger dragged on the left of the screen by `by`: sideways the player turns, up he looks up.
	protected static void Look(Vector2 by)
	{
		Vector2 from = new Vector2(400, 400);
		Host.SetTouches(new Touch { position = from, phase = TouchPhase.Began });
		Host.Frame();
		for (int i = 0; i < 15; i++)
		{
			Host.SetTouches(new Touch { position = from + by, phase = TouchPhase.Moved });
			Host.Frame();
		}
		Host.SetTouches();
		NoExceptions();
	}

	// Fires while a live zombie is in the crosshair (a player stops shooting the dead) until the mission ends,
	// buying a clip whenever the button for it shows.
	protected static void Fight(float seconds)
	{
		PlayerController player = Scenes.Mission.playercontroller;
		for (double end = Time.unscaledTime + seconds; Time.unscaledTime < end && !Ended;)
		{
			if (player.BuyAmmoGO.ButtonBuyAmmo.activeSelf)
				Hold(player.BuyAmmoGO.gameObject);
			RaycastHit hit;
			Ray aim = player.PlayerCamera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
			// The root of what was hit, so a hit on a body part finds the zombie's controller.
			EnemyController zombie = Physics.Raycast(aim, out hit) ? hit.transform.root.GetComponent<EnemyController>() : null;
			if (zombie != null && zombie.HP > 0)
				Hold(player.ShootSpritePosition);
			else
				Run(Host.FrameTime);
		}
	}

	// Holds the fire button a second at a time, wherever the player looks, until `done` (at most `seconds`),
	// buying a clip whenever the button for it shows and reloading an empty gun.
	protected static void FireUntil(Func<bool> done, int seconds)
	{
		PlayerController player = Scenes.Mission.playercontroller;
		for (int t = 0; t < seconds && !done(); t++)
		{
			Hold(player.ShootSpritePosition, 1);
			if (player.BuyAmmoGO.ButtonBuyAmmo.activeSelf)
				Hold(player.BuyAmmoGO.gameObject);
			if (player.PrimaryGun.Ammo == 0)
				Hold(player.ReloadGO.gameObject);
		}
		Assert.True(done());
	}

	public void Dispose()
	{
		// The host is reset before the folder goes, so nothing writes into it afterwards.
		Host.Reset(null);
		Directory.Delete(Prefs, true);
	}
}
