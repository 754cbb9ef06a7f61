using UnityEngine;

public static partial class Scenes
{
	static GameObject GalleryPane(MenuController menu)
	{
		return Obj("Gallery", menu.transform);
	}
}
