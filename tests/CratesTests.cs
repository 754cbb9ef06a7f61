using UnityEngine;
using Xunit;

// Supply crates and barrels in a mission.
public class CratesTests : GameTest
{
	// What the menu leaves saved: the tutorial done, a gun equipped; the mission loaded behind the loading screen,
	// which pauses the game until the player closes it. The seed fixes the crate's draw.
	static GameController Mission(int gun, int seed)
	{
		Loadout(gun);
		UnityEngine.Random.seed = seed;
		LoadMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy);
		GameController.isPause = true;
		Run(0.5f);
		GameController.isPause = false;
		Run(1.1f);
		return Scenes.Mission;
	}

	// Fingers dragged on the left of the screen until the point is in the crosshair, as the player sees it.
	static void AimAt(Vector3 point)
	{
		Camera eye = Scenes.Mission.playercontroller.PlayerCamera;
		Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
		// At most ten drags, each measured again, until the point is within 2 pixels of the
		// centre.
		for (int i = 0; i < 10 && ((Vector2)eye.WorldToScreenPoint(point) - centre).magnitude > 2; i++)
			Look((Vector2)eye.WorldToScreenPoint(point) - centre);
	}

	// A finger on the fire button for a few frames.
	static void Fire()
	{
		Hold(Scenes.Mission.playercontroller.ShootSpritePosition, 0.1f);
	}

	[Fact]
	public void CrateShotOpenInTheFirstMissionThenEveryFifthAndABarrelBlowsUp()
	{
		// Gun 1 with seed 3 draws a crate in this mission.
		GameController game = Mission(1, 3);
		Crate crate = UnityEngine.Object.FindObjectOfType<Crate>();
		Assert.NotNull(crate);
		AimAt(crate.transform.position);
		Fire();
		// Unity's == sees a destroyed object as null; Assert.Null would not.
		Assert.True(crate == null);
		RewardText shown = UnityEngine.Object.FindObjectOfType<RewardText>();
		Assert.Equal(new[] { "+500", "CASH" }, new[] { shown.textMesh.text, shown.spriteRenderer.sprite.name });
		// No boot ran, so the balance started at zero and the crate's 500 is all of it.
		Assert.Equal(500, Silver);
		Run(1);
		Assert.True(shown == null);

		// The player aims at the barrel and waits for a zombie to come by; the barrel shot blows up and takes him down.
		Barrel barrel = UnityEngine.Object.FindObjectOfType<Barrel>();
		AimAt(barrel.transform.position);
		EnemyController zombie = null;
		// Up to 40 checks, 3 frames apart, for a zombie within 3 units of the barrel.
		for (int t = 0; t < 40 && zombie == null; t++)
		{
			Host.Frames(3);
			foreach (GameObject enemy in game.wavemanager.EnemysOnMap)
				if (enemy != null && Vector3.Distance(enemy.transform.position, barrel.transform.position) < 3)
					zombie = enemy.GetComponent<EnemyController>();
		}
		// Alive before the shot, so its death comes from the blast.
		Assert.True(zombie.HP > 0);
		Fire();
		Assert.True(barrel == null);
		Assert.True(zombie.HP <= 0);

		// No crate in the next four missions; the fifth brings one.
		for (int mission = 2; mission <= 6; mission++)
		{
			// Mission 6 is the fifth after the first, the only one with a crate.
			LoadMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy);
			Host.Frame();
			Assert.Equal(mission == 6, UnityEngine.Object.FindObjectOfType<Crate>() != null);
		}
	}

	// A rocket's blast beside the crate opens it too; a boost in it adds to the boosts owned.
	[Fact]
	public void RocketBlastOpensTheCrateAndItsBoostIsAdded()
	{
		Global.SetBoostAmount(BoostEnum.DOUBLE_CASH, 2);
		Mission(10, 2);
		Crate crate = UnityEngine.Object.FindObjectOfType<Crate>();
		// A quarter of the way from the crate to the player, on the ground: the rocket lands short
		// and only its blast reaches the crate.
		Vector3 shortOfIt = Vector3.Lerp(crate.transform.position, Scenes.Mission.playercontroller.transform.position, 0.25f);
		AimAt(new Vector3(shortOfIt.x, 0, shortOfIt.z));
		Fire();
		Run(2);
		Assert.True(crate == null);
		// 2 owned + 1 from the crate = 3.
		Assert.Equal(3, Global.GetBoostAmount(BoostEnum.DOUBLE_CASH));
	}
}
