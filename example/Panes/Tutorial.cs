using UnityEngine;

// The menu's tutorial pages 0–13, shown one at a time by the MenuController on a first run. Pages 4 and 6 come
// over the buy popup of the weapon being unlocked or upgraded: their `Button` over its OK confirms the purchase.
public static partial class Scenes
{
	static GameObject[] TutorialPages(MenuController menu)
	{
		GameObject[] pages = new GameObject[14];
		for (int i = 0; i < pages.Length; i++)
			pages[i] = Obj("TutorialPage" + i, menu.transform, false);
		foreach (int i in new[] { 4, 6 })
			MethodButton("OK", pages[i].transform, new Vector3(-100, -150, -20), menu.popupController, "Button1");
		return pages;
	}
}
