/*
 * Builds a scrolling list of boost rows from the BoostObjects set in the inspector, shows how many
 * of each consumable boost the player owns, and handles buying boosts with gold. Start creates one
 * BoostItem per entry, leaving out any of the three permanent boosts already owned, and then fills
 * the counters. Rows call OnTouchDown1, OnTouchDrag1 and OnTouchUp1 in that order. A drag moves
 * the shared actualPosition offset, a quick release leaves a kick that Update applies with decay,
 * and SetAtNearest snaps the list to a whole row. A short tap with almost no movement calls Buy,
 * which checks the level lock and the gold balance and hands a BuyX method to a popup; that method
 * debits gold, updates Global and refreshes the counters.
 */
using UnityEngine;
using System.Collections;

public class BoostItemController : MonoBehaviour {

	/// <summary>
	/// Set in Start to the most recently started controller, so it stays null until some
	/// controller's Start has run.
	/// </summary>
	public static BoostItemController instance;

	public ShopController shopController;

	public PopupController popupController;

	public GameObject BoostItemPrefab;

	public TextMesh DoubleExpAmount;

	public TextMesh FireRateAmount;

	public TextMesh PowerUpAmount;

	public TextMesh DoubleCashAmount;

	public TextMesh DoubleFatal;

	public AudioSource ClickAudio;

	/// <summary>
	/// Scroll velocity in rows per frame. Update adds it to actualPosition and removes 1/20 of it
	/// each frame, so 0.5 becomes 0.475 on the next frame.
	/// </summary>
	private float kick;
	/// <summary>
	/// Scroll offset in rows. At 0 the first row sits at local y 160, and each step of -1 moves the
	/// whole list up by one 120-unit row.
	/// </summary>
	private float actualPosition=0;
	/// <summary>
	/// Holds the last pointer viewport y times -5, so adding the current y times 5 gives the
	/// movement since the last event, in rows.
	/// </summary>
	private float startPosition;
	/// <summary>
	/// Time.time of the last touch-down, which OnTouchUp1 uses to tell flicks and taps apart from
	/// slow drags.
	/// </summary>
	private float time;
	/// <summary>
	/// True between touch-down and touch-up. It keeps Update from snapping the list while the
	/// finger still holds it.
	/// </summary>
	private bool onTouch = false;

	/// <summary>
	/// The rows actually built. It is shorter than BoostObjects by the number of permanent boosts
	/// already owned.
	/// </summary>
	private BoostItem[] BoostItems;

	public BoostObject[] BoostObjects;
	private BoostObject boostObj;

	void Start () {
		instance = this;
		Init();
		UpdateBoostAmount();
	}

	/// <summary>
	/// Shows each consumable count as "x" plus the stored amount, so 3 gives "x3", then refreshes
	/// the upper bar stats. Every BuyX calls this after it changes an amount.
	/// </summary>
	public void UpdateBoostAmount()
	{
		DoubleExpAmount.text = "x" + Global.GetBoostAmount(BoostEnum.DOUBLE_EXPERIENCE).ToString();
		FireRateAmount.text = "x" + Global.GetBoostAmount(BoostEnum.FIRE_RATE_UP).ToString();
		PowerUpAmount.text = "x" + Global.GetBoostAmount(BoostEnum.POWER_UP).ToString();
		DoubleCashAmount.text ="x" +  Global.GetBoostAmount(BoostEnum.DOUBLE_CASH).ToString();
		DoubleFatal.text = "x" + Global.GetBoostAmount(BoostEnum.DOUBLE_FATAL).ToString();
		shopController.menuController.upperBarcontroller.UpdateStats();
	}
	// Update is called once per frame
	void Update () {

		// Momentum phase, which runs only while the kick is larger than 0.02 rows per frame.
		if (Mathf.Abs(kick) > 0.02f)
		{
			actualPosition += kick ;
			// Going more than 0.4 rows past either end stops the momentum and starts a snap back.
			// With 7 rows, the lower bound is -(7-4)-0.4 = -3.4.
			if(actualPosition > 0.4 )
			{
				kick = 0;
				StartCoroutine("SetAtNearest");
			}
			if(actualPosition < -(BoostItems.Length - 4) - 0.4)
			{
				kick = 0;
				StartCoroutine("SetAtNearest");
			}
			
			// Each frame keeps 95% of the kick, so a kick of 0.5 drops below 0.02 after about 63
			// frames.
			kick -= kick /20;
			for(int i=0; i < BoostItems.Length; i++)
			{
				// Row i sits at local y 160 - 120 × (actualPosition + i). At an offset of -1.5,
				// row 2 lands at 160 - 120 × 0.5 = 100.
				BoostItems[i].gameObject.transform.localPosition = new Vector3(135,160 -120 * (actualPosition + i), -1);
			}
		}
		else if(kick != 0 && !onTouch)
		{
			// Once the momentum has faded and the finger is up, the leftover kick is dropped and
			// the list snaps to a whole row.
			kick = 0;
			StartCoroutine("SetAtNearest");
		}
	}

