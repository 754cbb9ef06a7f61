/*
 * Builds a vertical reward drum for one wheel from the SlotsData table, spins it to a weighted
 * random slot and grants the reward it lands on. Init lays out a strip of RewardItem children.
 * Spin picks a slot with RandItem, and GoToItem tweens the drum onto that slot's copy in the third
 * pass. The iTween completion callback CorrectPos then pulses the matching first-pass copy,
 * credits it through AddReward and shifts the strip back so the next spin starts from the first
 * pass. spinBlocked stays true from GoToItem until CorrectPos, so spins cannot overlap.
 * FreeSpinButton allows one free spin per wheel per calendar day.
 */
using UnityEngine;

public class DrumController : MonoBehaviour {

	public SlotController slotController;

	public UpperBarcontroller upperBarcontroller;

	public GameObject RewardItemPrefab;

	/// <summary>
	/// Wheel number this drum shows: only slots whose SPINWHEEL equals it are placed, and it also
	/// forms the PlayerPrefs key FreeSpinButton uses.
	/// </summary>
	public int Weel;

	/// <summary>
	/// Overlay that GoToItem fades in and out with iTween during a spin; Init makes it fully
	/// transparent.
	/// </summary>
	public GameObject SpinFade;
	
	/// <summary>
	/// Strip of Count*3 + 2 cells. Index 0 repeats the highest-index slot on this wheel, then come
	/// three full passes of Count cells in ascending slot order, then a final copy of the lowest
	/// matching slot from index 1.
	/// </summary>
	public RewardItem[] Items;

	/// <summary>
	/// First-pass copy of the slot the drum is rolling to; set by GoToItem and consumed by
	/// CorrectPos.
	/// </summary>
	private RewardItem Reward;

	/// <summary>
	/// True from GoToItem until CorrectPos runs; Spin does nothing while it is set.
	/// </summary>
	public bool spinBlocked;

	/// <summary>
	/// Slots on this wheel as reported by SlotsData, that is one pass of the strip; it sizes Items
	/// and maps a third-pass cell back to its first-pass copy.
	/// </summary>
	private int Count;

	
	public AudioSource spinSound;

	// Use this for initialization
	void Start ()
	{
		Init ();
	}

