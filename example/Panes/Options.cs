using UnityEngine;

public static partial class Scenes
{
	static GameObject OptionsPane(MenuController menu)
	{
		return Obj("Options", menu.transform);
	}
}