	/// <summary>
	/// Creates one BoostItem per BoostObject except owned permanent boosts. Each row is parented
	/// under this object, stacked 120 units below the previous one, and given the entry's sprite,
	/// name, cost label, unlimited flag and boost id before its Init runs.
	/// </summary>
	void Init()
	{
		// An iCloud amount of -1 is what the permanent BuyX methods store. Each one counted here
		// shrinks the array, so 8 entries with all three owned build 5 rows.
		int obstruction = 0;
		if(Global.GetBoostAmountICloude(BoostEnum.INFINITE_BULLETS) == -1 )
		{
			obstruction++;
		}
		if(Global.GetBoostAmountICloude(BoostEnum.NO_RELOAD) == -1 )
		{
			obstruction++;
		}
		if(Global.GetBoostAmountICloude(BoostEnum.ARMOR_PIERCING_BULLET) == -1 )
		{
			obstruction++;
		}
		
		BoostItems = new BoostItem[BoostObjects.Length - obstruction];
		int actual= 0;
		// The skip tests tie BoostObjects indexes 0, 1 and 2 to INFINITE_BULLETS, NO_RELOAD and
		// ARMOR_PIERCING_BULLET. The inspector order must match, or a different row is hidden.
		for(int i=0; i < BoostObjects.Length; i++)
		{
			if(Global.GetBoostAmountICloude(BoostEnum.INFINITE_BULLETS) == -1 && i == 0)
			{
				continue;
			}
			if(Global.GetBoostAmountICloude(BoostEnum.NO_RELOAD) == -1 && i == 1)
			{
				continue;
			}
			if(Global.GetBoostAmountICloude(BoostEnum.ARMOR_PIERCING_BULLET) == -1 && i == 2)
			{
				continue;
			}
			// actual counts only the rows built, so positions leave no gap where an entry was
			// skipped.
			Vector3 position = new Vector3(135,160 - actual * 120 , -1);
			GameObject go = (GameObject) Instantiate(BoostItemPrefab, position, gameObject.transform.rotation);
			go.transform.parent = gameObject.transform;
			// Set again after parenting so the position is measured relative to this object.
			go.transform.localPosition = position;
			BoostItems[actual] = go.GetComponent<BoostItem>();
			BoostItems[actual].boostItemController = this;
			BoostItems[actual].BoostPlaceHolder.sprite= BoostObjects[i].BoostTexture;
			BoostItems[actual].Name.text  = BoostObjects[i].Name ;
			BoostItems[actual].Infinite  = BoostObjects[i].UnlimitedUse ;
			// Here Cost only fills the label. The amounts actually checked and debited are written
			// out in Buy and the BuyX methods.
			BoostItems[actual].Cost.text = BoostObjects[i].Cost.ToString();
			BoostItems[actual].boost = BoostObjects[i].boost ;
			BoostItems[actual].Init();
			actual++;
		}
		
	}

	/// <summary>
	/// Destroys every row and runs Init again, which drops newly owned permanent boosts.
	/// actualPosition is left unchanged.
	/// </summary>
	void Clear()
	{
		for(int i=0; i < BoostItems.Length; i++)
		{
			Destroy(BoostItems[i].gameObject);
		}
		Init();
	}