	/// <summary>
	/// Must run before any spin, since GoToItem and CorrectPos rely on Items and Count. Cell k sits
	/// at y = -400 + 200*k, so with Count = 4 the 14 cells run from -400 to 2200. The array size
	/// assumes each full pass places exactly Count cells.
	/// </summary>
	public void Init()
	{
		SpinFade.renderer.material.color = new Color(1,1,1,0);

		Count = SlotsData.GetSlotsCountOnSPINWHEEL(Weel);

		Items = new RewardItem[Count*3 + 2];

		int RewardInd = 0;

		// Walks downward and breaks on the first match, so only the highest-index slot on this
		// wheel is placed, as a lead-in cell before the first pass.
		for (int i = SlotsData.GetSlotsCount() - 1; i >= 0; i--)
		{	
			if (SlotsData.GetSlotSPINWHEEL(i) == Weel)
			{
				Vector3 pos = new Vector3 (0, -400 + 200 * RewardInd,1);
				
				GameObject rewardItem = (GameObject)Instantiate (RewardItemPrefab, transform.position, transform.rotation);
				
				rewardItem.transform.parent = transform;
				rewardItem.transform.localPosition = pos;

				
				Items [RewardInd] = rewardItem.GetComponent<RewardItem> ();
								
				Items [RewardInd].ID = i;
				
				Items [RewardInd].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString();

				// The separator is moved onto the drum itself, so later scale tweens on the cell
				// no longer affect it.
				Items[RewardInd].Separator.transform.parent = transform;

				// A quantity of -1 is shown with the Infini object instead of a number.
				if (Items [RewardInd].Amount.text == "-1")
				{
					Items [RewardInd].Amount.gameObject.SetActive (false);

					Items [RewardInd].Infini.SetActive (true);
				}

				// On wheel 3 the sprite's scale is reset to 1 rather than kept from the prefab.
				if (Weel == 3)
					Items[RewardInd].texture.gameObject.transform.localScale = Vector3.one;

				Items [RewardInd].texture.sprite = slotController.GetSpriteByEnum (SlotsData.GetSlotITEMENUM (i), SlotsData.GetSlotQUANTITY (i));			
				RewardInd++;

				break;
			}
		}


		// First of three full passes; each starts at slot 1 and adds one cell per matching slot.
		for (int i = 1; i < SlotsData.GetSlotsCount (); i++) 
		{
			if (SlotsData.GetSlotSPINWHEEL(i) == Weel)
			{

				Vector3 pos = new Vector3 (0, -400 + 200 * RewardInd,1);
				
				GameObject rewardItem = (GameObject)Instantiate (RewardItemPrefab, transform.position, transform.rotation);
				
				rewardItem.transform.parent = transform;
				rewardItem.transform.localPosition = pos;
				
				Items [RewardInd] = rewardItem.GetComponent<RewardItem> ();
				
				Items [RewardInd].ID = i;
				
				Items [RewardInd].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString();

				Items[RewardInd].Separator.transform.parent = transform;

				if (Items [RewardInd].Amount.text == "-1")
				{
					Items [RewardInd].Amount.gameObject.SetActive (false);
					
					Items [RewardInd].Infini.SetActive (true);
				}

				if (Weel == 3)
					Items[RewardInd].texture.gameObject.transform.localScale = Vector3.one;

				Items [RewardInd].texture.sprite = slotController.GetSpriteByEnum (SlotsData.GetSlotITEMENUM (i), SlotsData.GetSlotQUANTITY (i));			
				RewardInd++;


			}
		}


		for (int i = 1; i < SlotsData.GetSlotsCount (); i++) 
		{	
			if (SlotsData.GetSlotSPINWHEEL(i) == Weel)
			{

				Vector3 pos = new Vector3 (0, -400 + 200 * RewardInd,1);
				
				GameObject rewardItem = (GameObject)Instantiate (RewardItemPrefab, transform.position, transform.rotation);
				
				rewardItem.transform.parent = transform;
				rewardItem.transform.localPosition = pos;
				
				Items [RewardInd] = rewardItem.GetComponent<RewardItem> ();
				
				Items [RewardInd].ID = i;
				
				Items [RewardInd].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString();

				Items[RewardInd].Separator.transform.parent = transform;

				if (Items [RewardInd].Amount.text == "-1")
				{
					Items [RewardInd].Amount.gameObject.SetActive (false);
					
					Items [RewardInd].Infini.SetActive (true);
				}

				if (Weel == 3)
					Items[RewardInd].texture.gameObject.transform.localScale = Vector3.one;

				Items [RewardInd].texture.sprite = slotController.GetSpriteByEnum (SlotsData.GetSlotITEMENUM (i), SlotsData.GetSlotQUANTITY (i));			
				RewardInd++;


			}

		}


		for (int i = 1; i < SlotsData.GetSlotsCount (); i++)
		{	
			if (SlotsData.GetSlotSPINWHEEL(i) == Weel)
			{

				Vector3 pos = new Vector3 (0, -400 + 200 * RewardInd,1);
				
				GameObject rewardItem = (GameObject)Instantiate (RewardItemPrefab, transform.position, transform.rotation);
				
				rewardItem.transform.parent = transform;
				rewardItem.transform.localPosition = pos;
				
				Items [RewardInd] = rewardItem.GetComponent<RewardItem> ();
				
				Items [RewardInd].ID = i;
				
				Items [RewardInd].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString ();

				Items[RewardInd].Separator.transform.parent = transform;

				if (Items [RewardInd].Amount.text == "-1")
				{
					Items [RewardInd].Amount.gameObject.SetActive (false);
					
					Items [RewardInd].Infini.SetActive (true);
				}

				if (Weel == 3)
					Items[RewardInd].texture.gameObject.transform.localScale = Vector3.one;

				Items [RewardInd].texture.sprite = slotController.GetSpriteByEnum (SlotsData.GetSlotITEMENUM (i), SlotsData.GetSlotQUANTITY (i));			
				RewardInd++;
			}

		}


		// Trailing cell: only the lowest matching slot from index 1 is placed, then the loop
		// stops.
		for (int i = 1; i < SlotsData.GetSlotsCount (); i++)
		{
			if (SlotsData.GetSlotSPINWHEEL(i) == Weel)
			{	
				Vector3 pos = new Vector3 (0, -400 + 200 * RewardInd,1);
				
				GameObject rewardItem = (GameObject)Instantiate (RewardItemPrefab, transform.position, transform.rotation);
				
				rewardItem.transform.parent = transform;
				rewardItem.transform.localPosition = pos;
				
				Items [RewardInd] = rewardItem.GetComponent<RewardItem> ();
				
				Items [RewardInd].ID = i;
				
				Items[RewardInd].Separator.transform.parent = transform;

				Items [RewardInd].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString ();

				if (Items [RewardInd].Amount.text == "-1")
				{
					Items [RewardInd].Amount.gameObject.SetActive (false);
					Items [RewardInd].Infini.SetActive (true);
				}

				if (Weel == 3)
					Items[RewardInd].texture.gameObject.transform.localScale = Vector3.one;

				Items [RewardInd].texture.sprite = slotController.GetSpriteByEnum (SlotsData.GetSlotITEMENUM (i), SlotsData.GetSlotQUANTITY (i));			
				RewardInd++;

				break;
			}
		}
	}

