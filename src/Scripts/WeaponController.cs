/*
 * Drives the weapon pane for the gun whose id is in the static IDFocus. UpdateStats redraws the
 * description, stats and which buttons show from that gun's GunData state. Each purchase checks
 * the Unibiller balance, then shows either a confirm popup whose callback debits coins, changes
 * GunData and refreshes, or a not-enough popup that opens the shop. Show and Hide slide the two
 * book halves with one-second tweens.
 */
using System;
using UnityEngine;

public class WeaponController : MonoBehaviour, IPane 
{
	/// <summary>
	/// Assigned in Start, so it stays null until this component has started.
	/// </summary>
	public static WeaponController instance;

	public MenuController menuController;

	public PopupController popupController;

	public GunSwipe gunSwipe;

	public GunDesc gunDesc;

	public WeaponStatisticsController statisticsController;

	public EquipGunController equipGunController;

	public UpperBarcontroller upperBarcontroller;

	public GameObject UpgradeButton;

	public GameObject EquipButton;

	public GameObject UnequipButton;

	public GameObject AmmoButton;

	public GameObject UnlockButton;

	public GameObject UnlockGoldButton;

	public GameObject LeftBook;

	public GameObject RightBook;

	public GameObject Equipped;

	public GameObject Locked;

	public TextMesh UnlockGoldCost;

	public TextMesh UnlockCost;

	public TextMesh UpgradeCost;

	public TextMesh AmmoCost;

	public TextMesh Ammo;

	public TextMesh Lv;

	public AudioSource ShowHideSound;

	public GameObject IsPremium;

	public CoolDownWeaponButton coolDownWeaponButton;

	public GameObject Fade;

	public GameObject Overheat;

	/// <summary>
	/// The gun being viewed, shared by every method; GoToWeapon and UpdateDesc change it.
	/// </summary>
	public static int IDFocus = 1;

	/// <summary>
	/// Holds the cool-down price between CoolDownWeapon and its popup callback, which runs later.
	/// </summary>
	private float money;

	public void Start()
	{
		WeaponController.instance = this;
	}

	/// <summary>
	/// Sets the focus first so the swipe and the shown pane agree on the gun.
	/// </summary>
	public void GoToWeapon(int ID)
	{
		WeaponController.IDFocus = ID;
		this.gunSwipe.SetFocus(ID);
		this.menuController.ShowWeaponPane();
	}

	public void UpdateDesc(int ID, Sprite sprite)
	{
		this.gunDesc.UpdateDesc(ID, sprite);
		WeaponController.IDFocus = ID;
		this.UpdateStats();
	}

	/// <summary>
	/// Hides every button, then shows them by state. A gun that is not bought and is above the
	/// player's level gets the gold unlock; for example, level 3 against a lock of 5 shows it. A
	/// bought gun gets Unequip when it is the primary, or the secondary with that slot unlocked,
	/// and Equip otherwise. It also gets Upgrade while its level is below the upgrade count, and
	/// always gets Ammo. Any other gun gets the silver unlock.
	/// </summary>
	public void UpdateStats()
	{
		this.upperBarcontroller.UpdateStats();
		this.statisticsController.SetStats(WeaponController.IDFocus);
		this.gunDesc.UpdateStars(WeaponController.IDFocus);
		this.UnlockGoldButton.SetActive(false);
		this.EquipButton.SetActive(false);
		this.UnequipButton.SetActive(false);
		this.UpgradeButton.SetActive(false);
		this.UnlockButton.SetActive(false);
		this.AmmoButton.SetActive(false);
		this.Locked.SetActive(false);
		this.Equipped.SetActive(false);
		this.IsPremium.SetActive(GunData.GunIsPremium(WeaponController.IDFocus));
		this.coolDownWeaponButton.UpdateCoolDown();
		if (Global.Lvl < GunData.GetGunLevelLock(WeaponController.IDFocus) && !GunData.GunIsBought(WeaponController.IDFocus))
		{
			this.UnlockGoldButton.SetActive(true);
			this.Locked.SetActive(true);
		}
		else if (GunData.GunIsBought(WeaponController.IDFocus))
		{
			if (GunData.GetPrimaryWeapon() == WeaponController.IDFocus)
			{
				this.Equipped.SetActive(true);
				this.UnequipButton.SetActive(true);
			}
			else if (GunData.GetSecondaryWeapon() == WeaponController.IDFocus && GunData.SecondaryGunIsUnlocked())
			{
				this.Equipped.SetActive(true);
				this.UnequipButton.SetActive(true);
			}
			else
			{
				this.EquipButton.SetActive(true);
			}
			if (GunData.GetGunUpgradeLv(WeaponController.IDFocus) < GunData.GetGunUpgradeCount(WeaponController.IDFocus))
			{
				this.UpgradeButton.SetActive(true);
			}
			this.AmmoButton.SetActive(true);
		}
		else
		{
			this.UnlockButton.SetActive(true);
			this.Locked.SetActive(true);
		}
		this.Ammo.text = GunData.GetGunAmmo(WeaponController.IDFocus).ToString();
		this.Lv.text = "at Lv. " + GunData.GetGunLevelLock(WeaponController.IDFocus);
		// Upgrade shows the next level's price (level + 1); unlock shows the level 0 price.
		this.UpgradeCost.text = GunData.GetGunCost(WeaponController.IDFocus, GunData.GetGunUpgradeLv(WeaponController.IDFocus) + 1).ToString();
		this.UnlockGoldCost.text = GunData.GetGunGoldUnlock(WeaponController.IDFocus).ToString();
		this.UnlockCost.text = GunData.GetGunCost(WeaponController.IDFocus, 0).ToString();
		this.AmmoCost.text = GunData.GetGunAmmoCost(WeaponController.IDFocus).ToString();
		this.gunSwipe.UpdateData();
	}

