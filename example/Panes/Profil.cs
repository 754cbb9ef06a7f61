using UnityEngine;

public static partial class Scenes
{
	static GameObject ProfilPane(MenuController menu)
	{
		return Obj("Profil", menu.transform);
	}
}