	/// <summary>
	/// Stops any running snap so it doesn't move the list against the finger, then records the
	/// press time and the starting pointer height.
	/// </summary>
	public void OnTouchDown1()
	{
		StopCoroutine("SetAtNearest");
		time = Time.time;
		onTouch = true;
		// Viewport y runs from 0 at the bottom to 1 at the top. Multiplying by 5 makes a full
		// screen height equal five rows.
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5 ;
		
	}
	
	public void OnTouchDrag1()
	{
		// Dragging up by 0.1 of the screen lowers actualPosition by 0.5, which lifts every row by
		// 60 units.
		actualPosition -= (startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5);
		// A drag is clamped to the same 0.4-row overscroll limits that Update uses to trigger a
		// snap.
		if(actualPosition > 0.4f )
		{
			actualPosition = 0.4f;
		}
		else if(actualPosition < -(BoostItems.Length - 4) - 0.4f)
		{
			actualPosition = -(BoostItems.Length - 4) - 0.4f;
		}
		// Re-read here so the next drag event measures only its own movement.
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5;
		for(int i=0; i < BoostItems.Length; i++)
		{
			BoostItems[i].gameObject.transform.localPosition = new Vector3(135,160 -120 * (actualPosition + i), -1);
		}
	}
	
	public void OnTouchUp1(BoostEnum id)
	{
		// On a press shorter than 0.4 s, the movement since the last drag event becomes the
		// momentum in rows per frame.
		if ( Time.time - time < 0.4f)
		{
			kick = -(startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5);
		}

		// A tap is a press under 0.3 s whose last movement is under 0.0801 rows, about 0.016 of
		// the screen height. Only a tap buys.
		if(Time.time - time < 0.3f && Mathf.Abs(kick) < 0.0801f)
		{
			Buy(id);
		}
		
		// A release too slow to coast snaps at once instead of waiting for Update.
		if(Mathf.Abs(kick) < 0.01f)
		{
			kick= 0;
			StartCoroutine("SetAtNearest");
		}
		onTouch = false;
	}

	/// <summary>
	/// Moves the offset 0.08 rows per frame toward the nearest whole row between 0 and -(n-4),
	/// restarting itself each frame until within 0.05, then rounds. For example, 0.3 becomes 0.22,
	/// 0.14, 0.06, -0.02 and then 0.
	/// </summary>
	public IEnumerator SetAtNearest()
	{
		// The offset is clamped before rounding, so an overscroll returns to the end row.
		if(actualPosition -  Mathf.RoundToInt(Mathf.Clamp(actualPosition, -(BoostItems.Length - 4), 0)) > 0.05 )
		{
			actualPosition -= 0.08f;
			yield return null;
			StartCoroutine("SetAtNearest");
		}
		else if(actualPosition -  Mathf.RoundToInt(Mathf.Clamp(actualPosition, -(BoostItems.Length - 4), 0)) < -0.05 )
		{
			actualPosition += 0.08f;
			yield return null;
			StartCoroutine("SetAtNearest");
		}
		else
		{
			kick = 0;
			actualPosition = Mathf.RoundToInt(actualPosition);
		}
		// Runs on every pass, so each 0.08 step is drawn.
		for(int i=0; i < BoostItems.Length; i++)
		{
			BoostItems[i].gameObject.transform.localPosition = new Vector3(135,160 -120 * (actualPosition + i), -1);
		}
	}
	/// <summary>
	/// Linear search that returns the first BoostObject with the given boost, or null when none
	/// matches.
	/// </summary>
	public BoostObject GetBoost(BoostEnum boost)
	{
		for(int i = 0; i < BoostObjects.Length; i++)
		{
			if(BoostObjects[i].boost == boost)
			{
				return BoostObjects[i];
			}
		}
		return null;
	}