	/// <summary>
	/// Closes the equip dialog before sliding the books in. In the tutorial it moves on to page 2.
	/// Returns 1, the tween length in seconds.
	/// </summary>
	public float Show()
	{
		this.ShowHideSound.Play();
		equipGunController.gameObject.SetActive(false);
		iTween.MoveTo(this.LeftBook, iTween.Hash(new object[]
		{
			"position",
			UIFloatingElement.AdjustPosition(new Vector3(-280f, 0f, 0f), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),
			"time",
			1f
		}));
		iTween.MoveTo(this.RightBook, iTween.Hash(new object[]
		{
			"position",
			UIFloatingElement.AdjustPosition(new Vector3(83f, 70f, 0f), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative),
			"time",
			1f
		}));
		this.Fade.SetActive(true);
		if (MenuController.IsTutorial)
		{
			MenuController.TutorialPage = 2;
		}
		return 1f;
	}

	/// <summary>
	/// Sends the books off their screen edges and hides the fade.
	/// </summary>
	public float Hide()
	{
		Debug.Log("+++ weapon hide");
		this.ShowHideSound.Play();
		iTween.MoveTo(this.LeftBook, iTween.Hash(new object[]
		{
			"position",
			UIFloatingElement.AdjustPosition(new Vector3(-530f, 0f, 0f), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),
			"time",
			1f
		}));
		iTween.MoveTo(this.RightBook, iTween.Hash(new object[]
		{
			"position",
			UIFloatingElement.AdjustPosition(new Vector3(890f, 70f, 0f), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative),
			"time",
			1f
		}));
		this.Fade.SetActive(false);
		return 1f;
	}

