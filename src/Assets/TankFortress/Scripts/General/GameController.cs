/*
 * Runs one mission scene from load to reward. Start counts the game, applies any daily bonus,
 * waits while isPause is set, then plays the intro or goes straight to StartMission. Each frame
 * Update handles Escape, advances tutorial timers and, while inGame and not paused, checks the win
 * condition and player death through UpdateRequirement. A win or loss calls StopGame, may play the
 * outro, then the EndGame coroutine saves gun state and statistics, credits coins and shows the
 * result panel. Stages are chained with Invoke by method name, and Global.BackAction is reassigned
 * at each stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, not Awake, so it is not yet set for code that runs before this object's
	/// Start.
	/// </summary>
	public static GameController instance;

	public GameObject IntroOutro;
	//Gameplay
	public static bool isPause;
	public bool resumetointro;
	/// <summary>
	/// Set by StartMission; together with isPause being false it gates the mission timers and
	/// UpdateRequirement in Update.
	/// </summary>
	public static bool inGame;
	public static bool InShop;

	public PlayerController playercontroller;

	public GUIController guicontroller;
	public GameplayMissionStatus gameplayMissionStatus;
	public HintsController hintsController;
	public BuyItemHUDController buyItemHUDController;
	public BuySilverHUDController buySilverHUDController;
	public GameObject Fog;
	public GameObject Rain;
	public GameObject Snow;
	public WaveManagerv2 wavemanager;

	public GameModeEnum gamemode;
	public GameDifficultyEnum difficulty;
	public int EnemyToKill;
	/// <summary>
	/// Loaded only in SurviveMode, then reduced by scaled frame time while the mission runs;
	/// reaching zero wins the mission.
	/// </summary>
	public float TimeToSurvive;

	public CameraController cameraController;
	public CountingObj countingObj;
	public SharePopup sharePopup;

	public AutoAimViewFinder autoAimViewFinder;
	public GameObject NormalViewFinder;
	public GameObject AutoAimSwitch;

	public bool TurnOnIntro = true;
	//New variables
	public int Mission = 7;
	public int Missiontxt = 7;
	public int Exp;
	/// <summary>
	/// Last countdown number shown, so the countingObj popup appears once per change rather than
	/// every frame.
	/// </summary>
	private int Msg;
	public int EnemyKilled;
	public int Headshots;
	public int CriticalHits;
	public int Shots;
	public int Hits;
	public GameObject MerceneryPlaceHolder;
	public GameObject[] Mercerys;
	public MercenaryAIController MercenaryHired;

	public static bool isInGame;

	//Revive
	public GameObject Revive;

	//Boss
	public GameObject BossSpawnPlaceHolder;
	public GameObject[] Bosses;
	public BossController BossToKill;

	/// <summary>
	/// Ten fixed slots, allocated in Awake, filled by AddShootingDownObjects and destroyed by
	/// StopGame.
	/// </summary>
	public GameObject[] ShootingDownObjects;

	public GameObject GunCamera;

	public ShowMissionComplete showMissionComplete;

	public  GameObject[] TutorialPages;
	public GameObject HealMercenaryButton;
	public GameObject SkipIntroOutroButton;

	public AudioSource Win;
	public AudioSource Lose;
	public AudioSource[] LowHpSound;
	public AudioSource MercenaryDying;

	public GameObject ExitPopup;

	public GameObject[] TestObjs;

	/// <summary>
	/// Stays Nope unless Start grants a daily reward; EndGame reads it to multiply coins or Exp.
	/// </summary>
	public DailyRewardEnum dailyReward = DailyRewardEnum.Nope;

	public GameObject GrenadeHint;

	public bool CanPause = true;

	/// <summary>
	/// Records which sequence is playing so SkipIntroOutro knows which stage to jump to.
	/// </summary>
	private IntroOutroEnum introOutroEnum;

	void Awake()
	{
		ShootingDownObjects = new GameObject[10];
	}

	/// <summary>
	/// A coroutine so it can wait frame by frame for isPause to clear before starting the mission.
	/// </summary>
	IEnumerator Start()
	{
		isInGame = true;
		SharePopup.Share = false;
		Global.GameCounterInRow++;

		MIVEFEN.MoPubLib.AdManagerBase<AdManager>.IncrementGameCounter();

		// Statics keep their values across scene loads, so the per-mission counters are reset here
		// before use.
		ResetSwrveProp();

		instance = this;

		NorWaveDifficulty = 1.0f;
		AlertWaveDifficulty = 1.0f;

		GrenadeUsed = 0;
		MedkitUsed = 0;
		TimeInMission = 0;
		Application.targetFrameRate = 60;
		for (int i = 0; i < TestObjs.Length; i++)
		{
			Instantiate(TestObjs[i], Vector3.zero, transform.localRotation);
		}

		// Clears any handler left in the static Global so Escape begins with the default handling.
		Global.BackAction = null;

		HealMercenaryButton.SetActive(false);
		// In this case the mission never starts; control goes straight to EndGame.
		if (FacebookUnity.RunFromFaceBook)
		{
			StartCoroutine("EndGame");
		}
		else
		{
			// Only the five day values set a caption, but the Bonus panel is shown for any reward
			// granted.
			if (DailyRewardController.CanGetDailyReward())
			{
				int RewardNo = DailyRewardController.GetRewardNo();

				dailyReward = (DailyRewardEnum)RewardNo;

				DailyRewardController.GetReward();

				switch (dailyReward)
				{
					case DailyRewardEnum.Day1:
						guicontroller.BonusText.text = "Silver x2";
						break;
					case DailyRewardEnum.Day2:
						guicontroller.BonusText.text = "XP x2";
						break;
					case DailyRewardEnum.Day3:
						guicontroller.BonusText.text = "Silver x3";
						break;
					case DailyRewardEnum.Day4:
						guicontroller.BonusText.text = "XP x3";
						break;
					case DailyRewardEnum.Day5:
						guicontroller.BonusText.text = "Silver+XP x4";
						break;
				}

				guicontroller.Bonus.SetActive(true);
			}

			// Waits one frame at a time; pausing here does not depend on Time.timeScale.
			while (isPause)
			{
				yield return null;
			}

			guicontroller.gameObject.SetActive(false);
			gameplayMissionStatus.gameObject.SetActive(false);
			// The per-scene PlayerPrefs value is 0 before the intro has played, 1 after it and 2
			// after the outro, so the intro plays only while the value is still 0, and never in
			// the tutorial.
			if (IntroOutro != null && TurnOnIntro && !MenuController.IsTutorial && PlayerPrefs.GetInt(Application.loadedLevelName, 0) == 0)
			{
				StartIntro();
			}
			else
			{
				StartMission();
			}
		}
	}
	public void StartIntro()
	{
		PlayerPrefs.SetInt(Application.loadedLevelName, 1);
		PlayerPrefs.Save();


		// The handler clears BackAction itself after skipping, so a second Escape falls through to
		// the pause handling.
		Global.BackAction += () =>
		{
			SkipIntroOutro();
			Global.BackAction = null;
		};
		//Set GUI
		guicontroller.gameObject.SetActive(false);
		gameplayMissionStatus.gameObject.SetActive(false);

		//GamePlay
		introOutroEnum = IntroOutroEnum.INTRO;
		playercontroller.gameObject.SetActive(false);
		SkipIntroOutroButton.SetActive(true);
		GunCamera.SetActive(false);

		float timetowait = 0;
		IIntroOutro io = (IIntroOutro)IntroOutro.GetComponent(typeof(IIntroOutro));
		// Intro returns its length in seconds; StartMission is scheduled after that delay and can
		// be pulled forward by SkipIntroOutro.
		timetowait = io.Intro();

		Invoke("StartMission", timetowait);
		// StartMission leaves the wave manager off in the tutorial, so it is started here after a
		// fixed delay instead.
		if (MenuController.IsTutorial)
		{
			Invoke("StartWaveManager", 11);
		}
	}

	/// <summary>
	/// Writing 2 keeps the outro from playing again for this scene; the mission-complete banner is
	/// shown for two seconds before StartOutro2.
	/// </summary>
	void StartOutro()
	{
		PlayerPrefs.SetInt(Application.loadedLevelName, 2);
		PlayerPrefs.Save();
		showMissionComplete.Show();
		Win.Play();
		Invoke("StartOutro2", 2);
	}

	void StartOutro2()
	{
		Global.BackAction = () =>
		{
			SkipIntroOutro();
			Global.BackAction = null;
		};
		showMissionComplete.gameObject.SetActive(false);
		introOutroEnum = IntroOutroEnum.OUTRO;
		playercontroller.gameObject.SetActive(false);
		SkipIntroOutroButton.SetActive(true);
		//GUI
		guicontroller.gameObject.SetActive(false);
		gameplayMissionStatus.gameObject.SetActive(false);
		GunCamera.SetActive(false);

		float timetowait = 0;
		IIntroOutro io = (IIntroOutro)IntroOutro.GetComponent(typeof(IIntroOutro));
		timetowait = io.Outro();

		// StartEndGame is scheduled after the outro length returned by Outro, and SkipIntroOutro
		// can cancel and replace this call.
		Invoke("StartEndGame", timetowait);
	}

	/// <summary>
	/// Shared end point of the outro, whether it finishes by timer or is skipped.
	/// </summary>
	void StartEndGame()
	{
		Global.BackAction = null;
		guicontroller.gameObject.SetActive(true);
		introOutroEnum = IntroOutroEnum.NOPE;
		SkipIntroOutroButton.SetActive(false);
		this.StartCoroutine(EndGame);
	}

	/// <summary>
	/// Reached from Start, from the Invoke after the intro, or from SkipIntroOutro. LoadMission
	/// sets wavemanager.Mission before the wave manager object is activated.
	/// </summary>
	void StartMission()
	{
		Global.BackAction = null;
		introOutroEnum = IntroOutroEnum.NOPE;
		playercontroller.gameObject.SetActive(true);
		SkipIntroOutroButton.SetActive(false);
		GunCamera.SetActive(true);
		guicontroller.gameObject.SetActive(true);
		gameplayMissionStatus.gameObject.SetActive(false);


		LoadMission();
		LoadMercenary();
		if (!MenuController.IsTutorial)
		{
			wavemanager.gameObject.SetActive(true);
		}
		inGame = true;
	}
	/// <summary>
	/// Starts the tutorial timers that Update advances, then activates the waves.
	/// </summary>
	void StartWaveManager()
	{
		TutorialController.bool_time_to_pass_InGame = true;
		if (MenuController.IsTutorial)
		{
			TutorialController.bool_time_to_pass_minus_directions_InGame = true;
		}
		wavemanager.gameObject.SetActive(true);
	}

	void Update()
	{
		// Time.deltaTime is scaled, so these timers stop while Time.timeScale is 0.
		if (TutorialController.bool_time_to_pass_InGame) TutorialController.time_to_pass_InGame += Time.deltaTime;
		if (TutorialController.bool_time_to_pass_minus_directions_InGame) TutorialController.time_to_pass_minus_directions_InGame += Time.deltaTime;
		// Escape is handled in priority order: ignored when the back button is disabled, then
		// share popup, then the stage's BackAction, then the open silver shop, then opening or
		// closing the pause panel held in guicontroller.PauseButton.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!MenuController.BackButtonActive)
				return;

			if (sharePopup != null && sharePopup.gameObject != null && sharePopup.gameObject.activeSelf)
			{
				sharePopup.gameObject.SetActive(false);
				return;
			}
			else if (Global.BackAction != null)
			{
				Global.BackAction.Invoke();
				Global.BackAction = null;
			}
			else if (guicontroller.InGameShop.activeSelf && buySilverHUDController.gameObject.activeSelf)
			{
				buySilverHUDController.gameObject.SetActive(false);
				guicontroller.InGameShop.SetActive(false);
				Time.timeScale = 1;
			}
			else if (!guicontroller.PauseButton.activeSelf)
			{
				if (isPause == false)
				{
					PauseButton();
				}
			}
			else
			{
				ResumeButton();
			}
		}
		if (MenuController.IsTutorial)
		{
			// Pages from 14 map to TutorialPages by offset: page 16 shows TutorialPages[2] and
			// hides the rest; a page past the array hides all of them.
			if (MenuController.TutorialPage >= 14)
			{
				for (int i = 0; i < TutorialPages.Length; i++)
				{
					if (i == (MenuController.TutorialPage - 14))
					{
						TutorialPages[i].SetActive(true);
					}
					else
					{
						TutorialPages[i].SetActive(false);
					}
				}
			}
		}


		// StopGame sets isPause, so after the mission ends these timers stop and UpdateRequirement
		// is no longer called.
		if (!isPause && inGame)
		{
			TimeInMission += Time.deltaTime;
			TimeToSurvive -= Time.deltaTime;
			UpdateRequirement();
		}
	}

	/// <summary>
	/// Called every unpaused frame. Example in KillMode: EnemyToKill 20 and EnemyKilled 16 leave 4,
	/// which is at most 5 and differs from Msg, so "4 zombies left!" is shown once; at 1 the
	/// singular text is used.
	/// </summary>
	void UpdateRequirement()
	{
		switch (gamemode)
		{
			case GameModeEnum.KillMode:
				if ((EnemyToKill - EnemyKilled) <= 5)
				{
					if (Msg != (EnemyToKill - EnemyKilled))
					{
						Msg = (EnemyToKill - EnemyKilled);
						if ((EnemyToKill - EnemyKilled) == 1)
						{
							countingObj.text.text = (EnemyToKill - EnemyKilled).ToString() + " zombie left!";
						}
						else
						{
							countingObj.text.text = (EnemyToKill - EnemyKilled).ToString() + " zombies left!";
						}
						countingObj.Show();
					}
				}
				// Once the goal is met, StopGame sets isPause, so this end branch runs only once.
				if (EnemyKilled >= EnemyToKill)
				{
					StopGame();
					// Only a scene whose value is still 1, meaning the intro played, gets the
					// outro; otherwise the result screen starts at once.
					if (IntroOutro != null && TurnOnIntro && PlayerPrefs.GetInt(Application.loadedLevelName, 0) == 1)
					{
						StartOutro();
					}
					else
					{
						this.StartCoroutine(EndGame);
					}
				}
				break;
			case GameModeEnum.SurviveMode:
				// The cast truncates: 3.7 seconds left becomes 3, shown as "3 seconds left!", so
				// the popup updates once per whole second.
				if (TimeToSurvive <= 5)
				{
					if (Msg != (int)(TimeToSurvive))
					{
						Msg = (int)(TimeToSurvive);

						if ((int)(TimeToSurvive) == 1)
						{
							countingObj.text.text = ((int)(TimeToSurvive)).ToString() + " second left!";
						}
						else
						{
							countingObj.text.text = ((int)(TimeToSurvive)).ToString() + " seconds left!";
						}
						countingObj.Show();
					}
				}
				if (TimeToSurvive <= 0)
				{
					StopGame();

					if (IntroOutro != null && TurnOnIntro && PlayerPrefs.GetInt(Application.loadedLevelName, 0) == 1)
					{
						StartOutro();
					}
					else
					{
						this.StartCoroutine(EndGame);
					}
				}
				break;
			case GameModeEnum.KillBoss:
				// BossToKill is set only by LoadMission in KillBoss mode, so it is null until the
				// boss is spawned.
				if (BossToKill != null && BossToKill.HP <= 0)
				{
					StopGame();
					if (IntroOutro != null && TurnOnIntro && PlayerPrefs.GetInt(Application.loadedLevelName, 0) == 1)
					{
						StartOutro();
					}
					else
					{
						this.StartCoroutine(EndGame);
					}
				}
				break;
		}
		// The cast truncates, so HP of 0.5 already counts as dead. Dead runs every frame HP stays
		// at zero or below, while the revive panel holds time at zero.
		if ((int)playercontroller.HP <= 0)
		{
			Dead();
		}
	}

	/// <summary>
	/// The pause panel opens only when neither shop panel is showing; tutorial page 19 moves on to
	/// 20.
	/// </summary>
	public void PauseButton()
	{
		Debug.Log("+++ gamepause");
		Adunion4Unity.Instance.ShowFullScreenAd("10");
		if (!guicontroller.InGameShop.activeSelf && !buySilverHUDController.gameObject.activeSelf)
		{
			if(MenuController.IsTutorial&&MenuController.TutorialPage == 19)
				MenuController.TutorialPage = 20;
			Time.timeScale = 0;
			guicontroller.PauseButton.SetActive(true);
		}
	}

	public void ResumeButton()
	{
		// The second check sees the updated page, so page 20 goes straight to 22 in one call.
		if (MenuController.IsTutorial && MenuController.TutorialPage == 20)
			MenuController.TutorialPage = 21;
		if (MenuController.IsTutorial && MenuController.TutorialPage == 21)
			MenuController.TutorialPage = 22;
		// Time stays frozen while the grenade hint is showing.
		if (!GrenadeHint.activeSelf)
		{
			Time.timeScale = 1;
		}
		guicontroller.PauseButton.SetActive(false);
	}

	/// <summary>
	/// Outside the tutorial, forcing HP to 0 makes EndGame treat the exit as a loss; time is
	/// restored first because exit comes from the pause panel.
	/// </summary>
	public void ExitButton()
	{
		if (!MenuController.IsTutorial)
		{
			playercontroller.HP = 0;
			Time.timeScale = 1;
			StopGame();
			this.StartCoroutine(EndGame);
			
		}
		else
		{
			ExitPopup.SetActive(true);
			Global.BackAction = () =>
			{
				Global.BackAction = null;
				ExitPopup.SetActive(false);
			};
		}
	}

	/// <summary>
	/// Revive needs at least 5 gold coins, the amount ReviveOk debits; otherwise the mission ends
	/// as a loss.
	/// </summary>
	void Dead()
	{
		if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 5)
		{
			Time.timeScale = 0f;
			Revive.SetActive(true);
		}
		else
		{
			StopGame();
			this.StartCoroutine(EndGame);
		}
	}

	/// <summary>
	/// Each remaining enemy is dissolved, given zero HP, stopped and destroyed after 3 seconds;
	/// shooting-down objects are destroyed at once. Setting isPause halts the mission timers and
	/// checks in Update.
	/// </summary>
	void StopGame()
	{
		wavemanager.gameObject.SetActive(false);
		for (int i = 0; i < wavemanager.EnemysOnMap.Length; i++)
		{
			if (wavemanager.EnemysOnMap[i] != null)
			{
				wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().StartDissolveAnim();
				wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().HP = 0;
				wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().AI = EnemyAI.Stop;
				DestroyObject(wavemanager.EnemysOnMap[i], 3f);
			}
		}
		for (int i = 0; i < ShootingDownObjects.Length; i++)
		{
			DestroyObject(ShootingDownObjects[i]);
		}
		isPause = true;
	}

	/// <summary>
	/// Yields one frame after hiding the game interface, then saves state and computes rewards.
	/// Rewards come from BossMissionsData for boss missions and MissionData otherwise, keyed by
	/// difficulty and mission.
	/// </summary>
	IEnumerator EndGame()
	{
		TutorialController.bool_time_to_pass_InGame = false;
		guicontroller.GameInterface.SetActive(false);
		yield return null;
		if (MenuController.IsTutorial)
		{
			DistributedPrefs.SetInt("TutorialDone", 1);
			DistributedPrefs.Save();
			MenuController.IsTutorial = false;
		}
		float NormalReward = 0, GoldReward = 0;
		if (gamemode == GameModeEnum.KillBoss)
		{
			NormalReward = BossMissionsData.GetNormalCoinsReward(difficulty, Mission);
			GoldReward = BossMissionsData.GetGoldCoinsReward(difficulty, Mission);
		}
		else
		{
			NormalReward = MissionData.GetNormalCoinsReward(difficulty, Mission);
			GoldReward = MissionData.GetGoldCoinsReward(difficulty, Mission);
		}
		if (playercontroller.PrimaryGun != null)
		{
			// Rounds left in the magazine are added back to the stored total, so AmmoTotal 40 and
			// Ammo 8 save as 48.
			GunData.SetGunAmmo(playercontroller.PrimaryGun.ID, playercontroller.PrimaryGun.AmmoTotal + playercontroller.PrimaryGun.Ammo);
			GunData.SetGunOVERHEATED(playercontroller.PrimaryGun.ID, playercontroller.PrimaryGun.OVERHEATED);
		}
		if (playercontroller.SecondaryGun != null)
		{
			GunData.SetGunAmmo(playercontroller.SecondaryGun.ID, playercontroller.SecondaryGun.AmmoTotal + playercontroller.SecondaryGun.Ammo);
			GunData.SetGunOVERHEATED(playercontroller.SecondaryGun.ID, playercontroller.SecondaryGun.OVERHEATED);
		}
		Global.Armor = (int)playercontroller.ARMOR;
		Global.ZombieKilledToday += EnemyKilled;
		Global.ZombieKilledTotal += EnemyKilled;
		Global.Headshots += Headshots;
		Global.Hits += Hits;
		Global.Shots += Shots;
		Global.CriticalHits += CriticalHits;
		Global.HealthLeft = (int)playercontroller.HP;
		Global.TotalGameCounter++;

		int boost_used = 0;
		for (int i = 0; i < 5; i++)
		{
			if (BoostData.GetBoostEquiped(i) != BoostEnum.NOPE && BoostData.GetBoostEquiped(i) != BoostEnum.LOCK)
			{
				boost_used++;
			}
		}
		// A loss zeroes both coin rewards; a win waits 1.5 scaled seconds before showing the win
		// panel.
		if (playercontroller.HP <= 0)
		{
			Global.MissionDDone++;

			gameplayMissionStatus.Lose();
			Global.LastGameStatus = LastGame.LOST;

			Global.LostGameCounterInSesion++;

			NormalReward *= 0f;
			GoldReward *= 0f;

			Lose.Play();
		}
		else
		{
			Global.MissionDone++;
			yield return new WaitForSeconds(1.5f);
			gameplayMissionStatus.Win();
			Global.LastGameStatus = LastGame.WIN;
			// Grades by remaining HP: at most 50 is C at x1, 51 to 75 is B at x1.25, exactly 100
			// is S at x1.75, 76 to 99 is A at x1.5. Example: base 200 with HP 80 gives 300. Gold
			// is not graded.
			if (playercontroller.HP <= 50)
			{
				Global.MissionCDone++;
				NormalReward *= 1f;
			}
			else if (playercontroller.HP <= 75)
			{
				Global.MissionBDone++;
				NormalReward *= 1.25f;
			}
			else if (playercontroller.HP == 100)
			{
				Global.MissionSDone++;
				NormalReward *= 1.75f;
			}
			else if (playercontroller.HP < 100)
			{
				Global.MissionADone++;
				NormalReward *= 1.5f;
			}
		}

		// Silver days scale coins and XP days scale Exp; Day5 scales both, so 300 coins become
		// 1200. After a loss, zero coins stay zero.
		switch (dailyReward)
		{
			case DailyRewardEnum.Day1:
				NormalReward *= 2;
				break;
			case DailyRewardEnum.Day2:
				Exp *= 2;
				break;
			case DailyRewardEnum.Day3:
				NormalReward *= 3;
				break;
			case DailyRewardEnum.Day4:
				Exp *= 3;
				break;
			case DailyRewardEnum.Day5:
				Exp *= 4;
				NormalReward *= 4;
				break;
		}

		// Rewards are truncated to whole coins before being stored and credited.
		FacebookUnity.RewardNormal = (int)NormalReward;
		FacebookUnity.RewardGold = (int)GoldReward;



		Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), (int)NormalReward);
		Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), (int)GoldReward);

		guicontroller.gameObject.SetActive(false);
		gameplayMissionStatus.gameObject.SetActive(true);
		gameplayMissionStatus.StartShow();


	}

	/// <summary>
	/// A MissionToRun of 0 falls back to mission 7; the mode decides which counter is shown and
	/// which goal is loaded.
	/// </summary>
	void LoadMission()
	{
		if (MissionData.MissionToRun == 0)
		{
			MissionData.MissionToRun = 7;
		}
		Mission = MissionData.MissionToRun;
		Missiontxt = MissionData.MissionToRuntxt;
		gamemode = MissionData.GameModeToRun;
		difficulty = MissionData.GameDifficultyToRun;

		switch (gamemode)
		{
			case GameModeEnum.KillMode:
				guicontroller.skull.SetActive(true);
				guicontroller.time.SetActive(false);
				EnemyToKill = MissionData.GetConditionToPassKillMode(difficulty, Mission);
				break;
			case GameModeEnum.SurviveMode:
				guicontroller.skull.SetActive(false);
				guicontroller.time.SetActive(true);
				TimeToSurvive = MissionData.GetConditionToPassSurvive(difficulty, Mission);
				break;
			case GameModeEnum.KillBoss:
				guicontroller.skull.SetActive(true);
				guicontroller.time.SetActive(false);
				int BossIndex = MissionData.MissionToRun;
				// The mission number modulo 2 picks between the first two bosses: mission 7 spawns
				// Bosses[1].
				GameObject Boss = (GameObject)Instantiate(Bosses[BossIndex % 2], BossSpawnPlaceHolder.transform.position, BossSpawnPlaceHolder.transform.rotation);
				BossToKill = Boss.GetComponent<BossController>();
				break;
		}
		wavemanager.Mission = Mission;
	}
	/// <summary>
	/// Each effect rolls on its own: Random.Range(1, 101) returns 1 to 100, so a chance of 30 turns
	/// the effect on for rolls of 30 or less, about 30 percent of the time.
	/// </summary>
	void SetWeather()
	{
		if (Fog != null && MissionData.GetFogChance(Mission) >= Random.Range(1, 101))
		{
			Fog.SetActive(true);
		}
		else
		{
			Fog.SetActive(false);
		}
		if (Rain != null && MissionData.GetRainChance(Mission) >= Random.Range(1, 101))
		{
			Rain.SetActive(true);
		}
		else
		{
			Rain.SetActive(false);
		}
		if (Snow != null && MissionData.GetSnowChance(Mission) >= Random.Range(1, 101))
		{
			Snow.SetActive(true);
		}
		else
		{
			Snow.SetActive(false);
		}
	}
	/// <summary>
	/// Only the primary and secondary weapons are reloaded; other weapon values are ignored.
	/// </summary>
	public void Reload()
	{
		switch (playercontroller.weaponenum)
		{
			case WeaponEnum.Primary:
				playercontroller.PrimaryGun.ForceReload();
				break;

			case WeaponEnum.Secondary:
				playercontroller.SecondaryGun.ForceReload();
				break;
		}
	}
	public void BuyAmmo()
	{
		// Buying is ignored while time is stopped, as during pause or the revive offer.
		if (Time.timeScale > 0)
		{
			switch (playercontroller.weaponenum)
			{
				case WeaponEnum.Primary:
					playercontroller.PrimaryGun.BuyAmmo();
					break;

				case WeaponEnum.Secondary:
					playercontroller.SecondaryGun.BuyAmmo();
					break;
			}
		}
	}

	/// <summary>
	/// MercenaryHired returns 0 for none and a 1-based index otherwise, so 1 spawns Mercerys[0]
	/// under the placeholder, linked back to this controller.
	/// </summary>
	void LoadMercenary()
	{
		if (MercenaryData.MercenaryHired() != 0)
		{
			MercenaryHired = ((GameObject)Instantiate(Mercerys[MercenaryData.MercenaryHired() - 1], MerceneryPlaceHolder.transform.position, MerceneryPlaceHolder.transform.rotation)).GetComponent<MercenaryAIController>();
			MercenaryHired.transform.parent = MerceneryPlaceHolder.transform;
			MercenaryHired.gameController = this;
		}
	}
	/// <summary>
	/// Debits the same 5 gold Dead required, then revives the player and restores time; isPause was
	/// never set, so the mission carries on.
	/// </summary>
	public void ReviveOk()
	{
		Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 5);
		playercontroller.FreeGrenade();
		playercontroller.Revive();
		Time.timeScale = 1;
		Revive.SetActive(false);
	}
	/// <summary>
	/// Declining revive ends the mission as a loss, with time restored for the end sequence.
	/// </summary>
	public void ReviveCancel()
	{
		Revive.SetActive(false);
		Time.timeScale = 1;
		StopGame();
		this.StartCoroutine(EndGame);
	}
	/// <summary>
	/// Only objects with an IShootingDown component are stored, in the first empty slot; when all
	/// ten slots are full the object is not tracked and StopGame will not destroy it.
	/// </summary>
	public void AddShootingDownObjects(GameObject go)
	{
		if (go.GetComponent(typeof(IShootingDown)) is IShootingDown)
		{
			for (int i = 0; i < ShootingDownObjects.Length; i++)
			{
				if (ShootingDownObjects[i] == null)
				{
					ShootingDownObjects[i] = go;
					return;
				}
			}
		}
	}

	public void HealMercenary()
	{
		playercontroller.MedkitGO.HealMerc();
	}

	/// <summary>
	/// Jumps to the next stage directly, then cancels the pending Invoke so that stage does not run
	/// a second time. With introOutroEnum at NOPE nothing jumps, but the cancellations and Skip
	/// still run.
	/// </summary>
	public void SkipIntroOutro()
	{
		switch (introOutroEnum)
		{
			case IntroOutroEnum.INTRO:
				StartMission();
				if (MenuController.IsTutorial)
				{
					CancelInvoke("StartWaveManager");
					wavemanager.gameObject.SetActive(true);
				}
				break;
			case IntroOutroEnum.OUTRO:
				StartEndGame();
				break;
		}
		CancelInvoke("StartMission");
		CancelInvoke("StartEndGame");
		IIntroOutro io = (IIntroOutro)IntroOutro.GetComponent(typeof(IIntroOutro));
		io.Skip();
	}

	/// <summary>
	/// Static per-mission statistics; ResetSwrveProp clears them at the start of each mission.
	/// </summary>
	public static float TimeInMission = 0;
	public static int GrenadeUsed = 0;
	public static int MedkitUsed = 0;
	public static int AmmoPacksBought = 0;
	public static int ReloadsDone = 0;
	public static int EqualMinHealth = 0;
	void ResetSwrveProp()
	{
		NorWaveDifficulty = 1;
		AlertWaveDifficulty = 1;
		TimeInMission = 0;
		GrenadeUsed = 0;
		MedkitUsed = 0;
		AmmoPacksBought = 0;
		ReloadsDone = 0;
		PopUpRevive = 0;
		RevivePurchased = 0;
	}

	/// <summary>
	/// Stores the gun's live overheat value first so the cost is computed from it. If normal coins
	/// cover the cost, it is paid and overheat is reset to zero. The cost is returned even when it
	/// could not be paid, and is 0 for other weapons.
	/// </summary>
	public int SkipOverheat()
	{
		float cost = 0;
		switch (playercontroller.weaponenum)
		{
			case WeaponEnum.Primary:
				GunData.SetGunOVERHEATED(playercontroller.PrimaryGun.ID, playercontroller.PrimaryGun.OVERHEATED);
				cost = GunData.GetGunOVERHEATCost(playercontroller.PrimaryGun.ID, 0);
				if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= (int)cost)
				{
					Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), (int)cost);
					GunData.SetGunOVERHEATED(playercontroller.PrimaryGun.ID, 0);
					playercontroller.PrimaryGun.UpdateOverHeat();
				}
				break;

			case WeaponEnum.Secondary:
				GunData.SetGunOVERHEATED(playercontroller.SecondaryGun.ID, playercontroller.SecondaryGun.OVERHEATED);
				cost = GunData.GetGunOVERHEATCost(playercontroller.SecondaryGun.ID, 0);
				if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= (int)cost)
				{
					Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), (int)cost);
					GunData.SetGunOVERHEATED(playercontroller.SecondaryGun.ID, 0);
					playercontroller.SecondaryGun.UpdateOverHeat();
				}
				break;
		}
		return (int)cost;
	}

	public static bool EqualMinHealthBool = false;

	public static float NorWaveDifficulty = 1;
	public static float AlertWaveDifficulty = 1;

	public static int PopUpRevive = 0;
	public static int RevivePurchased = 0;
	public void PlayLowHpSound()
	{
		if (LowHpSound == null || LowHpSound.Length == 0)
			return;
		// The integer overload excludes the maximum, so the index runs from 0 to Length minus 1.
		int rndIndex = Random.Range(0, LowHpSound.Length);
		LowHpSound[rndIndex].Play();
	}
}

/// <summary>
/// Pairs an audio clip with a scene; Serializable lets the pair be edited in the Unity inspector.
/// </summary>
[System.Serializable]
public class SoundOnScene
{
	public AudioClip Audio;
	public ScenesEnum scene;
}
