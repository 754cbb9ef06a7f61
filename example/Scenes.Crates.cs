using UnityEngine;

// A mission's supply crate and barrel, on the ground ahead of the player (below the line of fire), the barrel by the
// zombies' path: the crate, when its mission brings one, with the chances of its supplies and the "+N" it shows when
// shot open.
public static partial class Scenes
{
	static void Crates(GameController game)
	{
		CrateController crates = Add<CrateController>("CrateController");
		crates.gameController = game;
		crates.CratePlaceHolders = Obj("CratePlaceHolder", crates.transform);
		Transform player = game.playercontroller.transform;
		crates.CratePlaceHolders.transform.position = player.TransformPoint(new Vector3(0, 0.5f, 8));
		crates.supplys = new[]
		{
			Supply(ItemEnum.CASH, 500, 0.3f),
			Supply(ItemEnum.GOLD, 3, 0.15f),
			Supply(ItemEnum.GRANADE, 2, 0.15f),
			Supply(ItemEnum.MEDKIT, 2, 0.15f),
			Supply(ItemEnum.DOUBLE_CASH, 1, 0.125f),
			Supply(ItemEnum.DOUBLE_EXPERIENCE, 1, 0.125f),
		};
		Crate crate = Host.Prefab("Crate").AddComponent<Crate>();
		crate.gameObject.AddComponent<BoxCollider>();
		crate.ExplodeFXPrefab = Host.Prefab("CrateExplosion");
		RewardText reward = Host.Prefab("RewardText").AddComponent<RewardText>();
		reward.textMesh = reward.gameObject.AddComponent<TextMesh>();
		reward.spriteRenderer = PrefabPart<SpriteRenderer>("Icon", reward.gameObject);
		crate.RewardTextPrefab = reward.gameObject;
		crates.CratePrefab = crate.gameObject;

		Barrel barrel = Add<Barrel>("Barrel");
		barrel.transform.position = player.TransformPoint(new Vector3(1.5f, 0.5f, 14));
		barrel.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1, 0.8f);
		barrel.gameController = game;
		barrel.ExplodeFXPrefab = Host.Prefab("BarrelExplosion");
	}

	static Supply Supply(ItemEnum item, int amount, float probability)
	{
		return new Supply { itemEnum = item, Amount = amount, probability = probability, sprite = new Sprite { name = item.ToString() } };
	}
}
