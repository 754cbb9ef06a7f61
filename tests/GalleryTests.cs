using UnityEngine;
using Xunit;

// The gallery: its button opens the pane, a drag scrolls the pictures, a tap shows one large, back closes it.
public class GalleryTests : GameTest
{
	[Fact]
	public void ADragScrollsTheListAndATapShowsThePictureLarge()
	{
		BootPastTutorial();
		MenuController menu = Scenes.MenuHub;
		GalleryController gallery = menu.GalleryController.GetComponent<GalleryController>();
		Transform list = gallery.LeftBook.transform.Find("List");
		Press(menu.gameObject, "GalleryButton");
		Assert.True(gallery.Fade.activeSelf);
		Assert.Equal("Picture0", gallery.SpritePlaceHolder.sprite.name);
		Assert.Equal(5, list.childCount);

		// Dragging the list up by about one picture settles it one picture further.
		Transform third = list.GetChild(2);
		Vector2 at = Camera.main.WorldToScreenPoint(list.GetChild(1).position);
		// 160 × 720 / 768 = 150 pixels on the screen.
		Host.Drag(at, at + new Vector2(0, 160 * 720 / 768f), 20);
		Run(1.5f);
		// Settled one picture further: the third now at y 20.
		Assert.Equal(20f, third.localPosition.y, 1);
		Assert.Equal("Picture0", gallery.SpritePlaceHolder.sprite.name);

		Tap(third.gameObject);
		Assert.Equal("Picture2", gallery.SpritePlaceHolder.sprite.name);
		// The tapped picture grows to 0.45; the others stay at 0.4.
		Assert.Equal(0.45f, third.localScale.x, 3);
		Assert.Equal(0.4f, list.GetChild(0).localScale.x, 3);

		// A long drag stops at the last picture and springs back to the last full page.
		Host.Drag(at, at + new Vector2(0, 600), 20);
		Run(1.5f);
		// The drag is held at the last full page: the last picture at y −140.
		Assert.Equal(-140f, list.GetChild(4).localPosition.y, 1);

		Tap(menu.BackButton);
		Assert.False(gallery.Fade.activeSelf);
		// Back slides the right book off past x 682.
		Assert.True(gallery.RightBook.transform.position.x > 682);
	}
}