	public void Buy(BoostEnum boost)
	{
		// The click sound plays on every call, even when the purchase is refused.
		ClickAudio.Play ();
		boostObj = GetBoost(boost);
		// Every case runs the same order of checks: level lock, then gold balance, then a popup.
		// Prices are 500, 10, 8, 5, 6, 1000, 300 and 8 in case order.
		switch(boost)
		{
		case BoostEnum.ARMOR_PIERCING_BULLET:
			// A LvLock above Global.Lvl blocks the purchase. The info popup shows both levels, for
			// example lock 12 against level 9.
			if(boostObj.LvLock > Global.Lvl)
			{
				string text = "This extra item is \n unlocked at Level " + boostObj.LvLock.ToString() + ".\nYour Level is now " + 
					Global.Lvl.ToString() + ".";
				popupController.ShowInfoPopup(text);
			}
			else if ( Unibiller.GetCurrencyBalance("GoldCoins") >= 500 )
			{
				// The balance check only chooses the popup; the passed BuyX method does the debit,
				// so its amount must equal the price here.
				popupController.ShowBuyItemGoldPopup(500, BuyArmorPiercingBullet, null);
			}
			else
			{
				// The callback given to the not-enough popup switches the shop to the bank menu.
				popupController.ShowBuyItemNoEnoughtGoldPopup(500, delegate() { shopController.SwitchMenu(ShopEnum.BANK); },null);
			}
			break;
		case BoostEnum.DOUBLE_CASH:
			if(boostObj.LvLock > Global.Lvl)
			{
				string text = "This extra item is \n unlocked at Level " + boostObj.LvLock.ToString() + ".\nYour Level is now " + 
					Global.Lvl.ToString() + ".";
				popupController.ShowInfoPopup(text);
			}
			else if ( Unibiller.GetCurrencyBalance("GoldCoins") >= 10 )
			{
				popupController.ShowBuyItemGoldPopup(10, BuyDoubleCash, null);
			}
			else
			{
				popupController.ShowBuyItemNoEnoughtGoldPopup(10, delegate() { shopController.SwitchMenu(ShopEnum.BANK); },null);
			}
			break;
		case BoostEnum.DOUBLE_EXPERIENCE:
			if(boostObj.LvLock > Global.Lvl)
			{
				string text = "This extra item is \n unlocked at Level " + boostObj.LvLock.ToString() + ".\nYour Level is now " + 
					Global.Lvl.ToString() + ".";
				popupController.ShowInfoPopup(text);
			}
			else if ( Unibiller.GetCurrencyBalance("GoldCoins") >= 8 )
			{
				popupController.ShowBuyItemGoldPopup(8, BuyDoubleExp, null);
			}
			else
			{
				popupController.ShowBuyItemNoEnoughtGoldPopup(8, delegate() { shopController.SwitchMenu(ShopEnum.BANK); },null);
			}
			break;
		case BoostEnum.DOUBLE_FATAL:
			if(boostObj.LvLock > Global.Lvl)
			{
				string text = "This extra item is \n unlocked at Level " + boostObj.LvLock.ToString() + ".\nYour Level is now " + 
					Global.Lvl.ToString() + ".";
				popupController.ShowInfoPopup(text);
			}
			else if ( Unibiller.GetCurrencyBalance("GoldCoins") >= 5 )
			{
				popupController.ShowBuyItemGoldPopup(5, BuyDoubleFatal, null);
			}
			else
			{
				popupController.ShowBuyItemNoEnoughtGoldPopup(5, delegate() { shopController.SwitchMenu(ShopEnum.BANK); },null);
			}
			break;
		case BoostEnum.FIRE_RATE_UP:
			if(boostObj.LvLock > Global.Lvl)
			{
				string text = "This extra item is \n unlocked at Level " + boostObj.LvLock.ToString() + ".\nYour Level is now " + 
					Global.Lvl.ToString() + ".";
				popupController.ShowInfoPopup(text);
			}
			else if ( Unibiller.GetCurrencyBalance("GoldCoins") >= 6 )
			{
				popupController.ShowBuyItemGoldPopup(6, BuyFireRateUp, null);
			}
			else
			{
				popupController.ShowBuyItemNoEnoughtGoldPopup(6, delegate() { shopController.SwitchMenu(ShopEnum.BANK); },null);
			}
			break;
		case BoostEnum.INFINITE_BULLETS:
			if(boostObj.LvLock > Global.Lvl)
			{
				string text = "This extra item is \n unlocked at Level " + boostObj.LvLock.ToString() + ".\nYour Level is now " + 
					Global.Lvl.ToString() + ".";
				popupController.ShowInfoPopup(text);
			}
			else if ( Unibiller.GetCurrencyBalance("GoldCoins") >= 1000 )
			{
				popupController.ShowBuyItemGoldPopup(1000, BuyInfiBullets, null);
			}
			else
			{
				popupController.ShowBuyItemNoEnoughtGoldPopup(1000, delegate() { shopController.SwitchMenu(ShopEnum.BANK); },null);
			}
			break;
		case BoostEnum.NO_RELOAD:
			if(boostObj.LvLock > Global.Lvl)
			{
				string text = "This extra item is \n unlocked at Level " + boostObj.LvLock.ToString() + ".\nYour Level is now " + 
					Global.Lvl.ToString() + ".";
				popupController.ShowInfoPopup(text);
			}
			else if ( Unibiller.GetCurrencyBalance("GoldCoins") >= 300 )
			{
				popupController.ShowBuyItemGoldPopup(300, BuyNoReload, null);
			}
			else
			{
				popupController.ShowBuyItemNoEnoughtGoldPopup(300, delegate() { shopController.SwitchMenu(ShopEnum.BANK); },null);
			}
			break;
		case BoostEnum.POWER_UP:
			if(boostObj.LvLock > Global.Lvl)
			{
				string text = "This extra item is \n unlocked at Level " + boostObj.LvLock.ToString() + ".\nYour Level is now " + 
					Global.Lvl.ToString() + ".";
				popupController.ShowInfoPopup(text);
			}
			else if ( Unibiller.GetCurrencyBalance("GoldCoins") >= 8 )
			{
				popupController.ShowBuyItemGoldPopup(8, BuyPowerUp, null);
			}
			else
			{
				popupController.ShowBuyItemNoEnoughtGoldPopup(8, delegate() { shopController.SwitchMenu(ShopEnum.BANK); },null);
			}
			break;
		}
	}

