/*
 * Builds the gallery pane and its menu button. The controller gets a fade, a sound and two books.
 * The left book holds a scrolling list that links back to the controller, and the right book holds
 * the picture renderer. The list gets five placeholder sprites and an item prefab scaled to 0.4,
 * with a 350 by 350 collider and a click sound.
 */
using UnityEngine;

// The gallery: its menu button; the left book holds the scrolling list of pictures, the right book the chosen one, large.
public static partial class Scenes
{
	static GameObject GalleryPane(MenuController menu)
	{
		GalleryController gallery = Add<GalleryController>("Gallery", menu.transform);
		gallery.menuController = menu;
		gallery.ShowHideSound = Add<AudioSource>("ShowHideSound", gallery.transform);
		gallery.Fade = Obj("Fade", gallery.transform, false);
		gallery.LeftBook = Obj("LeftBook", gallery.transform);
		gallery.RightBook = Obj("RightBook", gallery.transform);
		gallery.SpritePlaceHolder = Add<SpriteRenderer>("Picture", gallery.RightBook.transform);
		GallerySwipe list = Add<GallerySwipe>("List", gallery.LeftBook.transform);
		// The books are moved apart only after their children are added.
		gallery.LeftBook.transform.position = new Vector3(-711, 0, 0);
		gallery.RightBook.transform.position = new Vector3(941, 0, 0);

		list.galleryController = gallery;
		list.Texture = new Sprite[5];
		for (int i = 0; i < list.Texture.Length; i++)
			list.Texture[i] = new Sprite { name = "Picture" + i };
		GameObject item = Host.Prefab("GalleryItem");
		item.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
		item.AddComponent<SpriteRenderer>();
		item.AddComponent<BoxCollider>().size = new Vector3(350, 350, 1);
		item.AddComponent<GalleryItem>().ClickSound = PrefabPart<AudioSource>("ClickSound", item);
		list.GalleryItemPrefab = item;

		Button<GalleryButton>("GalleryButton", menu.transform, new Vector3(300, -340, 0)).menuController = menu;
		return gallery.gameObject;
	}
}
