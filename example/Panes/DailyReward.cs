/*
 * Builds the daily reward pane under the menu: a controller with five star sprites, a fade, a
 * tutorial object, a sound source and a book that holds the close button, which gets the menu's
 * reference.
 */
using UnityEngine;

// The daily reward pane (the book of five stars).
public static partial class Scenes
{
	static GameObject DailyRewardPane(MenuController menu)
	{
		DailyRewardController daily = Add<DailyRewardController>("DailyReward", menu.transform);
		daily.Stars = new SpriteRenderer[5];
		for (int i = 0; i < daily.Stars.Length; i++)
			daily.Stars[i] = Add<SpriteRenderer>("Star" + i, daily.transform);
		daily.Fadetutorial = Obj("Fadetutorial", daily.transform, false);
		daily.ShowHideAudio = Add<AudioSource>("Audio", daily.transform);
		daily.Book = Obj("Book", daily.transform);
		Button<CloseRewardPaneButton>("Close", daily.Book.transform, new Vector3(0, -300, -10)).menucontroller = menu;
		// Set after the close button is parented to the book, so the button moves down with it.
		daily.Book.transform.position = new Vector3(0, -845, 0);
		daily.Fade = Obj("Fade", daily.transform, false);
		return daily.gameObject;
	}
}