	/// <summary>
	/// The price is that of the next upgrade level. The final UpdateStats runs straight away,
	/// before the popup is answered.
	/// </summary>
	public void UpgradeWeapon()
	{
		if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= (decimal)GunData.GetGunCost(WeaponController.IDFocus, GunData.GetGunUpgradeLv(WeaponController.IDFocus) + 1))
		{
			this.popupController.ShowBuyItemNormalPopup(GunData.GetGunCost(WeaponController.IDFocus, GunData.GetGunUpgradeLv(WeaponController.IDFocus) + 1), new Action(this.UpgradeWeaponAction), delegate
			{
			}, "Are you sure you want to upgrade?");
		}
		else
		{
			this.popupController.ShowBuyItemNoEnoughtNormalPopup(GunData.GetGunCost(WeaponController.IDFocus, GunData.GetGunUpgradeLv(WeaponController.IDFocus) + 1), delegate
			{
				this.menuController.ShowShop(string.Empty);
			}, delegate
			{
			}, "You don't have enough silver!");
		}
		this.UpdateStats();
	}

	private void UpgradeWeaponAction()
	{
		// Debits before raising the level, so the charged price is the level + 1 price that was
		// shown; in the other order it would be the level + 2 price.
		Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), (decimal)GunData.GetGunCost(WeaponController.IDFocus, GunData.GetGunUpgradeLv(WeaponController.IDFocus) + 1));
		GunData.SetGunUpgradeLv(WeaponController.IDFocus, GunData.GetGunUpgradeLv(WeaponController.IDFocus) + 1);
		this.UpdateStats();
	}

	/// <summary>
	/// Opens the equip dialog and sets the back action to close it and then clear itself.
	/// </summary>
	public void EquipWeapon()
	{
		equipGunController.gameObject.SetActive(true);
		this.equipGunController.UpdateView();
		this.UpdateStats();
		Global.BackAction = delegate()
		{
			equipGunController.gameObject.SetActive(false);
			Global.BackAction = null;
		};
	}

	/// <summary>
	/// Clears whichever slot holds this gun by setting it to 0.
	/// </summary>
	public void UnequipWeapon()
	{
		if (GunData.GetPrimaryWeapon() == WeaponController.IDFocus)
		{
			GunData.SetPrimaryWeapon(0);
		}
		if (GunData.GetSecondaryWeapon() == WeaponController.IDFocus)
		{
			GunData.SetSecondaryWeapon(0);
		}
		this.UpdateStats();
	}

	/// <summary>
	/// Buys ammo with no confirm popup, debiting silver at once.
	/// </summary>
	public void AmmoWeapon()
	{
		if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= (decimal)GunData.GetGunAmmoCost(WeaponController.IDFocus))
		{
			Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), (decimal)GunData.GetGunAmmoCost(WeaponController.IDFocus));
			GunData.BuyCS(WeaponController.IDFocus);
			this.UpdateStats();
		}
		else
		{
			this.popupController.ShowBuyItemNoEnoughtNormalPopup(GunData.GetGunAmmoCost(WeaponController.IDFocus), delegate
			{
				this.menuController.ShowShop(string.Empty);
			}, delegate
			{
			}, "You don't have enough silver!");
		}
		this.UpdateStats();
	}

	public void UnlockWeapon()
	{
		// The balance is checked against the cost at the current upgrade level, while the popup
		// shows the level 0 cost.
		if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= (decimal)GunData.GetGunCost(WeaponController.IDFocus, GunData.GetGunUpgradeLv(WeaponController.IDFocus)))
		{
			this.popupController.ShowBuyItemNormalPopup(GunData.GetGunCost(WeaponController.IDFocus, 0), new Action(this.UnlockWeaponAction), delegate
			{
			}, "Are you sure you want to buy?");
		}
		else
		{
			this.popupController.ShowBuyItemNoEnoughtNormalPopup(GunData.GetGunCost(WeaponController.IDFocus, 0), delegate
			{
				this.menuController.ShowShop(string.Empty);
			}, delegate
			{
			}, "You don't have enough silver!");
		}
		this.UpdateStats();
	}

	/// <summary>
	/// Marks the gun bought, then debits its cost at the current upgrade level. Outside the
	/// tutorial it opens the equip dialog.
	/// </summary>
	private void UnlockWeaponAction()
	{
		GunData.GunBuy(WeaponController.IDFocus);
		Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), (decimal)GunData.GetGunCost(WeaponController.IDFocus, GunData.GetGunUpgradeLv(WeaponController.IDFocus)));
		this.UpdateStats();
		if (!MenuController.IsTutorial)
		{
			this.EquipWeapon();
		}
	}

	/// <summary>
	/// Works like UnlockWeapon but uses gold and the gun's gold price.
	/// </summary>
	public void UnlockGoldWeapon()
	{
		if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= (decimal)GunData.GetGunGoldUnlock(WeaponController.IDFocus))
		{
			this.popupController.ShowBuyItemGoldPopup(GunData.GetGunGoldUnlock(WeaponController.IDFocus), new Action(this.UnlockGoldWeaponAction), delegate
			{
			}, "Are you sure you want to buy?");
		}
		else
		{
			this.popupController.ShowBuyItemNoEnoughtGoldPopup(GunData.GetGunGoldUnlock(WeaponController.IDFocus), delegate
			{
				this.menuController.ShowShop(string.Empty);
			}, delegate
			{
			}, "You don't have enough gold!");
		}
	}

	private void UnlockGoldWeaponAction()
	{
		GunData.GunBuy(WeaponController.IDFocus);
		Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), (decimal)GunData.GetGunGoldUnlock(WeaponController.IDFocus));
		this.UpdateStats();
		this.EquipWeapon();
	}

	public void CoolDownWeapon()
	{
		this.money = 0f;
		// Offers a cool-down only when the gun is at least half overheated: 30 of 50 (0.6)
		// qualifies, 20 of 50 does not. With a capacity of 0, float division gives NaN for 0/0,
		// which fails the test, and infinity otherwise, which passes.
		if (1f * (float)GunData.GetGunOVERHEATED(WeaponController.IDFocus) / (float)GunData.GetGunOVERHEAT(WeaponController.IDFocus, 0) >= 0.5f)
		{
			// The price is truncated to an int wherever it is compared, shown or debited.
			this.money = (float)GunData.GetGunOVERHEATCost(WeaponController.IDFocus, 0);
			if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= (decimal)((int)this.money))
			{
				this.popupController.ShowBuyItemNormalPopup((int)this.money, new Action(this.CoolDownWeaponAction), delegate
				{
				}, "Are you sure\n you want to cool down?");
			}
			else
			{
				this.popupController.ShowBuyItemNoEnoughtNormalPopup((int)this.money, delegate
				{
					this.menuController.ShowShop(string.Empty);
				}, delegate
				{
				}, "You don't have enough silver!");
			}
		}
	}

	private void CoolDownWeaponAction()
	{
		Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), (decimal)((int)this.money));
		// Resetting the overheat count to 0 fully cools the gun.
		GunData.SetGunOVERHEATED(WeaponController.IDFocus, 0);
		this.UpdateStats();
	}
}