	public void Spin()
	{
		// Ignored while an earlier spin's tween is still running.
		if (!spinBlocked)
		{
			spinSound.Play();
		 	GoToItem (RandItem ());
		}
	}

	/// <summary>
	/// Weighted pick: draws rand in [0,1] and walks this wheel's slots in index order, subtracting
	/// each CHANCE until one exceeds what is left. With chances 0.5, 0.3, 0.2 and rand 0.65, the
	/// first leaves 0.15 and the second (0.3 &gt; 0.15) is returned. If the chances run out first,
	/// the last slot index of the whole table is returned.
	/// </summary>
	public int RandItem()
	{
		float rand = Random.Range (0.0f, 1.0f);

		for (int i = 1; i < SlotsData.GetSlotsCount (); i++)
		{	
			if (SlotsData.GetSlotSPINWHEEL(i) == Weel)
			{
				if (SlotsData.GetSlotCHANCE (i) <= rand)
				{
					rand -= SlotsData.GetSlotCHANCE (i);
				}else
				{
					return i;
				}
			}
		}

		return SlotsData.GetSlotsCount () - 1;
	}

	/// <summary>
	/// Scans from Items.Length-2 downward, skipping the trailing cell, so the match found is the
	/// copy in the third pass. Reward is the same slot 2*Count cells earlier, in the first pass:
	/// with Count = 4, the third slot of a pass matches at index 11 and Reward is index 3.
	/// </summary>
	public void GoToItem(int ID)
	{
		spinBlocked = true;

		Vector3 holder = Vector3.zero;

		for (int i = Items.Length-2; i >= 0; i--)
		{	
			if (Items [i].ID == ID)
			{
				Reward = Items[i - 2 * Count];
				holder = Items [i].gameObject.transform.localPosition;
				break;
			}
			
		}

		// The overlay fades in from 1s to 2s and back out from 2.5s to 3.5s, inside the 4s roll.
		iTween.FadeTo (SpinFade, iTween.Hash ("alpha", 1f, "time", 1f, "delay", 1f));
		iTween.FadeTo (SpinFade, iTween.Hash ("alpha", 0f, "time", 1f, "delay", 2.5f));

		// Moves the drum to y = -holder.y so the target cell ends at the drum's origin; iTween
		// calls CorrectPos by name when the move ends.
		iTween.MoveTo (gameObject, iTween.Hash (						
			"position", new Vector3 (gameObject.transform.localPosition.x, -holder.y, 0f), 
			"time", 4.0f, 
			"easetype", iTween.EaseType.easeInOutQuad, 
			"oncomplete", "CorrectPos"));
	}


	public void CorrectPos()
	{
		if (Reward != null)
		{					
				// Both tweens read the current scale before either starts. The second grows the
				// cell by 15% over 0.3s, and this one, delayed 0.3s, returns it to the original
				// scale.
				iTween.ScaleTo (Reward.gameObject, iTween.Hash (
					"scale", Reward.gameObject.transform.localScale, 
					"time", 0.3f, 
					"delay", 0.3f,
					"easetype", iTween.EaseType.easeInOutCubic 
					));

				iTween.ScaleTo (Reward.gameObject, iTween.Hash (
					"scale", Reward.gameObject.transform.localScale * 1.15f,
					"time", 0.3f, 
					"easetype", iTween.EaseType.easeInOutCubic 
					));


				AddReward (Reward);
		}
		

		spinBlocked = false;

		// Cells are 200 apart, so 400*Count spans two passes. This jump puts the first-pass copy
		// (Reward) where the third-pass cell landed, leaving room for the next spin to roll
		// forward again.
		gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, 
						gameObject.transform.localPosition.y + 400 * ( SlotsData.GetSlotsCountOnSPINWHEEL(Weel) ), 
						0f);

	}

	/// <summary>
	/// Reads the item type and quantity for the slot and credits them. Cash and gold go to
	/// Unibiller balances, grenades and medkits to Global counters, and boosts through Global's
	/// boost methods. Any type not listed grants nothing, but the upper bar is still refreshed.
	/// </summary>
	private void AddReward(RewardItem Reward)
	{
		ItemEnum Item = SlotsData.GetSlotITEMENUM (Reward.ID);
		int quantity = SlotsData.GetSlotQUANTITY (Reward.ID);

		switch (Item) 
		{
			case ItemEnum.CASH:
				Unibiller.CreditBalance (CurrencyEnum.NormalCoins.ToString (), quantity);
				break;
			case ItemEnum.GOLD:
				Unibiller.CreditBalance (CurrencyEnum.GoldCoins.ToString (), quantity);
				break;
			case ItemEnum.GRANADE:
				Global.Grenade += quantity;
				break;
			case ItemEnum.MEDKIT:
				Global.Medkit += quantity;
				break;
			case ItemEnum.INFINITE_BULLETS:
				Global.SetBoostAmountICloude(BoostEnum.INFINITE_BULLETS,quantity);
				break;
			case ItemEnum.NO_RELOAD:
				Global.SetBoostAmountICloude(BoostEnum.NO_RELOAD,quantity);
				break;
			case ItemEnum.ARMOR_PIERCING_BULLET:
				Global.SetBoostAmountICloude(BoostEnum.ARMOR_PIERCING_BULLET,quantity);
				break;
			case ItemEnum.POWER_UP:
				Global.AddBoostAmount(BoostEnum.POWER_UP,quantity);
				break;
			case ItemEnum.FIRE_RATE_UP:
				Global.AddBoostAmount(BoostEnum.FIRE_RATE_UP,quantity);
				break;
			case ItemEnum.DOUBLE_CASH:
				Global.AddBoostAmount(BoostEnum.DOUBLE_CASH,quantity);
				break;
			case ItemEnum.DOUBLE_EXPERIENCE:
				Global.AddBoostAmount(BoostEnum.DOUBLE_EXPERIENCE,quantity);
				break;
			case ItemEnum.DOUBLE_FATAL:
				Global.AddBoostAmount(BoostEnum.DOUBLE_FATAL,quantity);
				break;
		}

		upperBarcontroller.UpdateStats ();
	}

	/// <summary>
	/// Goes through Spin, so it is also ignored while a spin is running.
	/// </summary>
	public void FreeSpin()
	{
		Spin ();
	}
}


