/*
 * Lays out one gallery item per sprite in a vertical column and scrolls it with drags, flick
 * inertia and snapping. actualPosition is the scroll offset in item units, and every item sits at
 * y = 180 - 160 * (actualPosition + index). Touch handlers start the scroll, Update carries a
 * flick's momentum, and the SetAtNearest coroutine steps the offset to a whole number. Focus
 * enlarges the chosen item and shows its sprite in GalleryController.
 */
using System;
using System.Collections;
using UnityEngine;

public class GallerySwipe : MonoBehaviour
{
	public GalleryController galleryController;

	/// <summary>
	/// Per-frame scroll velocity left by a flick; it decays each frame in Update.
	/// </summary>
	private float kick;

	/// <summary>
	/// Ranges from 0.4 down to -(N - 3) - 0.4, and rests between 0 and -(N - 3). With N = 5 items
	/// it ranges from -2.4 to 0.4 and rests at 0, -1 or -2.
	/// </summary>
	public float actualPosition;

	private float startPosition;

	private int OldActualPosition;

	private float time;

	private bool onTouch;

	public GameObject GalleryItemPrefab;

	public Sprite[] Texture;

	private GameObject[] GalleryItems;

	public int GalleryFocus;

	private GalleryItem galleryItem;

	private void Start()
	{
		this.Init();
	}

