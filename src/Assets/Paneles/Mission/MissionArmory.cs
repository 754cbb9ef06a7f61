/*
 * Runs the pre-mission loadout panel, where the player picks primary and secondary guns, fills
 * boost slots, buys boosts, and upgrades or repairs armor before starting the level. Show
 * refreshes the boost slots, boost counts, armor and gun display, then tweens the two book objects
 * on screen; Hide tweens them off and plays an ad. Gun choices are stored through GunData and
 * mirrored in PrimaryGun and SecondaryGun, and weaponFocus, set by ChangeGun, decides which of the
 * two SetGun writes. Slot contents live only in BoostSlots until PlayMission saves them through
 * BoostData. Boost holds one catalogue entry's price, unlock level and count badge, and GetBoost
 * finds entries by enum.
 */
using System;
using UnityEngine;
using System.Collections;

public class MissionArmory : MonoBehaviour, IPane {
	/// <summary>
	/// Assigned in Start, so it points at the most recently started panel.
	/// </summary>
	public static MissionArmory instance;

	public MenuController menucontroller;
	public PopupController popupcontroller;
	public UpperBarcontroller upperBarcontroller;
	public GunSelect gunselect;
	/// <summary>
	/// Written by ChangeGun and read by SetGun, so a pick from the gun selector lands in whichever
	/// slot was opened last.
	/// </summary>
	public WeaponEnum weaponFocus;

	public int PrimaryGun;
	public int SecondaryGun;

	public SpriteRenderer PrimaryGunPlaceHolder;
	public SpriteRenderer SecondaryGunPlaceHolder;
	public GameObject SecondaryGunLock;
	public TextMesh PrimaryGunName;
	public TextMesh SecondaryGunName;
	
	public GameObject LeftBook;
	public GameObject RightBook;
	public GameObject PlayButton;

	/// <summary>
	/// The boost shown in the detail view; SetBoost changes it, and EquipBoost, BuyBoost,
	/// BoostBought and BoostDoubleClick all act on it.
	/// </summary>
	public BoostEnum Boost = BoostEnum.INFINITE_BULLETS;
	public SpriteRenderer BoostPlaceHolder;
	public TextMesh BoostDesc;

	public TextMesh Medkit;
	public TextMesh Grenade;

	public GameObject ArmorUpgradeButton;
	public GameObject ArmorRepairButton;
	public TextMesh ArmorDesc;

	public GameObject[] BoostSlotTextures;
	public GameObject[] BoostIcons;
	/// <summary>
	/// NOPE marks an empty slot and LOCK marks a slot that cannot take a boost yet.
	/// </summary>
	public BoostSlot[] BoostSlots;

	/// <summary>
	/// Searched by GetBoost; BoostSlotUpdate also takes the sprite for locked slots from the entry
	/// at index 9.
	/// </summary>
	public Boost[] Boosts;
	public GameObject Fade;

	public Sprite Nope;

	public AudioSource ShowHideAudio;

	public void Start() {
		instance = this;
		PlayButton.SetActive(false);
	}