/// <summary>
/// Limits each wheel to one free spin per local calendar day by storing today's date under "Drum"
/// plus the wheel number.
/// </summary>
public class FreeSpinButton : MonoBehaviour
{

	public DrumController drumController;

	void Start()
	{
		// The button shows unless the stored text equals today's DateTime.Date.ToString(), so
		// reading and writing must use the same culture format.
		if (PlayerPrefs.GetString ("Drum" + drumController.Weel.ToString(), string.Empty) != System.DateTime.Now.Date.ToString ())
		{
			gameObject.SetActive (true);
		}else
		{
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Same flow as OnMouseUp without the touch-lock check; returns 5.0f, the value OnMouseUp
	/// stores in Clicker.lockTime.
	/// </summary>
	public float Clicked()
	{
		drumController.FreeSpin ();

		PlayerPrefs.SetString ("Drum" + drumController.Weel.ToString (), System.DateTime.Now.Date.ToString ());

		PlayerPrefs.Save ();

		// ShowNewIco stays true while any of wheels 1 to 3 still has an unused free spin today.
		if (PlayerPrefs.GetString ("Drum1", string.Empty) != System.DateTime.Now.Date.ToString ())
		{
			SlotButton.ShowNewIco = true;
		}else if (PlayerPrefs.GetString ("Drum2", string.Empty) != System.DateTime.Now.Date.ToString ())
		{
			SlotButton.ShowNewIco = true;
		}else if (PlayerPrefs.GetString ("Drum3", string.Empty) != System.DateTime.Now.Date.ToString ())
		{
			SlotButton.ShowNewIco = true;
		}else
		{
			SlotButton.ShowNewIco = false;
		}

		gameObject.SetActive (false);
		return 5.0f;
	}

	public void OnMouseUp()
	{
		// Skipped while Clicker.touchLock is set; after spinning it sets Clicker.lockTime to 5.
		if (!Clicker.touchLock)
		{
			drumController.FreeSpin ();
			
			PlayerPrefs.SetString ("Drum" + drumController.Weel.ToString (), System.DateTime.Now.Date.ToString ());
			
			PlayerPrefs.Save ();
			
			if (PlayerPrefs.GetString ("Drum1", string.Empty) != System.DateTime.Now.Date.ToString ())
			{
				SlotButton.ShowNewIco = true;
			}else if (PlayerPrefs.GetString ("Drum2", string.Empty) != System.DateTime.Now.Date.ToString ())
			{
				SlotButton.ShowNewIco = true;
			}else if (PlayerPrefs.GetString ("Drum3", string.Empty) != System.DateTime.Now.Date.ToString ())
			{
				SlotButton.ShowNewIco = true;
			}else
			{
				SlotButton.ShowNewIco = false;
			}
			
			gameObject.SetActive (false);

			Clicker.lockTime = 5;
		}
	}

}

/// <summary>
/// Display parts of one drum cell; ID is the SlotsData slot index the cell stands for.
/// </summary>
public class RewardItem : MonoBehaviour
{

	public int ID;

	public float Chance;

	public SpriteRenderer texture;
	
	public TextMesh Amount;

	public GameObject Infini;

	public GameObject Separator;
}
