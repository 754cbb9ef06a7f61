/*
 * Runs the main menu scene. Start registers the singleton, seeds achievement progress, and handles
 * the tutorial and the first-run reset. It then builds the level-up unlock actions and picks which
 * popup to open first: the share reward, daily rewards, the rater, or a pending level-up reward.
 * Panes open and close through the SwitchPane coroutine, which hides the current pane, then shows
 * the new one, and blocks other pane requests while it runs. Each frame Update swaps the Options
 * and Back buttons, drives the tutorial pages, and routes Escape to a one-shot back action or to
 * closing the current pane.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuController : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it stays null until this menu's Start has run.
	/// </summary>
	public static MenuController instance;
	public UpperBarcontroller upperBarcontroller;

	public GameObject MissionPopup;
	public GameObject MissionArmory;
	public GameObject shopController;
	public GameObject DailyTask;
	public GameObject MercenaryController;
	public GameObject WeaponController;
	public GameObject ProfilController;
	public GameObject SlotController;
	public GameObject OptionsController;
	public GameObject dailyRewardController;
	public GameObject GalleryController;

	/// <summary>
	/// The open pane, or null for the bare main menu. Update shows the Options button when it is
	/// null and the Back button otherwise.
	/// </summary>
	GameObject Currentpane;

	public WeaponController weaponController;
	public static bool BackButtonActive = true;

	/// <summary>
	/// True while SwitchPane is hiding or showing a pane. The Show methods and HideCurrent ignore
	/// requests while it is set.
	/// </summary>
	bool LockAction;
	public DailyTaskContoller dailyTaskContoller;

	public GameObject OptionsButton;
	public GameObject BackButton;

	public PopupController popupController;

	public Levels[] levels;

	public static bool CanPlayMission = true;

	/// <summary>
	/// Indexed by level slot: entry i opens weapon i + 2 for slots 0 to 11, and slots 13 and 16
	/// open weapons 14 and 15. Slots that are not assigned stay null.
	/// </summary>
	public System.Action[] LevelCheckIt;

	public static bool RunFromLoader;

	/// <summary>
	/// Runs as a coroutine. After instance is set it waits one frame before touching the overlay
	/// and the saved data.
	/// </summary>
	IEnumerator Start()
	
	{

		Application.targetFrameRate = 30;
		GameController.isInGame = false;
		instance = this;
		yield return null;
		LoadingAdHack.HideOverlay();
		InitAchiv();
		// If the tutorial was started earlier but never finished, all saved data in both stores is
		// wiped and the tutorial starts over.
		if (DistributedPrefs.GetInt("TutorialDone", 0) == 0)
		{
			if (DistributedPrefs.GetInt("TutorialStart", 0) == 1)
			{
				DistributedPrefs.DeleteAll();
				PlayerPrefs.DeleteAll();
			}
			DistributedPrefs.SetInt("TutorialStart", 1);
			DistributedPrefs.Save();
			PlayerPrefs.Save();
			IsTutorial = true;
		}
		else
		{
			DistributedPrefs.SetInt("GrenadeHint", 1);
			DistributedPrefs.Save();
			IsTutorial = false;
		}

		// Shows the slot "new" icon when any of the three drums has a stored date that is not
		// today.
		if (PlayerPrefs.GetString("Drum1", string.Empty) != System.DateTime.Now.Date.ToString())
		{
			SlotButton.ShowNewIco = true;
		}
		else if (PlayerPrefs.GetString("Drum2", string.Empty) != System.DateTime.Now.Date.ToString())
		{
			SlotButton.ShowNewIco = true;
		}
		else if (PlayerPrefs.GetString("Drum3", string.Empty) != System.DateTime.Now.Date.ToString())
		{
			SlotButton.ShowNewIco = true;
		}
		else
		{
			SlotButton.ShowNewIco = false;
		}

		// Writing slot 16 below requires levels to have at least 17 entries.
		LevelCheckIt = new System.Action[levels.Length];

		LevelCheckIt[0] = () => 
			{
				weaponController.GoToWeapon(2); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[1] = () => 
			{
				weaponController.GoToWeapon(3); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[2] = () => 
			{
				weaponController.GoToWeapon(4); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[3] = () => 
			{
				weaponController.GoToWeapon(5); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[4] = () => 
			{
				weaponController.GoToWeapon(6); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[5] = () => 
			{
				weaponController.GoToWeapon(7); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[6] = () => 
			{
				weaponController.GoToWeapon(8); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[7] = () => 
			{
				weaponController.GoToWeapon(9); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[8] = () => 
			{
				weaponController.GoToWeapon(10); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[9] = () => 
			{
				weaponController.GoToWeapon(11); 
				ShowWeaponPaneButton.ShowNewIco = true; 
			};

		LevelCheckIt[10] = () => 
			{
				weaponController.GoToWeapon(12); 
				ShowWeaponPaneButton.ShowNewIco = true;
			};

		LevelCheckIt[11] = () => 
			{
				weaponController.GoToWeapon(13); 
				ShowWeaponPaneButton.ShowNewIco = true;
			};

		LevelCheckIt[13] = () => 
			{
				weaponController.GoToWeapon(14); 
				ShowWeaponPaneButton.ShowNewIco = true;
			};

		LevelCheckIt[16] = () => 
			{
				weaponController.GoToWeapon(15); 
				ShowWeaponPaneButton.ShowNewIco = true;
			};

		Time.timeScale = 1f;
		upperBarcontroller.UpdateStats();

		if (FacebookUnity.RunFromFaceBook)
		{
			// One-shot reward for sharing: credits 5000 NormalCoins, marks today's daily task done
			// with the same dated key that Global uses, refreshes the task pane, and then clears
			// itself.
			SharePopup.OnShareComplete = () =>
			{
				Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 5000);
				upperBarcontroller.UpdateStats();
				PlayerPrefs.SetInt("DoneTaskForDailyTask" + System.DateTime.Now.Date.ToString(), 1);
				PlayerPrefs.Save();
				dailyTaskContoller.Init();
				SharePopup.OnShareComplete = null;
			};
			ShowDailyTask();
			FacebookUnity.RunFromFaceBook = false;

			if (FacebookUnity.PostStory != null)
			{
				FacebookUnity.PostStory();
			}
		}
		else
		{
			if (RunFromLoader)
			{
				RunFromLoader = false;
				// Coming from the loader, the daily reward pane takes priority, and the rater is
				// offered only when no daily reward is available.
				if (DailyRewardController.CanGetDailyReward())
				{
					ShowDailyRewards();
				}
				else
				{
					if (MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_2"))
					{
						MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_2");
					}
				}

			}
			else
			{
				if (MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_2"))
				{
					MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_2");
				}
				BankItemsController.instance.Init();
			}

			// Grants at most one pending level-up per menu start, because LvlShowPopup advances by
			// one. For example, with Lvl 4 and LvlShowPopup 2, this start shows levels[1] with the
			// action that opens weapon 3 and raises LvlShowPopup to 3; the next reward waits for a
			// later start.
			if (Global.Lvl > Global.LvlShowPopup)
			{
				int ShowPopup = Global.LvlShowPopup - 1;
				ShowPopup = Mathf.Clamp(ShowPopup, 0, levels.Length - 1);
				Levels temp = levels[ShowPopup];
				popupController.ShowLevelUp(temp.Silver, temp.Gold, temp.BoostSprite, temp.FirstSprite, temp.SecondSprite, LevelCheckIt[Mathf.Clamp(Global.LvlShowPopup - 1, 0, LevelCheckIt.Length - 1)]);
				if (Global.Lvl == 5)
				{
					MercenaryButton.ShowNewIco = true;
				}

				if (Global.Lvl == 7)
				{
					MercenaryButton.ShowNewIco = true;
				}

				if (Global.Lvl == 9)
				{
					MercenaryButton.ShowNewIco = true;
				}

				if (Global.Lvl == 12)
				{
					MercenaryButton.ShowNewIco = true;
				}

				if (Global.Lvl == 15)
				{
					MercenaryButton.ShowNewIco = true;
				}


				// The rewards are credited here, as the popup opens, and do not wait for it to
				// close.
				Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), temp.Silver);
				Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), temp.Gold);
				if (temp.boostEnum != BoostEnum.NOPE)
				{
					Global.AddBoostAmount(temp.boostEnum, 3);
				}
				Global.LvlShowPopup++;
				upperBarcontroller.UpdateStats();
			}

		}
	}

	/// <summary>
	/// TutorialController.EventStep fires only when the page actually changes, and it runs before
	/// the new value is stored.
	/// </summary>
	public static int TutorialPage
	{
		get { return tutorialPage; }
		set
		{
			if(tutorialPage != value)
			{
				TutorialController.EventStep(value);
			}
			tutorialPage = value;
		}
	}



	public static bool IsTutorial;
	public static int tutorialPage;

	public GameObject[] TutorialPages;

	void Update()
	{
		if (IsTutorial)
		{
			// Exactly one tutorial page is active, the one matching TutorialPage; from page 14 on
			// this loop leaves the pages as they are.
			if (TutorialPage < 14)
			{
				for (int k = 0; k < TutorialPages.Length; k++)
				{
					TutorialPages[k].SetActive(k == TutorialPage);
				}
			}
		}

		if (Currentpane != null)
		{
			OptionsButton.SetActive(false);
			BackButton.SetActive(true);
		}
		else
		{
			OptionsButton.SetActive(true);
			BackButton.SetActive(false);
		}

		// Escape is read only while Clicker.lockTime is 0. The checks run in order: back button
		// disabled, a Loader present, tutorial (exit popup), a pending one-shot Global.BackAction,
		// and only then closing the current pane.
		if (Clicker.lockTime == 0)
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (!BackButtonActive)
					return;

				if (FindObjectOfType<Loader>() != null)
				{
					return;
				}

				if (IsTutorial)
				{
					popupController.ShowExitPopup();
					return;
				}

				if (Global.BackAction != null)
				{
					Global.BackAction();
					Global.BackAction = null;
					return;
				}

				HideCurrent();
			}
	}

	/// <summary>
	/// Msg is set before the lock check, so it changes even when the switch is ignored.
	/// </summary>
	public void ShowShop(string msg = "")
	{
		ShopController.Msg = msg;
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(shopController));
	}

	public void ShowShopBank(string msg = "")
	{
		ShopController.Msg = msg;
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(shopController));
		// This runs right after the switch has started, whether or not the shop pane is showing
		// yet.
		ShopController.instance.Shopenum = ShopEnum.ITEMS;
		ShopController.instance.ShopUpdate();
	}

	public void ShowDailyRewards()
	{
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(dailyRewardController));
	}

	public void ShowMissionPopup()
	{
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(MissionPopup));
	}

	/// <summary>
	/// During the tutorial the page moves to 13 even if the switch itself is then ignored.
	/// </summary>
	public void ShowMissionArmory()
	{
		if (IsTutorial)
		{
			TutorialPage = 13;
		}
		if (LockAction)
			return;
		if (MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_3"))
		{
			MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_3");
			// When the rater is shown, the switch waits until OnCloseApprater fires.
			StandartAppRaterNew.OnCloseApprater += () => { StartCoroutine(SwitchPane(MissionArmory)); };
		}
		else
			StartCoroutine(SwitchPane(MissionArmory));
	}

	public void ShowDailyTask()
	{
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(DailyTask));
	}

	public void ShowMercenaryPane()
	{
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(MercenaryController));
	}

	public void ShowWeaponPane()
	{
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(WeaponController));
	}

	public void ShowGalleryPane()
	{
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(GalleryController));
	}

	public void ShowProfilPane()
	{
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(ProfilController));
	}

	public void ShowSlotPane()
	{
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(SlotController));
	}

	public void ShowOptionsPane()
	{
		if (LockAction)
			return;
		StartCoroutine(SwitchPane(OptionsController));
	}

	/// <summary>
	/// With no pane open, Escape or Back offers the exit popup instead. This is checked before the
	/// lock.
	/// </summary>
	public void HideCurrent()
	{
		if (Currentpane == null)
		{
			popupController.ShowExitPopup();
			return;
		}
		
		if (LockAction)
			return;

		StartCoroutine(SwitchPane(null));
	}

	/// <summary>
	/// Needs the MissionArmory object to carry a MissionArmory component.
	/// </summary>
	public int GetBoostCount(BoostEnum boost)
	{
		return MissionArmory.GetComponent<MissionArmory>().GetBoost(boost).GetCount();
	}

	/// <summary>
	/// Does nothing if the requested pane is already open. Otherwise it waits for the durations
	/// returned by the old pane's Hide and then the new pane's Show, and each pane must carry an
	/// IPane component. Switching to null returns to the main menu and may offer the rater.
	/// </summary>
	IEnumerator SwitchPane(GameObject pane)
	{
		if (Currentpane != pane)
		{
			LockAction = true;
			if (Currentpane != null)
			{
				yield return new WaitForSeconds(((IPane)Currentpane.transform.GetComponent(typeof(IPane))).Hide());
			}
			Currentpane = pane;
			if (Currentpane != null)
			{
				yield return new WaitForSeconds(((IPane)Currentpane.transform.GetComponent(typeof(IPane))).Show());
			}
			else
			{
				if (MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_2"))
				{
					MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_2");
				}

			}
			LockAction = false;
		}
		yield return null;
	}

	void InitAchiv()
	{
		// Progress is value * 100 / target in integer math. For example, 25 zombies killed gives
		// 25 * 100 / 50 = 50 for achievement 17, and results above 100 are passed on unchanged.
		AchievementData.SetAchievementCompleteProgress(16, Global.ZombieKilledTotal * 100 / 1);
		AchievementData.SetAchievementCompleteProgress(17, Global.ZombieKilledTotal * 100 / 50);
		AchievementData.SetAchievementCompleteProgress(18, Global.ZombieKilledTotal * 100 / 200);
		AchievementData.SetAchievementCompleteProgress(19, Global.ZombieKilledTotal * 100 / 500);
		AchievementData.SetAchievementCompleteProgress(20, Global.ZombieKilledTotal * 100 / 2000);
		AchievementData.SetAchievementCompleteProgress(21, Global.ZombieKilledTotal * 100 / 5000);

		AchievementData.SetAchievementCompleteProgress(22, Global.BossKilled * 100 / 1);
		AchievementData.SetAchievementCompleteProgress(23, Global.BossKilled * 100 / 5);
		AchievementData.SetAchievementCompleteProgress(24, Global.BossKilled * 100 / 20);
		AchievementData.SetAchievementCompleteProgress(25, Global.BossKilled * 100 / 50);

		AchievementData.SetAchievementCompleteProgress(26, Global.Lvl * 100 / 4);
		AchievementData.SetAchievementCompleteProgress(27, Global.Lvl * 100 / 6);
		AchievementData.SetAchievementCompleteProgress(28, Global.Lvl * 100 / 3);
		AchievementData.SetAchievementCompleteProgress(29, Global.Lvl * 100 / 7);
		AchievementData.SetAchievementCompleteProgress(30, Global.Lvl * 100 / 1);
		ProfilButton.ShowNewIco = AchievementData.AnyAchievementToTake();
	}
}
