/*
 * Handles touches on one gallery thumbnail. Press, drag and release go to the shared GallerySwipe,
 * except during the tutorial. A release within 0.2 s of the press counts as a tap: it plays the
 * click sound, focuses this item's id and sets the tutorial page to 3. Nothing happens while
 * Clicker.touchLock is set.
 */
using UnityEngine;

public class GalleryItem : MonoBehaviour
{
	public GallerySwipe GallerySwipe;

	public int id;

	public AudioSource ClickSound;

	/// <summary>
	/// Time of the press, used to tell a tap from a drag on release.
	/// </summary>
	private float time;

	private void OnMouseDown()
	{
		if (!Clicker.touchLock)
		{
			this.time = Time.time;
			if (!MenuController.IsTutorial)
			{
				this.GallerySwipe.OnTouchDown1();
			}
		}
	}

	private void OnMouseDrag()
	{
		if (!Clicker.touchLock && !MenuController.IsTutorial)
		{
			this.GallerySwipe.OnTouchDrag1();
		}
	}

	private void OnMouseUp()
	{
		if (!Clicker.touchLock)
		{
			if (Time.time - this.time < 0.2f)
			{
				this.ClickSound.Play();
				this.GallerySwipe.Focus(this.id);
				MenuController.TutorialPage = 3;
			}
			if (!MenuController.IsTutorial)
			{
				this.GallerySwipe.OnTouchUp1();
			}
		}
	}
}
