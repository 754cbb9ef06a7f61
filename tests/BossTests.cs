using UnityEngine;
using Xunit;

// The boss fight: the boss of the pin comes, white (immune) and red (vulnerable) in turn, jumps, strikes and throws
// among its zombies; killed, it moves the boss counter on to the next boss.
public class BossTests : GameTest
{
	[Fact]
	public void SecondBossKilledWhileRedThenThirdBossKillsThePlayer()
	{
		// The first boss killed and five missions won since: the map's boss pin is the second boss.
		// The player has the PPSH-41 drum, fully upgraded.
		UnityEngine.Random.seed = 7;
		Loadout(15);
		DistributedPrefs.SetInt("Gun15UpgradeLv", 5);
		DistributedPrefs.SetInt("GetBossMission", 2);
		PlayerPrefs.SetInt("MissionToBoss", 0);
		GameController game = StartMission(MissionData.GetBossMission(), GameModeEnum.KillBoss, GameDifficultyEnum.Hard, 1);
		BossController boss = game.BossToKill;
		Assert.Equal(": BOSS", game.guicontroller.GameRequirement.text);
		Assert.StartsWith("Boss0", boss.name);
		Assert.Equal(600, boss.HP);
		Assert.Equal(Color.white, boss.renderer.material.color);

		// White, it takes the shots unhurt; it jumps at the player and strikes; red, the shots kill it.
		PlayerController player = game.playercontroller;
		Hold(player.ShootSpritePosition, 1);
		// Hits counted, so the unchanged HP shows immunity, not missed shots.
		Assert.True(game.Hits > 0);
		Assert.Equal(600, boss.HP);
		Look(new Vector2(0, 60));
		while (boss.Immune)
			Run(0.1f);
		Assert.Equal(Color.red, boss.renderer.material.color);
		// The jump lands the boss in front of the player, as the side-entry test checks too.
		Assert.InRange(boss.transform.position.z, 994, 996);
		FireUntil(() => Ended, 20);
		Assert.Equal(0, boss.HP);
		// The strike hurt the player before the boss died.
		Assert.True(game.playercontroller.HP < 100);
		Assert.True(game.gameplayMissionStatus.BlueFade.activeSelf);
		Run(6);
		// Won at 87 HP: the boss table's 12000 silver, half of it again as the bonus line shows.
		Assert.Equal(new[] { "18000", "+ 6000" }, new[] { game.gameplayMissionStatus.RewardSilverCoins.text, game.gameplayMissionStatus.Bonus.text });
		// S-4: the next boss pin is the third boss (the counter was stuck at 2).
		Assert.Equal(new[] { 3, 1, 4 }, new[] { MissionData.GetBossMission(), Global.BossKilled, Global.MissionToBoss });

		// The third boss: the player doesn't shoot; its blows, stones and zombies kill him, and the boss stays.
		game = StartMission(MissionData.GetBossMission(), GameModeEnum.KillBoss, GameDifficultyEnum.Hard, 1);
		Assert.StartsWith("Boss1", game.BossToKill.name);
		Assert.Equal(900, game.BossToKill.HP);
		// Up to 90 seconds for the boss to bring the player to the revive offer.
		RunUntil(() => game.Revive.activeSelf, 90);
		Assert.Equal(0, game.playercontroller.HP);
		// Refusing the revive ends the mission as a loss.
		Press(game.Revive, "Cancel");
		Run(2);
		Assert.True(Ended);
		Assert.Equal(900, game.BossToKill.HP);
		Assert.True(game.gameplayMissionStatus.RedFade.activeSelf);
		// A loss leaves the boss pin and the kill count where they were.
		Assert.Equal(new[] { 3, 1 }, new[] { MissionData.GetBossMission(), Global.BossKilled });
	}

	// A boss that comes in off to the player's side (placed as it spawns, before it turns to him): its jump lands in front of him.
	[Fact]
	public void BossComingInFromTheSideJumpsToThePlayer()
	{
		UnityEngine.Random.seed = 7;
		Loadout(15);
		DistributedPrefs.SetInt("GetBossMission", 2);
		PlayerPrefs.SetInt("MissionToBoss", 0);
		LoadMission(MissionData.GetBossMission(), GameModeEnum.KillBoss, GameDifficultyEnum.Hard);
		// One frame so the boss exists, then it is moved before it turns to the player.
		Host.Frame();
		BossController boss = Scenes.Mission.BossToKill;
		// Twelve units to the side and short of the landing spot's depth.
		boss.transform.position = new Vector3(12, 0, 985);
		Run(3);
		// Wherever it starts, the jump lands straight in front of the player.
		Assert.InRange(boss.transform.position.x, -1, 1);
		Assert.InRange(boss.transform.position.z, 994, 996);
	}
}