	/// <summary>
	/// Returns 1, matching the one-second tweens started below.
	/// </summary>
	public float Show() {
		ShowHideAudio.Play();
		Fade.SetActive(true);
		PlayButton.SetActive(true);

		BoostSlotUpdate();
		BoostUpdate();
		ArmorUpdate();

		UpdateGun();

		iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-175f, 105f, 0f), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(0, 0f, 0f), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		return 1f;
	}

	public float Hide() {
		Debug.Log("+++ mission hide");
		Adunion4Unity.Instance.ShowFullScreenAd( "13" );
		
		ShowHideAudio.Play();
		Fade.SetActive(false);
		PlayButton.SetActive(false);
		iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-1000f, 105f, 0f), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(1000, 0f, 0f), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		return 1f;
	}

	public void PlayMission() {
		// Weapon IDs of 0 or less mean no gun, so the mission needs at least one of the two slots
		// filled.
		if(GunData.GetPrimaryWeapon() <= 0 && GunData.GetSecondaryWeapon() <= 0){
			popupcontroller.ShowInfoPopup("YOU NEED GUN!");
			ChangeGun(WeaponEnum.Primary);
		}else{

			// Each slot's enum is saved under its index, empty and locked values included, so the
			// next BoostSlotUpdate rebuilds the same layout.
			for (int i = 0; i < BoostSlots.Length; i++) {
				BoostData.SetBoostEquiped(BoostSlots[i].BoostEnum, i);

				// Unlock specific achievements if use boost
				if(BoostSlots[i].BoostEnum == BoostEnum.INFINITE_BULLETS) {
					AchievementData.SetAchievementCompleteProgress( 33, 100 );
				}
				if(BoostSlots[i].BoostEnum == BoostEnum.NO_RELOAD) {
					AchievementData.SetAchievementCompleteProgress( 31, 100 );
				}
				if(BoostSlots[i].BoostEnum == BoostEnum.ARMOR_PIERCING_BULLET) {
					AchievementData.SetAchievementCompleteProgress( 32, 100 );
				}

			}
			Application.LoadLevel("LoadGame");
		}
	}

	public void ChangeGun(WeaponEnum weapon) {
		if(weapon == WeaponEnum.Secondary) {
			// A locked secondary slot costs 25 gold; confirming runs UnlockSecondaryAction, which
			// debits the gold, unlocks the slot and redraws the guns.
			if(GunData.SecondaryGunIsUnlocked()) {
				Global.BackAction += CloseChangeGun;
				weaponFocus = weapon;
				gunselect.gameObject.SetActive(true);
				gunselect.UpdateGunSelect();
			}else{
				if(Unibiller.GetCurrencyBalance("GoldCoins") >= 25) {
					popupcontroller.ShowBuyItemGoldPopup(25,UnlockSecondaryAction,()=>{},"Do you want buy secondary slot?");
				} else {
					popupcontroller.ShowBuyItemNoEnoughtGoldPopup(25,popupcontroller.GoToShop,()=>{},"You don't have enough gold!");
				}
			}
		}else{
			Global.BackAction = CloseChangeGun;
			weaponFocus = weapon;
			gunselect.gameObject.SetActive(true);
			gunselect.UpdateGunSelect();
		}
	}
	private void CloseChangeGun() {
		// Clears every back handler, not only the one ChangeGun added.
		Global.BackAction = null;
		gunselect.gameObject.SetActive(false);
	}
	private void UnlockSecondaryAction() {
		Unibiller.DebitBalance("GoldCoins",25);
		upperBarcontroller.UpdateStats();
		GunData.SecondaryGunUnlock();
		UpdateGun();
    }

	/// <summary>
	/// ID is a 1-based gun ID, since UpdateGun reads gunsInfo[ID-1]; a weaponFocus other than
	/// Primary or Secondary only closes the selector.
	/// </summary>
	public void SetGun(int ID) {
		switch (weaponFocus) {
			case WeaponEnum.Primary:
				GunData.SetPrimaryWeapon(ID);
				PrimaryGun = ID;
	            break;
	        case WeaponEnum.Secondary:
				GunData.SetSecondaryWeapon(ID);
				SecondaryGun = ID;
	            break;
		}
		gunselect.gameObject.SetActive(false);
		UpdateGun();
	}

	private void UpdateGun() {
		// IDs are 1-based, so primary ID 3 shows gunsInfo[2]; with no primary chosen the previous
		// sprite and name stay as they were.
		if(GunData.GetPrimaryWeapon()-1 >= 0){
			PrimaryGunPlaceHolder.sprite = gunselect.gunsInfo[GunData.GetPrimaryWeapon()-1].GunTexture;
			PrimaryGunName.text = GunData.GetGunName(GunData.GetPrimaryWeapon());
		}

		// The secondary picture and name show only when the slot is unlocked and a gun is chosen;
		// otherwise the lock overlay covers it.
		if (GunData.SecondaryGunIsUnlocked () && GunData.GetSecondaryWeapon () > 0) {
			SecondaryGunPlaceHolder.gameObject.SetActive (true);
			SecondaryGunName.gameObject.SetActive (true);
			SecondaryGunPlaceHolder.sprite = gunselect.gunsInfo [GunData.GetSecondaryWeapon () - 1].GunTexture;
			SecondaryGunName.text = GunData.GetGunName (GunData.GetSecondaryWeapon ());
			SecondaryGunLock.SetActive (false);
		} else {
			SecondaryGunPlaceHolder.gameObject.SetActive (false);
			SecondaryGunName.gameObject.SetActive (false);
			SecondaryGunLock.SetActive (true);
		}
	}

	public void SetBoost(BoostEnum boost, Sprite sprite) {
		this.Boost = boost;
		BoostPlaceHolder.sprite = sprite;
		// GetBoost returns null for an enum that has no entry in Boosts.
		BoostDesc.text = GetBoost(boost).name;
    }

	public void EquipBoost() {
		if(GetBoost(this.Boost).GetLock()) {
			string lastText = "This extra item is \n unlocked at Level " + GetBoost(this.Boost).LvToUnlock + ".\nYour Level is now "+Global.Lvl+".";
			popupcontroller.ShowInfoPopup(lastText);
			return;
		}
		// A count of 0 means none owned; infinite boosts report -1 and pass this check.
		if(GetBoost(this.Boost).GetCount() == 0) {
			return;
		}
		// Slots are scanned in order: if this boost already sits in an earlier slot nothing
		// changes, so it is never equipped twice; otherwise the first empty slot takes it. Locked
		// slots and slots holding other boosts are skipped, and when all are full nothing happens.
		for(int i = 0; i < BoostSlots.Length;i++) {
			if(BoostSlots[i].BoostEnum == this.Boost) {
				return;
			}
            if (BoostSlots[i].BoostEnum == BoostEnum.NOPE) {
				BoostSlots[i].BoostTexture.sprite = BoostPlaceHolder.sprite;
				BoostSlots[i].BoostEnum = this.Boost;
				return;
			}
		}
	}

	public void UnequipBoost(int i) {
		BoostSlots[i].BoostTexture.sprite = Nope;
		BoostSlots[i].BoostEnum = BoostEnum.NOPE;
	}

	public void BuyBoost() {
		if(GetBoost(this.Boost).GetLock()) {
			string lastText = "This extra item is \n unlocked at Level " + GetBoost(this.Boost).LvToUnlock + ".\nYour Level is now "+Global.Lvl+".";
			popupcontroller.ShowInfoPopup(lastText);
			return;
		}
		// With enough gold a confirm popup runs BoostBought; otherwise the switch opens a
		// not-enough-gold popup whose shop action opens the store entry for that boost.
		if (GetBoost(this.Boost).PriceGold <= Unibiller.GetCurrencyBalance("GoldCoins")) {
			popupcontroller.ShowBuyItemGoldPopup(GetBoost(this.Boost).PriceGold,BoostBought,null);
			return;
		}

		switch (this.Boost) {
	        case BoostEnum.ARMOR_PIERCING_BULLET:
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup(GetBoost(this.Boost).PriceGold,()=>{popupcontroller.GoToShop("booststore.ARM_PRC_BL.");},()=>{;});
	        break;
	        case BoostEnum.DOUBLE_CASH:
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup(GetBoost(this.Boost).PriceGold,()=>{popupcontroller.GoToShop("booststore.DBLE_CASH.");},()=>{;});
	        break;
	        case BoostEnum.DOUBLE_EXPERIENCE:
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup(GetBoost(this.Boost).PriceGold,()=>{popupcontroller.GoToShop("booststore.DBLE_XP.");},()=>{;});
	        break;
	        case BoostEnum.DOUBLE_FATAL:
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup(GetBoost(this.Boost).PriceGold,()=>{popupcontroller.GoToShop("booststore.DBLE_FTAL.");},()=>{;});
	        break;
	        case BoostEnum.FIRE_RATE_UP:
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup(GetBoost(this.Boost).PriceGold,()=>{popupcontroller.GoToShop("booststore.FRE_RTE_UP.");},()=>{;});
	        break;
	        case BoostEnum.INFINITE_BULLETS:
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup(GetBoost(this.Boost).PriceGold,()=>{popupcontroller.GoToShop("booststore.INFNT_BL.");},()=>{;});
	        break;
	        case BoostEnum.NO_RELOAD :
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup(GetBoost(this.Boost).PriceGold,()=>{popupcontroller.GoToShop("booststore.NO_RELOAD.");},()=>{;});
	        break;
	        case BoostEnum.POWER_UP:
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup(GetBoost(this.Boost).PriceGold,()=>{popupcontroller.GoToShop("booststore.POWER_UP.");},()=>{;});
	        break;

		}
	}

	public void BoostBought() {
		Boost boost = GetBoost(this.Boost);


                // The three bullet and reload boosts are bought as infinite, while every other
                // listed boost adds 2 uses per purchase.
                switch (boost.BoostEnum)
                {
                    case BoostEnum.INFINITE_BULLETS:
                        boost.BuyInfi();
                        break;

                    case BoostEnum.NO_RELOAD:
                        boost.BuyInfi();
                        break;

                    case BoostEnum.ARMOR_PIERCING_BULLET:
                        boost.BuyInfi();
                        break;

                    case BoostEnum.POWER_UP:

						boost.AddBoosts(2);
                        break;

                    case BoostEnum.FIRE_RATE_UP:

						boost.AddBoosts(2);
                        break;

                    case BoostEnum.DOUBLE_CASH:

						boost.AddBoosts(2);
                        break;

                    case BoostEnum.DOUBLE_EXPERIENCE:

						boost.AddBoosts(2);
                        break;

                    case BoostEnum.DOUBLE_FATAL:

						boost.AddBoosts(2);
                        break;
                }


		// Gold is debited after the boost is granted, using the PriceGold of the same entry.
		Unibiller.DebitBalance("GoldCoins",boost.PriceGold);
		upperBarcontroller.UpdateStats();
		BoostUpdate();
	}

	public void BoostDoubleClick() {
		if(GetBoost(this.Boost).GetLock()) {
			string lastText = "This extra item is \n unlocked at Level " + GetBoost(this.Boost).LvToUnlock + ".\nYour Level is now "+Global.Lvl+".";
			popupcontroller.ShowInfoPopup(lastText);
			return;
		}
		// With none owned a double click leads to purchase; otherwise it equips the boost.
		if(GetBoost(this.Boost).GetCount() == 0) {
			BuyBoost();
		}else{
			EquipBoost();
		}
	}

	public void BoostUpdate() {
		Grenade.text = "Grenade x" + Global.Grenade;
		Medkit.text = "Health x" + Global.Medkit;
		// The return values are discarded; both calls are made for their side effects of
		// refreshing each count badge and lock tint.
		for(int i = 0; i < Boosts.Length;i++) {
			Boosts[i].GetCount();
			Boosts[i].GetLock();
		}
	}

	public void BoostSlotUpdate() {
		// When the key reads as 9, which is also what an absent key reads as, it is rewritten to 8
		// before the slots are read.
		if (PlayerPrefs.GetInt ("BoostSlot0", 9) == 9) {
			PlayerPrefs.SetInt("BoostSlot0",8);
		}
        for(int i = 0; i < BoostSlots.Length;i++) {
			// A stored LOCK value is shown as an empty slot.
			Boost equiped = GetBoost(BoostData.GetBoostEquiped(i) != BoostEnum.LOCK ? BoostData.GetBoostEquiped(i) : BoostEnum.NOPE);
			BoostSlots[i].BoostEnum = equiped.BoostEnum;
			BoostSlots[i].BoostTexture.sprite = equiped.BoostTexture;
			// Slot 0 is never locked; any other slot that BoostData reports as not unlocked is
			// shown as locked, whatever was stored in it.
			if (!BoostData.GetBoostSlotUnlocked(i) && i != 0) {
				BoostSlots[i].BoostEnum = BoostEnum.LOCK;
				BoostSlots[i].BoostTexture.sprite = Boosts[9].BoostTexture;
			}
		}
	}

	public void ArmorUpdate() {
		// Below level 5 both buttons are greyed and the description shows the unlock level instead
		// of HP.
		if(Global.Lvl < 5) {
			ArmorDesc.text = "Unlock at level 5.";
			ArmorRepairButton.GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f);
			ArmorUpgradeButton.GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f);
		} else {
		ArmorDesc.text = "HP " + Global.Armor + "/" + Global.ArmorMAX;
		ArmorRepairButton.GetComponent<SpriteRenderer>().color = new Color(0.45f,0.6f,0.01f);
		ArmorUpgradeButton.GetComponent<SpriteRenderer>().color = new Color(0.45f,0.6f,0.01f);
		}
		// The upgrade button is hidden from armor level 10 on and is not reactivated by this
		// method.
		if(Global.ArmorLv >= 10) {
			ArmorUpgradeButton.SetActive(false);
		}
		// Full armor greys the repair button, and ArmorRepair does nothing in that state.
		if(Global.Armor == Global.ArmorMAX) {
			ArmorRepairButton.GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f);
		}
	}

	public void ArmorUpgrade() {
		// The upgrade price in gold equals the current ArmorLv, so level 3 costs 3 gold.
		if(Global.ArmorLv > Unibiller.GetCurrencyBalance("GoldCoins")) {
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup(Global.ArmorLv,popupcontroller.GoToShop,null);
		} else {
			popupcontroller.ShowBuyItemGoldPopup(Global.ArmorLv,ArmorUpgradeConfirm,null,"Are you sure you\n want to upgrade the armor?\n It will cost");
		}
	}
	void ArmorUpgradeConfirm() {
		// Mission start stays blocked until FillArmor finishes; since the maximum rises by 10,
		// that coroutine also fills armor up to the new maximum.
		MenuController.CanPlayMission = false;
		Unibiller.DebitBalance("GoldCoins",Global.ArmorLv);
		Global.ArmorLv++;
		Global.ArmorMAX += 10;
		upperBarcontroller.UpdateStats();
		StartCoroutine(FillArmor());
	}
	public void ArmorRepair() {
		if(Global.Armor != Global.ArmorMAX) {
			// For example, ArmorMAX 50, Armor 40 and ArmorLv 2 give 10*20 + 2*50 = 300 silver.
			int price = ((Global.ArmorMAX-Global.Armor)*20 + (Global.ArmorLv*50));
			if(Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) < price) {
				popupcontroller.ShowBuyItemNoEnoughtNormalPopup(price,popupcontroller.GoToShop,null,"You don't have enough silver!");
			} else {
				popupcontroller.ShowBuyItemNormalPopup(price,ArmorRepairConfirm,null,"Are you sure you\n want to repair thr armor?\n It will cost");
			}
		}
	}

	public void ArmorRepairConfirm() {
		MenuController.CanPlayMission = false;
		// The price is recomputed at confirm time from the current armor values.
		Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(),((Global.ArmorMAX-Global.Armor)*20 + (Global.ArmorLv*50)));
		upperBarcontroller.UpdateStats();
		StartCoroutine(FillArmor());
	}
	IEnumerator FillArmor() {
		// Armor rises by one point per frame, so 30 missing points take 30 frames, and each step
		// refreshes the text and button colours.
		while(Global.Armor < Global.ArmorMAX) {
			Global.Armor++;
			ArmorUpdate();
			yield return null;
		}
		MenuController.CanPlayMission = true;
	}

	/// <summary>
	/// Linear search that returns the first matching entry, or null when none matches.
	/// </summary>
	public Boost GetBoost(BoostEnum boost) {
		for(int i = 0; i < Boosts.Length;i++) {
			if(Boosts[i].BoostEnum == boost) {
				return Boosts[i];
			}
		}
		return null;
	}
}

