/*
 * Equip panel that shows the primary and secondary gun sprites and lets the player assign the
 * focused gun, WeaponController.IDFocus, to either slot. GunData stores 1-based gun IDs, and a
 * stored value of 0 or less hides that slot's placeholder. The secondary slot stays behind an
 * unlock control until 25 gold is paid through a confirmation popup.
 */
using UnityEngine;

public class EquipGunController : MonoBehaviour {

	public WeaponController weaponController;
	public PopupController popupController;

	public GameObject WeaponSecondary;
	public GameObject SecondaryUnlock;

	public SpriteRenderer PrimaryGunPlaceHolder;
	public SpriteRenderer SecondaryGunPlaceHolder;



	void Start () {

		Init ();
	}

	private void Init()
	{
		UpdateView ();
	}



	public void UpdateView()
	{
		// IDs are 1-based while WeaponsTexture is 0-based, so gun 3 shows WeaponsTexture[2].
		if(GunData.GetPrimaryWeapon () -1 >= 0)
		{
			PrimaryGunPlaceHolder.gameObject.SetActive(true);
			PrimaryGunPlaceHolder.sprite = weaponController.gunSwipe.WeaponsTexture[GunData.GetPrimaryWeapon () - 1];
		}
		else
		{
			PrimaryGunPlaceHolder.gameObject.SetActive(false);
		}

		if(GunData.GetSecondaryWeapon () -1 >= 0)
		{
			SecondaryGunPlaceHolder.gameObject.SetActive(true);
			SecondaryGunPlaceHolder.sprite = weaponController.gunSwipe.WeaponsTexture[GunData.GetSecondaryWeapon () - 1];
		}
		else
		{
			SecondaryGunPlaceHolder.gameObject.SetActive(false);
		}

	
		if(GunData.SecondaryGunIsUnlocked())
		{
			SecondaryUnlock.SetActive(false);
			WeaponSecondary.SetActive(true);
		}
		else
		{
			SecondaryUnlock.SetActive(true);
			WeaponSecondary.SetActive(false);
		}
	}

	public void PrimaryGun()
	{
		if (MenuController.IsTutorial) 
		{
			// In the tutorial, equipping a primary gun moves the tutorial to page 10.
			MenuController.TutorialPage = 10;		
		}

		GunData.SetPrimaryWeapon (WeaponController.IDFocus);
		UpdateView ();

		// X runs half a second later, so the updated slots are visible briefly before stats
		// refresh and the panel hides.
		Invoke ("X", 0.5f);
	}
	public void SecondaryGun()
	{
		GunData.SetSecondaryWeapon (WeaponController.IDFocus);
		UpdateView ();

		Invoke ("X", 0.5f);
	}

	public void X()
	{
		weaponController.UpdateStats ();
		gameObject.SetActive (false);
	}

	public void UnlockSecondary()
	{
		// The 25 gold price appears here and again in UnlockSecondaryAction, so changing it means
		// updating both places.
		if (Unibiller.GetCurrencyBalance (CurrencyEnum.GoldCoins.ToString ()) >= 25) {
			popupController.ShowBuyItemGoldPopup (25, UnlockSecondaryAction, () => {}, "Do you want buy secondary slot?");
		} else {
			popupController.ShowBuyItemNoEnoughtGoldPopup (25, () => {popupController.GoToShop();}, () => {}, "You don't have enough gold!");
				}

		}
	/// <summary>
	/// Runs as the popup's confirm callback. It debits, saves the unlock to DistributedPrefs and
	/// redraws so the secondary slot appears.
	/// </summary>
	void UnlockSecondaryAction ()
	{
		Unibiller.DebitBalance (CurrencyEnum.GoldCoins.ToString (), 25);
		GunData.SecondaryGunUnlock ();
		UpdateView ();
	}
}
