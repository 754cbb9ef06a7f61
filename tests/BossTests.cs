using UnityEngine;
using Xunit;

// The boss fight: the boss of the pin comes, white (immune) and red (vulnerable) in turn, jumps, strikes and throws
// among its zombies; killed, it moves the boss counter on to the next boss.
public class BossTests : GameTest
{
	static bool Ended { get { return Scenes.Mission.gameplayMissionStatus.gameObject.activeSelf; } }

	// A finger on a HUD button for `seconds` (at least a frame).
	static void Hold(GameObject button, float seconds = 0)
	{
		Vector2 at = Camera.main.WorldToScreenPoint(button.transform.position);
		double end = Time.unscaledTime + seconds;
		TouchPhase phase = TouchPhase.Began;
		do
		{
			Host.SetTouches(new Touch { position = at, phase = phase });
			phase = TouchPhase.Stationary;
			Host.Frame();
		} while (Time.unscaledTime + 1e-6 < end);
		Host.SetTouches();
		NoExceptions();
	}

	// A finger dragged up on the left of the screen raises the aim.
	static void LookUp(float dy)
	{
		Vector2 from = new Vector2(400, 300);
		Host.SetTouches(new Touch { position = from, phase = TouchPhase.Began });
		Host.Frame();
		for (int i = 0; i < 15; i++)
		{
			Host.SetTouches(new Touch { position = from + new Vector2(0, dy), phase = TouchPhase.Moved });
			Host.Frame();
		}
		Host.SetTouches();
	}

	[Fact]
	public void SecondBossKilledWhileRedThenThirdBossKillsThePlayer()
	{
		// The first boss killed and five missions won since: the map's boss pin is the second boss.
		// The player has the PPSH-41 drum, fully upgraded.
		UnityEngine.Random.seed = 7;
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.SetInt("GetBossMission", 2);
		PlayerPrefs.SetInt("MissionToBoss", 0);
		PlayerPrefs.SetInt("PrimaryWeapon", 15);
		DistributedPrefs.SetInt("Gun15UpgradeLv", 5);
		Scenes.StartMission(MissionData.GetBossMission(), GameModeEnum.KillBoss, GameDifficultyEnum.Hard);
		Run(1);
		GameController game = Scenes.Mission;
		BossController boss = game.BossToKill;
		Assert.Equal(": BOSS", game.guicontroller.GameRequirement.text);
		Assert.StartsWith("Boss0", boss.name);
		Assert.Equal(600, boss.HP);
		Assert.Equal(Color.white, boss.renderer.material.color);

		// White, it takes the shots unhurt; it jumps at the player and strikes; red, the shots kill it.
		PlayerController player = game.playercontroller;
		Hold(player.ShootSpritePosition, 1);
		Assert.True(game.Hits > 0);
		Assert.Equal(600, boss.HP);
		LookUp(60);
		while (boss.Immune)
			Run(0.1f);
		Assert.Equal(Color.red, boss.renderer.material.color);
		Assert.InRange(boss.transform.position.z, 994, 996);
		for (int t = 0; t < 20 && !Ended; t++)
		{
			Hold(player.ShootSpritePosition, 1);
			if (player.PrimaryGun.Ammo == 0)
				Hold(player.ReloadGO.gameObject);
		}
		Assert.True(Ended);
		Assert.Equal(0, boss.HP);
		Assert.True(game.playercontroller.HP < 100);
		Assert.True(game.gameplayMissionStatus.BlueFade.activeSelf);
		// S-4: the next boss pin is the third boss (the counter was stuck at 2).
		Assert.Equal(new[] { 3, 1, 4 }, new[] { MissionData.GetBossMission(), Global.BossKilled, Global.MissionToBoss });

		// The third boss: the player doesn't shoot; its blows, stones and zombies kill him, and the boss stays.
		Scenes.StartMission(MissionData.GetBossMission(), GameModeEnum.KillBoss, GameDifficultyEnum.Hard);
		Run(1);
		game = Scenes.Mission;
		Assert.StartsWith("Boss1", game.BossToKill.name);
		Assert.Equal(900, game.BossToKill.HP);
		for (int t = 0; t < 90 && !game.Revive.activeSelf; t++)
			Run(1);
		Assert.Equal(0, game.playercontroller.HP);
		Host.Tap(game.Revive.transform.Find("Cancel").gameObject);
		Run(3);
		Assert.True(Ended);
		Assert.Equal(900, game.BossToKill.HP);
		Assert.True(game.gameplayMissionStatus.RedFade.activeSelf);
		Assert.Equal(new[] { 3, 1 }, new[] { MissionData.GetBossMission(), Global.BossKilled });
	}
}
