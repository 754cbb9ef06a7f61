using UnityEngine;

public static partial class Scenes
{
	static GameObject ShopPane(MenuController menu)
	{
		return Obj("Shop", menu.transform);
	}
}
