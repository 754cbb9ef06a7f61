using UnityEngine;

public static partial class Scenes
{
	static GameObject MercenariesPane(MenuController menu)
	{
		return Obj("Mercenaries", menu.transform);
	}
}
