/*
 * Slides the gallery's two book halves onto or off the screen with one-second tweens, toggles the
 * Fade overlay and plays the show/hide sound. Focus puts the chosen sprite into the large
 * placeholder; GallerySwipe calls it when an item is selected.
 */
using UnityEngine;

public class GalleryController : MonoBehaviour, IPane
{
	public MenuController menuController;

	public GameObject LeftBook;

	public GameObject RightBook;

	public AudioSource ShowHideSound;

	public SpriteRenderer SpritePlaceHolder;

	public GameObject Fade;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Left book goes to a left-edge-adjusted -240 and right book to the origin. The return value
	/// of 1 matches the one-second tween length.
	/// </summary>
	public float Show()
	{
		iTween.MoveTo(this.LeftBook, iTween.Hash(new object[]
		{
			"position",
			UIFloatingElement.AdjustPosition(new Vector3(-240f, 0f, 0f), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),
			"time",
			1f
		}));
		iTween.MoveTo(this.RightBook, iTween.Hash(new object[]
		{
			"position",
			new Vector3(0f, 0f, 0f),
			"time",
			1f
		}));
		this.Fade.SetActive(true);
		this.ShowHideSound.Play();
		return 1f;
	}

	/// <summary>
	/// Sends both books off their screen edges (-540 left, 770 right) and hides the fade.
	/// </summary>
	public float Hide()
	{
		iTween.MoveTo(this.LeftBook, iTween.Hash(new object[]
		{
			"position",
			UIFloatingElement.AdjustPosition(new Vector3(-540f, 0f, 0f), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),
			"time",
			1f
		}));
		iTween.MoveTo(this.RightBook, iTween.Hash(new object[]
		{
			"position",
			UIFloatingElement.AdjustPosition(new Vector3(770f, 0f, 0f), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative),
			"time",
			1f
		}));
		this.Fade.SetActive(false);
		this.ShowHideSound.Play();
		return 1f;
	}

	public void Focus(Sprite sprite)
	{
		this.SpritePlaceHolder.sprite = sprite;
	}
}