	/// <summary>
	/// Consumable boosts debit their price, add 2 uses to the Global count and refresh the labels.
	/// </summary>
	void BuyDoubleFatal()
	{
		Unibiller.DebitBalance("GoldCoins", 5);
		Global.AddBoostAmount(BoostEnum.DOUBLE_FATAL, 2);
		UpdateBoostAmount();
	}

	void BuyDoubleExp()
	{
		Unibiller.DebitBalance("GoldCoins", 8);
		Global.AddBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, 2);
		UpdateBoostAmount();
		
	}
	void BuyFireRateUp()
	{
		Unibiller.DebitBalance("GoldCoins", 6);
		Global.AddBoostAmount(BoostEnum.FIRE_RATE_UP, 2);
		UpdateBoostAmount();
		
	}
	void BuyPowerUp()
	{
		Unibiller.DebitBalance("GoldCoins", 8);
		Global.AddBoostAmount(BoostEnum.POWER_UP, 2);
		UpdateBoostAmount();
	}
	void BuyDoubleCash()
	{
		Unibiller.DebitBalance("GoldCoins", 10);
		Global.AddBoostAmount(BoostEnum.DOUBLE_CASH, 2);
		UpdateBoostAmount();
	}

	/// <summary>
	/// Permanent boosts store -1, which Init reads as owned. Clear then rebuilds the list without
	/// this row.
	/// </summary>
	void BuyArmorPiercingBullet()
	{
		Unibiller.DebitBalance("GoldCoins", 500);
		Global.SetBoostAmountICloude(BoostEnum.ARMOR_PIERCING_BULLET, -1);
		Clear();
		UpdateBoostAmount();
	}

	void BuyNoReload()
	{
		Unibiller.DebitBalance("GoldCoins", 300);
		Global.SetBoostAmountICloude(BoostEnum.NO_RELOAD, -1);
		Clear();
		UpdateBoostAmount();
	}

	void BuyInfiBullets()
	{
		Unibiller.DebitBalance("GoldCoins", 1000);
		Global.SetBoostAmountICloude(BoostEnum.INFINITE_BULLETS, -1);
		Clear();
		UpdateBoostAmount();
	}

}

/// <summary>
/// Inspector-edited description of one boost row, read by Init to fill a BoostItem and by Buy for
/// its level lock.
/// </summary>
[System.Serializable]
public class BoostObject
{
	public string Name;
	public BoostEnum boost;
	public Sprite BoostTexture;
	public int LvLock;
	public bool UnlimitedUse;
	public int Cost;
}
