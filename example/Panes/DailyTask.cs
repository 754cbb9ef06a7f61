using UnityEngine;

public static partial class Scenes
{
	static GameObject DailyTaskPane(MenuController menu)
	{
		return Obj("DailyTask", menu.transform);
	}
}
