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
		BoxCollider body = PrefabPart<BoxCollider>("Body", prefab);
		body.tag = "Body";
		body.transform.localPosition = new Vector3(0, 2, 0);
		body.size = new Vector3(2, 4, 1.2f);
		BoxCollider head = PrefabPart<BoxCollider>("Head", prefab);
		head.tag = "Head";
		head.transform.localPosition = new Vector3(0, 4.5f, 0);
		head.size = new Vector3(1, 1, 1);
		boss.BodyShotPlaceHolder = body.gameObject;
		boss.HeadShotPlaceHolder = head.gameObject;
		boss.HPBarBG = PrefabObj("HPBarBG", prefab);
		boss.HPBar = PrefabObj("HPBar", prefab);
		boss.ThrowPosition = PrefabObj("ThrowPosition", prefab);
		boss.particle = boss.HeadShotParticle = Host.Prefab("BossBlood");
		ThrowObject stone = Host.Prefab("BossStone").AddComponent<ThrowObject>();
		stone.Object = PrefabObj("Stone", stone.gameObject);
		stone.animationCurve = new AnimationCurve();
		stone.DestroyParticle = boss.particle;
		stone.gameObject.AddComponent<SphereCollider>();
		boss.ThrowObject = stone.gameObject;
		return prefab;
	}
}
