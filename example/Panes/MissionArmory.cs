using UnityEngine;

public static partial class Scenes
{
	static GameObject MissionArmoryPane(MenuController menu)
	{
		return Obj("MissionArmory", menu.transform);
	}
}
