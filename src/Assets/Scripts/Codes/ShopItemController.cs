/*
 * Shows a vertically scrolling list of shop entries built from shopItemObjects and sells grenade
 * and medkit bundles for gold. All scroll state is actualPosition, in item units: entry i sits at
 * y = 160 - 120*(actualPosition + i), and every position update uses that formula. Touch handlers
 * drag the list and set a kick velocity, Update applies and decays it, and the SetAtNearest
 * coroutine eases the list onto a whole item. A short tap calls Buy, whose confirm popup callback
 * debits gold and adds the items.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Inspector data for one entry. A null SecondSprite hides the second item group, and Cost is used
/// only for the displayed price.
/// </summary>
[System.Serializable]
public class ShopItemObject
{
	public Sprite FirstSprite;
	public Sprite SecondSprite;
	public int FirstAmount;
	public int SecondAmount;
	public int Cost;
	public bool BgColored;
}

public class ShopItemController : MonoBehaviour {

	public static ShopItemController instance;

	public GameObject ShopItemPrefab;

	public PopupController popupController;

	public UpperBarcontroller upperBarcontroller;

	/// <summary>
	/// Scroll velocity after a flick, in item units per frame.
	/// </summary>
	private float kick;

	/// <summary>
	/// Scroll offset in items, kept between 0 and -(N-4) with up to 0.4 overshoot, N being the
	/// entry count, so four entries fill the view. With 8 entries the resting range is -4 to 0.
	/// </summary>
	private float actualPosition;

	/// <summary>
	/// Negated viewport y of the last touch sample times 5, so a full screen height equals five
	/// items.
	/// </summary>
	private float startPosition;

	private float time;

	private bool onTouch;

	public int ID;

	private ShopItem[] ShopItems;

	public ShopItemObject[] shopItemObjects;

	public TextMesh MedkitAmount;

	public TextMesh GranadeAmount;

	public AudioSource ClickSound;

	// Use this for initialization
	void Start ()
	{
		instance = this;

		Init ();

		UpdateAmount ();

	}

	public void UpdateAmount()
	{
		MedkitAmount.text = "x" + Global.Medkit.ToString ();
		
		GranadeAmount.text = "x" + Global.Grenade.ToString ();

		upperBarcontroller.UpdateStats ();
	}


	/// <summary>
	/// While |kick| &gt; 0.02 the list moves by kick each frame and kick loses 1/20 (0.2, 0.19,
	/// 0.1805). Overshooting 0.4 past either end stops it and snaps. Once kick decays below the
	/// threshold and no touch is held, it snaps as well.
	/// </summary>
	void Update ()
	{
		if (Mathf.Abs (kick) > 0.02f)
		{
			actualPosition += kick;

			if (actualPosition > 0.4)
			{
				kick = 0;
				StartCoroutine ("SetAtNearest");
			}

			if (actualPosition < -(ShopItems.Length-4)-0.4)
			{
				kick = 0;
				StartCoroutine ("SetAtNearest");
			}

			kick -= kick / 20f;
			
			for (int i = 0; i < ShopItems.Length; i++) 
			{
				ShopItems [i].gameObject.transform.localPosition = new Vector3 (
					135f,
					160f - 120f * (actualPosition + i),
					-1
					);
			}
		}else
		{
			
			if (kick != 0 && !onTouch)
			{
				kick = 0;
				StartCoroutine ("SetAtNearest");
			}
		}
	}

	/// <summary>
	/// Creates one prefab per shopItemObjects entry at the scroll-zero layout; ShopItems[i].ID is
	/// the entry's index.
	/// </summary>
	void Init()
	{
		ShopItems = new ShopItem[shopItemObjects.Length];

		for (int i = 0; i < shopItemObjects.Length; i++)
		{	

				Vector3 pos = new Vector3 (135, 160 - i*120,-1);

				GameObject Item = (GameObject)Instantiate (ShopItemPrefab, pos, gameObject.transform.rotation);

				Item.transform.parent = gameObject.transform;
				Item.transform.localPosition = pos;


				ShopItems [i] = Item.GetComponent<ShopItem> ();
				
				ShopItems [i].shopItemController = this;
				
				ShopItems [i].ID = i;

				
				ShopItems [i].Cost.text = shopItemObjects [i].Cost.ToString ();

				ShopItems [i].ShopItemPlaceHolderFirst.sprite = shopItemObjects [i].FirstSprite;

				ShopItems [i].ShopItemAmountFirst.text = "x" + shopItemObjects [i].FirstAmount.ToString ();

				if (shopItemObjects [i].BgColored)
				{
					ShopItems [i].ColorBg.SetActive (true);
				}

				if (shopItemObjects [i].SecondSprite != null)
				{
					ShopItems [i].ShopItemPlaceHolderSecond.sprite = shopItemObjects [i].SecondSprite;
					ShopItems [i].ShopItemAmountSecond.text = "x" + shopItemObjects [i].SecondAmount.ToString ();
				}else
				{
					ShopItems [i].SecondGameObject.SetActive (false);
				}

		}
	}

	//TOUCH _____________________________________
	
	public void OnTouchDown1()
	{
		// Cancels any snap in progress so it does not fight the drag.
		StopCoroutine ("SetAtNearest");
		
		time = Time.time;
		
		onTouch = true;
		
		startPosition = -Camera.main.ScreenToViewportPoint (Input.mousePosition).y * 5f;
	}
	
	public void OnTouchDrag1()
	{
		
		
		// Subtracts 5*(current y - last sampled y), so dragging upward lowers actualPosition and
		// lifts the entries.
		actualPosition -= startPosition + Camera.main.ScreenToViewportPoint (Input.mousePosition).y * 5f;
		
		if (actualPosition > 0.4f)
		{
			actualPosition = 0.4f;
		}
		else if (actualPosition < -(ShopItems.Length - 4)-0.4f)
		{
			actualPosition = -(ShopItems.Length - 4) - 0.4f;
		}
		
		startPosition = -Camera.main.ScreenToViewportPoint (Input.mousePosition).y * 5f;
		
		for (int i = 0; i < ShopItems.Length; i++) 
		{
				ShopItems [i].gameObject.transform.localPosition = new Vector3 (
					135f,
					160f - 120f * (actualPosition + i),
					-1
					);
		}
	}
	
	public void OnTouchUp1(int id)
	{
		// For touches under 0.4s, kick becomes the movement since the last drag sample, which
		// gives a flick its speed.
		if (Time.time - time < 0.4f)
		{
			kick = -(startPosition + Camera.main.ScreenToViewportPoint (Input.mousePosition).y * 5f);
		}
		
		// A touch under 0.3s that barely moved counts as a tap on entry id.
		if (Time.time - time < 0.3f && Mathf.Abs (kick) < 0.0801f)
		{
			Buy (id);
		}
		
		// Too slow to coast, so snap at once.
		if (Mathf.Abs (kick) < 0.01f)
		{
			kick = 0;
			
			StartCoroutine ("SetAtNearest");
		}
		
		onTouch = false;
	}
	
	//TOUCH ______________________________________
	
	public IEnumerator SetAtNearest()
	{
		// The target is the nearest whole position within 0 to -(N-4). Each frame moves 0.08
		// toward it and restarts this coroutine by name, so StopCoroutine can cancel the chain.
		// From 0.3 it goes 0.22, 0.14, 0.06, -0.02, then lands on 0.
		if (actualPosition - (Mathf.RoundToInt (Mathf.Clamp (actualPosition, -(ShopItems.Length - 4), 0)))
			> 0.05)
		{
			actualPosition -= 0.08f;
			yield return null;
			StartCoroutine ("SetAtNearest");
		}else if (actualPosition - (Mathf.RoundToInt (Mathf.Clamp (actualPosition, -(ShopItems.Length - 4), 0)))
			< -0.05)
		{
			actualPosition += 0.08f;
			yield return null;
			StartCoroutine ("SetAtNearest");
		}else
		{
			kick = 0;
			
			// Within 0.05 of the target here, so rounding gives it exactly.
			actualPosition = Mathf.RoundToInt (actualPosition);
		}
		
		for (int i = 0; i < ShopItems.Length; i++) 
		{
			ShopItems [i].gameObject.transform.localPosition = new Vector3 (
					135f,
					160f - 120f * (actualPosition + i),
					-1
					);
		}
	}

	/// <summary>
	/// Prices are fixed per id here and repeated in the matching callbacks, apart from
	/// shopItemObjects Cost, so all three must change together. With enough GoldCoins a confirm
	/// popup runs the callback; otherwise the not-enough popup offers the shop. Ids above 7 only
	/// play the click and refresh stats.
	/// </summary>
	public void Buy(int id)
	{
		ClickSound.Play ();

		switch (id) 
		{
			case 0:
				if (Unibiller.GetCurrencyBalance("GoldCoins") >= 50)
				{
					popupController.ShowBuyItemGoldPopup(50, BuyTenGrenadesAndMedkits);
				}else
				{
					popupController.ShowBuyItemNoEnoughtGoldPopup (50, popupController.GoToShop);
				}
				break;
			case 1:
				if (Unibiller.GetCurrencyBalance("GoldCoins") >= 17)
				{
					popupController.ShowBuyItemGoldPopup(17, BuyThreeGrenadesAndMedkits);
				}else
				{
					popupController.ShowBuyItemNoEnoughtGoldPopup (17, popupController.GoToShop);
				}
				break;
			case 2:
				if (Unibiller.GetCurrencyBalance("GoldCoins") >= 33)
				{
					popupController.ShowBuyItemGoldPopup(33, BuyTenGrenades);
				}else
				{
					popupController.ShowBuyItemNoEnoughtGoldPopup (33, popupController.GoToShop);
				}
				break;
			case 3:
				if (Unibiller.GetCurrencyBalance("GoldCoins") >= 24)
				{
					popupController.ShowBuyItemGoldPopup(24, BuyTenMedkits);
				}else
				{
					popupController.ShowBuyItemNoEnoughtGoldPopup (24, popupController.GoToShop);
				}
				break;
			case 4:
				if (Unibiller.GetCurrencyBalance("GoldCoins") >= 11)
				{
					popupController.ShowBuyItemGoldPopup(11, BuyThreeGrenades);
				}else
				{
					popupController.ShowBuyItemNoEnoughtGoldPopup (11, popupController.GoToShop);
				}
				break;
			case 5:
				if (Unibiller.GetCurrencyBalance("GoldCoins") >= 8)
				{
					popupController.ShowBuyItemGoldPopup(8, BuyThreeMedkits);
				}else
				{
					popupController.ShowBuyItemNoEnoughtGoldPopup (8, popupController.GoToShop);
				}
				break;
			case 6:
				if (Unibiller.GetCurrencyBalance("GoldCoins") >= 4)
				{
					popupController.ShowBuyItemGoldPopup(4, BuyOneGrenade);
				}else
				{
					popupController.ShowBuyItemNoEnoughtGoldPopup (4, popupController.GoToShop);
				}
				break;
			case 7:
				if (Unibiller.GetCurrencyBalance("GoldCoins") >= 3)
				{
					popupController.ShowBuyItemGoldPopup(3, BuyOneMedkit);
				}else
				{
					popupController.ShowBuyItemNoEnoughtGoldPopup (3, popupController.GoToShop);
				}
				break;
		}

		upperBarcontroller.UpdateStats ();
	}

	/// <summary>
	/// Debits 50 gold and adds 10 grenades and 10 medkits; every other callback follows the same
	/// order of debit, add, then UpdateAmount.
	/// </summary>
	void BuyTenGrenadesAndMedkits()
	{
		Unibiller.DebitBalance ("GoldCoins", 50);

		Global.Grenade += 10;

		Global.Medkit += 10;
		
		UpdateAmount ();
	}

	void BuyThreeGrenadesAndMedkits()
	{
		Unibiller.DebitBalance ("GoldCoins", 17);

		Global.Grenade += 3;
		
		Global.Medkit += 3;
		
		UpdateAmount ();
	}

	void BuyTenGrenades()
	{
		Unibiller.DebitBalance ("GoldCoins", 33);
		
		Global.Grenade += 10;
		
		UpdateAmount ();
	}

	void BuyTenMedkits()
	{
		Unibiller.DebitBalance ("GoldCoins", 24);
		
		Global.Medkit += 10;
		
		UpdateAmount ();
	}

	void BuyThreeGrenades()
	{
		Unibiller.DebitBalance ("GoldCoins", 11);
		
		Global.Grenade += 3;
		
		UpdateAmount ();
	}

	void BuyThreeMedkits()
	{
		Unibiller.DebitBalance ("GoldCoins", 8);
		
		Global.Medkit += 3;
		
		UpdateAmount ();
	}

	void BuyOneGrenade()
	{
		Unibiller.DebitBalance ("GoldCoins", 4);
		
		Global.Grenade += 1;
		
		UpdateAmount ();
	}

	void BuyOneMedkit()
	{
		Unibiller.DebitBalance ("GoldCoins", 3);
		
		Global.Medkit += 1;
		
		UpdateAmount ();
	}
}