[System.Serializable]
public class Boost {
	public string name;
	public int ID;
	public BoostEnum BoostEnum;
	public Sprite BoostTexture;
	public GameObject Count;
	public GameObject Image;
	public int PriceGold;
	public int LvToUnlock;

	public void Unlock() {
		// Stores a flag under "BoostLock" plus the ID; the following GetLock call only refreshes
		// the icon tint from the level check.
		PlayerPrefs.SetInt("BoostLock" + ID, 1);
		GetLock();
	}
	public void AddBoosts(int count) {
		Global.AddBoostAmount (this.BoostEnum, count);
	}
	public void BuyInfi() {
        // An amount of -1 marks the boost as infinite, which GetCount shows as a badge without a
        // number.
        Global.SetBoostAmountICloude(this.BoostEnum, -1);
	}
	/// <summary>
	/// Returns true and dims the icon to half alpha while the player's level is below LvToUnlock;
	/// entries without an Image always count as unlocked.
	/// </summary>
	public bool GetLock() {
		if(Image != null) {
			if(LvToUnlock > Global.Lvl) {
				Image.renderer.material.SetColor("_Color", new Color(1f,1f, 1f,0.5f));
				return true;
			}else{
				Image.renderer.material.SetColor("_Color", new Color(1f,1f, 1f,1f));
				return false;
			}
		}
		return false;
	}
	public int GetCount() {
		int count;
		// The three boosts that can be bought as infinite read their amount from a separate store
		// from the other boosts.
		if (this.BoostEnum == BoostEnum.ARMOR_PIERCING_BULLET || this.BoostEnum == BoostEnum.INFINITE_BULLETS || this.BoostEnum == BoostEnum.NO_RELOAD) {
			count = Global.GetBoostAmountICloude (this.BoostEnum);
		} else {
			count = Global.GetBoostAmount(this.BoostEnum);
		}
		if(Count != null) {
			// Zero hides the badge, negative (infinite) shows it without updating the text, and
			// positive shows the count, such as "x5".
			if (count == 0) {
				Count.SetActive(false);
			}else if(count <= -1) {
				Count.SetActive(true);
			}else if(count > 0) {
				Count.SetActive(true);
				Count.GetComponent<TextMesh>().text = "x"+count;
			}
		}
		return count;
	}
 }

[System.Serializable]
public class BoostSlot {
	public BoostEnum BoostEnum;
	public SpriteRenderer BoostTexture;
}