	/// <summary>
	/// Item i starts at y = 180 - 160 * i, so item 2 sits at -140. An empty Texture array makes
	/// Texture[0] throw an IndexOutOfRangeException. Item 0 is scaled up to 0.45 to match the
	/// default GalleryFocus of 0.
	/// </summary>
	public void Init()
	{
		int count = this.Texture.Length;
		this.GalleryItems = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			Vector3 position = new Vector3(0f, 180f - 160f * i, -1f);
			GameObject item = (GameObject)UnityEngine.Object.Instantiate(this.GalleryItemPrefab, position, this.gameObject.transform.rotation);
			item.transform.parent = this.gameObject.transform;
			item.transform.localPosition = position;
			item.GetComponent<SpriteRenderer>().sprite = this.Texture[i];
			this.galleryItem = item.GetComponent<GalleryItem>();
			this.galleryItem.GallerySwipe = this;
			this.galleryItem.id = i;
			this.GalleryItems[i] = item;
		}
		this.galleryController.Focus(this.Texture[0]);
		iTween.ScaleTo(this.GalleryItems[0], iTween.Hash(new object[]
		{
			"scale",
			new Vector3(0.45f, 0.45f, 1f),
			"time",
			1f
		}));
	}

	private void Update()
	{
		// While the flick is strong enough, applies it, stops it at either overshoot limit and
		// snaps, then keeps 95% of it for the next frame.
		if (Mathf.Abs(this.kick) > 0.02f)
		{
			this.actualPosition += this.kick;
			if (this.actualPosition > 0.4)
			{
				this.kick = 0f;
				base.StartCoroutine("SetAtNearest");
			}
			if (this.actualPosition < -(this.GalleryItems.Length - 3 + 0.4))
			{
				this.kick = 0f;
				base.StartCoroutine("SetAtNearest");
			}
			this.kick -= this.kick / 20f;
			for (int i = 0; i < this.GalleryItems.Length; i++)
			{
				this.GalleryItems[i].transform.localPosition = new Vector3(0f, 180f - 160f * (this.actualPosition + i), -1f);
			}
			return;
		}
		// A flick that has faded below the threshold is cleared and snapped, unless the finger is
		// still down.
		if (this.kick != 0f && !this.onTouch)
		{
			this.kick = 0f;
			base.StartCoroutine("SetAtNearest");
		}
	}

	/// <summary>
	/// Cancels any snap in progress. Viewport y runs from 0 to 1 over the screen height, so the
	/// factor 5 makes one screen height equal five item steps.
	/// </summary>
	public void OnTouchDown1()
	{
		base.StopCoroutine("SetAtNearest");
		this.time = Time.time;
		this.onTouch = true;
		this.startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
	}

	public void OnTouchDrag1()
	{
		// Subtracts 5 times the viewport change since the last event. Moving the finger up by 0.1
		// lowers actualPosition by 0.5, which raises every item by 80, so the column follows the
		// finger.
		this.actualPosition -= this.startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
		if (this.actualPosition > 0.4f)
		{
			this.actualPosition = 0.4f;
		}
		else if (this.actualPosition < -(this.GalleryItems.Length - 3f) - 0.4f)
		{
			this.actualPosition = -(this.GalleryItems.Length - 3f) - 0.4f;
		}
		this.startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
		for (int i = 0; i < this.GalleryItems.Length; i++)
		{
			this.GalleryItems[i].transform.localPosition = new Vector3(0f, 180f - 160f * (this.actualPosition + i), -1f);
		}
	}

	/// <summary>
	/// On a quick release, within 0.4 s, the flick is the negated change since the last drag event.
	/// A flick below 0.01 snaps at once; a larger one is left for Update.
	/// </summary>
	public void OnTouchUp1()
	{
		if (Time.time - this.time < 0.4f)
		{
			this.kick = -(this.startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f);
		}
		if (Mathf.Abs(this.kick) < 0.01f)
		{
			this.kick = 0f;
			base.StartCoroutine("SetAtNearest");
		}
		this.onTouch = false;
	}

	/// <summary>
	/// The target is the clamped offset rounded to an integer. Each frame the offset moves 0.05
	/// toward it, and each step starts a fresh coroutine after the yield. For example, -1.32 with 5
	/// items rises in 0.05 steps to -1.02, then becomes exactly -1.
	/// </summary>
	public IEnumerator SetAtNearest()
	{
		if (this.actualPosition - Mathf.RoundToInt(Mathf.Clamp(this.actualPosition, -(this.GalleryItems.Length - 3f), 0f)) > 0.05)
		{
			this.actualPosition -= 0.05f;
			yield return null;
			base.StartCoroutine("SetAtNearest");
		}
		else if (this.actualPosition - Mathf.RoundToInt(Mathf.Clamp(this.actualPosition, -(this.GalleryItems.Length - 3f), 0f)) < -0.05)
		{
			this.actualPosition += 0.05f;
			yield return null;
			base.StartCoroutine("SetAtNearest");
		}
		else
		{
			this.kick = 0f;
			this.actualPosition = Mathf.RoundToInt(this.actualPosition);
		}
		for (int i = 0; i < this.GalleryItems.Length; i++)
		{
			this.GalleryItems[i].transform.localPosition = new Vector3(0f, 180f - 160f * (this.actualPosition + i), -1f);
		}
	}

	/// <summary>
	/// Shrinks the previously focused item back to 0.4 and grows the new one to 0.45.
	/// </summary>
	public void Focus(int id)
	{
		iTween.ScaleTo(this.GalleryItems[this.GalleryFocus], iTween.Hash(new object[]
		{
			"scale",
			new Vector3(0.4f, 0.4f, 1f),
			"time",
			1f
		}));
		this.GalleryFocus = id;
		iTween.ScaleTo(this.GalleryItems[this.GalleryFocus], iTween.Hash(new object[]
		{
			"scale",
			new Vector3(0.45f, 0.45f, 1f),
			"time",
			1f
		}));
		this.galleryController.Focus(this.Texture[id]);
	}

	/// <summary>
	/// Touches on the swipe area itself are forwarded without the tutorial check used by
	/// GalleryItem.
	/// </summary>
	private void OnMouseDown()
	{
		if (!Clicker.touchLock)
		{
			this.OnTouchDown1();
		}
	}

	private void OnMouseDrag()
	{
		if (!Clicker.touchLock)
		{
			this.OnTouchDrag1();
		}
	}

	private void OnMouseUp()
	{
		if (!Clicker.touchLock)
		{
			this.OnTouchUp1();
		}
	}
}
