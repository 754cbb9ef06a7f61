using UnityEngine;

// The mission scene's mercenaries: the five prefabs (one per MERCENARIES id, its skill set in the Inspector),
// the place beside the player where the hired one stands, and the HUD button that heals it with a medkit.
public static partial class Scenes
{
	static readonly MercenaryEnumSkill[] MercenarySkills = { MercenaryEnumSkill.NONE, MercenaryEnumSkill.HEALTH_REGENERATION,
		MercenaryEnumSkill.REDUCE_DAMAGE, MercenaryEnumSkill.DAMAGE_BONUS, MercenaryEnumSkill.EXTRA_CASH };

	static void Mercenaries(GameController game)
	{
		game.MerceneryPlaceHolder = Obj("MercenaryPlace");
		game.MerceneryPlaceHolder.transform.position = new Vector3(1.5f, 0, 1000.5f);
		game.Mercerys = new GameObject[MercenarySkills.Length];
		for (int i = 0; i < game.Mercerys.Length; i++)
		{
			GameObject prefab = game.Mercerys[i] = Host.Prefab("Mercenary" + (i + 1));
			MercenaryAIController mercenary = prefab.AddComponent<MercenaryAIController>();
			mercenary.ID = i + 1;
			mercenary.mercenaryEnum = (MercenaryEnum)i;
			mercenary.mercenaryEnumSkill = MercenarySkills[i];
			mercenary.animator = prefab.AddComponent<Animator>();
			mercenary.BarHP = PrefabObj("BarHP", prefab);
			mercenary.HPBarBG = PrefabObj("HPBarBG", mercenary.BarHP);
			mercenary.HPBar = PrefabObj("HPBar", mercenary.BarHP);
		}

		game.HealMercenaryButton = Button<MercenaryHealButton>("HealMercenary", game.guicontroller.GameInterface.transform, new Vector3(-550, 150, 0), false).gameObject;
		game.HealMercenaryButton.GetComponent<MercenaryHealButton>().gameController = game;
	}
}
