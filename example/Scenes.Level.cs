using UnityEngine;

// A mission scene ("Level_*"): the player, the HUD, the spawners and the game controller.
public static partial class Scenes
{
	static void Level()
	{
		MainCamera();
	}
}
