using UnityEngine;

public static partial class Scenes
{
	static GameObject SlotsPane(MenuController menu)
	{
		return Obj("Slots", menu.transform);
	}
}
