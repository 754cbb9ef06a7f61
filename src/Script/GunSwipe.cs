/*
 * A vertical, touch-driven carousel of gun items. Init spawns one item per gun from GunData and
 * tints locked guns. Drag handlers move the scroll offset actualPosition directly. A quick release
 * sets a per-frame velocity, kick, which Update applies with decay. When motion stops, the
 * SetAtNearest coroutine snaps the offset to a whole item. Items always sit at y = 180 - 160 *
 * (actualPosition + index), so an offset of -k centers item k at y 180. Focus and SetFocus change
 * the highlighted gun and refresh the weapon controller's description.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunSwipe : MonoBehaviour
{
	public Sprite[] WeaponsTexture;
	/// <summary>
	/// One-based gun ID of the highlighted item, so its array index is GunFocus - 1.
	/// </summary>
	public int GunFocus = 1;
	public GameObject GunItemPrefab;
	private GunItem[] gunItems;
	public WeaponController weaponController;

	/// <summary>
	/// Scroll velocity in item units per frame, decayed in Update.
	/// </summary>
	private float kick = 0.0f;
	/// <summary>
	/// Scroll offset in item units. The range is 0 (first item at top) to -(count-1) (last item at
	/// top), with 0.4 of overshoot allowed while dragging.
	/// </summary>
	public float actualPosition;
	private float startPosition = 0.0f;

	private int OldActualPosition;

	private float time = 0.0f;
	private bool onTouch = false;

	// Use this for initialization
	void Start ()
	{
		Init();
	}

	public void SetFocus(int ID)
	{
		Focus(ID);
		this.StartCoroutine(MoveToFocus);
	}

	/// <summary>
	/// Eases 10% of the remaining distance per frame toward -(GunFocus-1), then snaps. Example: for
	/// focus 3, starting at 0, the offset goes -0.2, -0.38, and so on until it is within 0.1 of -2.
	/// </summary>
	private IEnumerator MoveToFocus()
	{
		
		yield return null;
		while (Mathf.Abs(actualPosition - -(GunFocus - 1)) > 0.1)
		{
			actualPosition += (-(GunFocus - 1) - actualPosition) * 0.1f;
			for (int i = 0; i < gunItems.Length; i++) 
			{
				gunItems [i].gameObject.transform.localPosition = new Vector3 (0, 180 - 160 * (actualPosition + i), -1);
			}

			yield return null;
		}
		actualPosition = -(GunFocus - 1);
	}
	public void UpdateData()
	{
				// Reapplies lock state after the player level or purchases change, using the same
				// rule as Init.
				for (int i = 0; i < gunItems.Length; i++)
					if (GunData.GetGunLevelLock(gunItems[i].ID) > Global.Lvl && !GunData.GunIsBought(gunItems[i].ID))
					{
						gunItems[i].Lock.SetActive(true);
						gunItems[i].PlaceHolder.color = new Color(1f,1f,1f,0.5f);
					}
					else
					{
					gunItems[i].PlaceHolder.color = new Color(1f,1f,1f,1f);
					gunItems[i].Lock.SetActive(false);
					
					}
	}

	public void Init()
	{
		int gunCount = GunData.GetGunCount();
		// Items are created only when the gun count equals the number of textures supplied.
		if(gunCount == WeaponsTexture.Length)
		{
			gunItems = new GunItem[gunCount];
			for (int i = 0; i < gunCount; i++)
			{
				Vector3 newPos = new Vector3(0, 180 - 160 * i, -1);
				GameObject newGun = (GameObject)Instantiate(GunItemPrefab, newPos, gameObject.transform.rotation);
				newGun.transform.parent = gameObject.transform;
				newGun.transform.localPosition = newPos;
				gunItems[i] = newGun.GetComponent<GunItem>();
				
				// IDs are one-based, while textures are matched by zero-based index.
				gunItems[i].ID = i+1;
				
				gunItems[i].name.text = GunData.GetGunName(gunItems[i].ID);
				
				gunItems[i].PlaceHolder.sprite =  WeaponsTexture[i];
				gunItems[i].gunSwipe = this;
				gunItems[i].Premium.SetActive(GunData.GunIsPremium(gunItems[i].ID));
				// A gun is locked only when its required level exceeds the player's level and it
				// has not been bought; locked guns are drawn at half alpha.
				if(GunData.GetGunLevelLock(gunItems[i].ID) > Global.Lvl && !GunData.GunIsBought(gunItems[i].ID))
				{
					gunItems[i].Lock.SetActive(true);
					gunItems[i].PlaceHolder.color = new Color(1f,1f,1f,0.5f);
				}
				else
				{
					gunItems[i].PlaceHolder.color = new Color(1f,1f,1f,1f);
					gunItems[i].Lock.SetActive(false);
					
				}
			}
		}
		
		// Starts focused on gun 1, matching the default GunFocus, and grows its image to the 0.8
		// focus scale.
		weaponController.UpdateDesc(1,WeaponsTexture[0]);

		iTween.ScaleTo (gunItems[0].PlaceHolder.gameObject, iTween.Hash ("scale", new Vector3(0.8f,0.8f,1f)
																		 ,"time", 1f)
						);
	}
	// Update is called once per frame
	void Update ()
	{

		if (Mathf.Abs (kick) > 0.02f) 
		{
			actualPosition += kick;

			// Flinging more than 0.4 items past either end stops the motion and snaps back.
			if (actualPosition > 0.4)
			{
				kick = 0f;
				StartCoroutine ("SetAtNearest");
			}
			if (actualPosition < -(gunItems.Length-1) - 0.4)
			{
				kick = 0f;
				StartCoroutine ("SetAtNearest");
			}
			// Velocity decays by 1/20 per frame. Example: a kick of 0.5 drops below the 0.02
			// threshold after about 63 frames.
			kick = kick - (kick/20f);

			for (int i = 0; i < gunItems.Length; i++) 
			{
				gunItems [i].gameObject.transform.localPosition = new Vector3 (0, 180 - 160 * (actualPosition + i), -1);
			}
		}
		else if(kick != 0f && onTouch == false)
		{
			kick = 0f;
			StartCoroutine ("SetAtNearest");
		}
	}

	public void OnTouchDown1() {
		// Cancels any snap in progress so the finger takes control.
		StopCoroutine("SetAtNearest");
		time = Time.time;
		onTouch = true;
		// Stores the negated viewport y times 5, so one full screen height equals five items.
		startPosition = -Camera.main.ScreenToViewportPoint (Input.mousePosition).y*5;
		
	}
	public void OnTouchDrag1() {
		// startPosition + y*5 equals 5 * (current y - previous y). Moving the finger up lowers the
		// offset, which raises the items with it.
		actualPosition -= startPosition + Camera.main.ScreenToViewportPoint (Input.mousePosition).y*5;
		
		if (actualPosition > .4f) 
		{
			actualPosition = .4f;
		} 
		else if(actualPosition < -(gunItems.Length-1) - .4f) 
		{
			actualPosition = -(gunItems.Length-1) - .4f;
		}

		startPosition = -Camera.main.ScreenToViewportPoint (Input.mousePosition).y*5;
		
		for (int i = 0; i < gunItems.Length; i++) 
		{
			gunItems [i].gameObject.transform.localPosition = new Vector3 (0, 180 - 160 * (actualPosition + i), -1);
		}
	}
	public void OnTouchUp1() 
	{

		// Only a release within 0.4 s of the press counts as a fling. Its velocity is the movement
		// since the last drag update.
		if (Time.time - time < .4f)
		{
			kick = -(startPosition + Camera.main.ScreenToViewportPoint (Input.mousePosition).y*5);
		}

		// A near-zero fling snaps at once instead of waiting for Update.
		if(Mathf.Abs (kick) < 0.01f)
		{
			kick = 0;
			StartCoroutine ("SetAtNearest");
		}

		onTouch = false;
	}


	/// <summary>
	/// Moves 0.05 per frame toward the nearest whole offset clamped to [-(count-1), 0], then rounds
	/// exactly. Example: from -1.3 it takes six steps of +0.05 to reach -1. It restarts itself by
	/// name each frame, which lets StopCoroutine("SetAtNearest") cancel it.
	/// </summary>
	public IEnumerator SetAtNearest()
	{
		if((actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition ,-(gunItems.Length-1),0f)))  > 0.05)
		{
			actualPosition -= 0.05f;
			yield return null;
			StartCoroutine ("SetAtNearest");
		} 
		else if((actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition,-(gunItems.Length-1),0f)))  < -(0.05))
		{
			actualPosition += 0.05f;
			yield return null;
			StartCoroutine ("SetAtNearest");
		}
		else 
		{
			kick = 0f;
			actualPosition = Mathf.RoundToInt(actualPosition);
		}
		
		for (int i = 0; i < gunItems.Length; i++) 
		{
			gunItems [i].gameObject.transform.localPosition = new Vector3 (0, 180 - 160 * (actualPosition + i), -1);
		}
	}

	/// <summary>
	/// Shrinks the old focus to 0.7 and grows the new one to 0.8 over one second. The id is
	/// one-based and must lie in 1..count.
	/// </summary>
	public void Focus(int id)
	{
		iTween.ScaleTo (gunItems[GunFocus-1].PlaceHolder.gameObject, iTween.Hash ("scale", new Vector3(0.7f,0.7f,1f)
			,"time", 1f));

		GunFocus = id;
		iTween.ScaleTo (gunItems[GunFocus-1].PlaceHolder.gameObject, iTween.Hash ("scale", new Vector3(0.8f,0.8f,1f)
																				   ,"time", 1f)
						);

		weaponController.UpdateDesc(id, WeaponsTexture[id-1]);
	}


	
	/// <summary>
	/// Input is ignored while Clicker.touchLock is set.
	/// </summary>
	void OnMouseDown() { if(!Clicker.touchLock) OnTouchDown1(); }
	void OnMouseDrag() { if(!Clicker.touchLock) OnTouchDrag1(); }
	void OnMouseUp() { if(!Clicker.touchLock) OnTouchUp1(); }

}
