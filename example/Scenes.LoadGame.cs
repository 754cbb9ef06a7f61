using UnityEngine;

// "LoadGame": the loading screen between the menu and a mission.
public static partial class Scenes
{
	static void LoadGame()
	{
		MainCamera();
	}
}
