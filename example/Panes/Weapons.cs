using UnityEngine;

public static partial class Scenes
{
	static GameObject WeaponsPane(MenuController menu)
	{
		return Obj("Weapons", menu.transform);
	}
}
