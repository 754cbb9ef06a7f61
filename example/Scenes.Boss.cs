using UnityEngine;

// The boss fight in a mission scene: the two boss prefabs (GameController spawns Bosses[mission % 2]) and the
// place they come in, straight ahead of the player: the boss jumps to the player's z - 4 and back to z - 17.
public static partial class Scenes
{
	static void Bosses(GameController game)
	{
		game.BossSpawnPlaceHolder = Obj("BossSpawnPlaceHolder");
		game.BossSpawnPlaceHolder.transform.position = new Vector3(0, 0, 975);
		game.Bosses = new[] { Boss(0), Boss(1) };
	}

	// A boss: a big body and a head to shoot, its HP bar, and the stone it throws.
	static GameObject Boss(int i)
	{
		GameObject prefab = Host.Prefab("Boss" + i);
		BossController boss = prefab.AddComponent<BossController>();
		boss.renderer = prefab.AddComponent<MeshRenderer>();
		boss.anim = prefab.AddComponent<Animator>();
		boss.loop = new AnimationCurve();
		boss.BodyShotPlaceHolder = HitBox("Body", prefab, new Vector3(0, 2, 0), new Vector3(2, 4, 1.2f)).gameObject;
		boss.HeadShotPlaceHolder = HitBox("Head", prefab, new Vector3(0, 4.5f, 0), new Vector3(1, 1, 1)).gameObject;
		boss.HPBarBG = PrefabObj("HPBarBG", prefab);
		boss.HPBar = PrefabObj("HPBar", prefab);
		boss.ThrowPosition = PrefabObj("ThrowPosition", prefab);
		boss.particle = boss.HeadShotParticle = Host.Prefab("BossBlood");
		boss.ThrowObject = Thrown("BossStone", boss.particle);
		return prefab;
	}
}
