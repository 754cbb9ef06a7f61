using UnityEngine;

public static partial class Scenes
{
	static GameObject MissionPopupPane(MenuController menu)
	{
		return Obj("MissionPopup", menu.transform);
	}
}
