/*
 * Runs the end-of-mission results screen as a chain of coroutines. StartShow copies the mission
 * stats into FacebookUnity statics, lays out the health and armor bars, hides the exit prompt and
 * starts ExpBarUpdate; Win or Lose picks the blue or red fade. When the experience animation ends,
 * exit is allowed and the kill, headshot and critical-hit counters run in parallel. Only if
 * BlueFade is active does the health drain run, raising the rank and then showing the reward
 * bonus. Leaving goes through the back action or Clicked, both gated by CanExitToMenu, then an
 * optional rater popup, then the menu scene load.
 */
using System;
using System.Collections;
using MIVEFEN.MoPubLib;
using MIVEFEN.Rater.Standard;
using UnityEngine;

public class GameplayMissionStatus : MonoBehaviour, IClickable
{
	public GameController gameController;
	public GameObject BlueFade;
	public GameObject RedFade;
	public GameObject LvlBar;
	public IconPulse ExpIco;
	public TextMesh Lv;
	public TextMesh Exp;
	public TextMesh Rank;
	public GameObject RankSeal;
	public GameObject RankFX;
	public TextMesh Missions;
	public TextMesh Kills;
	public TextMesh Headshots;
	public TextMesh CriticalHits;
	public GameObject TapToExit;
	public TextMesh Hp;
	public GameObject HpBar;
	public GameObject _HpBar;
	public IconPulse HpIco;
	public TextMesh Armor;
	public GameObject ArmorBar;
	public IconPulse ArmorIco;
	public IconPulse ArmorText;
	public TextMesh RewardSilverCoins;
	public TextMesh RewardGoldCoins;
	public TextMesh Bonus;
	public GameObject REWARD;
	public Material Rank3Material;
	public Material Rank4Material;
	public GameObject Rank2;
	public GameObject Rank3;
	public GameObject Rank4;
	public GameObject Rank5;
	public GameObject Rank2ShineMaterial;
	public GameObject Rank3ShineMaterial;
	public GameObject Rank4ShineMaterial;
	public GameObject Rank5ShineMaterial;
	public GameObject Rank51ShineMaterial;
	public ShareButton shareButton;
	/// <summary>
	/// Rank reached by the health drain; starts at 1 and is read by AddReward to pick the bonus
	/// percentage.
	/// </summary>
	private int RankNo = 1;
	/// <summary>
	/// Health still to drain; starts at the player's HP and counts down one point per frame.
	/// </summary>
	private float HPLeft;
	private float ArmorLeft;
	/// <summary>
	/// Health points drained so far; thresholds on this value grant ranks, and the final count goes
	/// to FacebookUnity.HpSaved.
	/// </summary>
	private int HpSaved;
	private int ArmorSaved;
	/// <summary>
	/// Static gate for both exit paths; StartShow resets it to false because a static keeps its
	/// value from an earlier results screen, and CanExit sets it once the experience animation has
	/// finished.
	/// </summary>
	public static bool CanExitToMenu = false;
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("+++ show gameend");
		Adunion4Unity.Instance.ShowFullScreenAd (AdIDsManager.UnityAdunionFullscreen);
		Adunion4Unity.Instance.ShowBanner (AdIDsManager.UnityAdunionBanner);
	}

	public void StartShow ()
	{
		// The added handler reads CanExitToMenu only when the back action fires, so pressing back
		// does nothing until the experience animation completes; ContinueLoadingv2 clears the
		// whole BackAction.
		Global.BackAction += delegate {
			if (CanExitToMenu) 
				NavToMenu ();
		};

		FacebookUnity.CriticalHits = this.gameController.CriticalHits;
		FacebookUnity.Headshots = this.gameController.Headshots;
		FacebookUnity.Kills = this.gameController.EnemyKilled;
		FacebookUnity.BossMission = (gameController.gamemode == GameModeEnum.KillBoss);

		float coins = 0;
		if (GameController.instance.gamemode == GameModeEnum.KillBoss) {
			coins = BossMissionsData.GetNormalCoinsReward (gameController.difficulty, gameController.Mission);
		} else {
			coins = MissionData.GetNormalCoinsReward (gameController.difficulty, gameController.Mission);
		}
		switch (gameController.dailyReward) {
		case DailyRewardEnum.Day1:
			coins = coins * 2;
			break;
		case DailyRewardEnum.Day2:
			break;
		case DailyRewardEnum.Day3:
			coins = coins * 3;
			break;
		case DailyRewardEnum.Day4:
			break;
		case DailyRewardEnum.Day5:
			coins = coins * 4;
			break;
		}	
		// The shown reward amounts are read from FacebookUnity statics.
		RewardSilverCoins.text = FacebookUnity.RewardNormal.ToString ();
		RewardGoldCoins.text = FacebookUnity.RewardGold.ToString ();
		
		Hp.text = gameController.playercontroller.HP.ToString () + "/100";
		// Each bar is placed at x = -34 plus its fill fraction times 134 and scaled on x by that
		// fraction; _HpBar gets the same layout, but only HpBar is later drained by HPBarUpdate,
		// so _HpBar keeps showing the starting health.
		_HpBar.transform.localPosition = new Vector3 (-34f + gameController.playercontroller.HP / 100 * 134, 6f, -1f);
		_HpBar.transform.localScale = new Vector3 (gameController.playercontroller.HP / 100, 1.7f, 1f);
		HpBar.transform.localPosition = new Vector3 (-34f + gameController.playercontroller.HP / 100 * 134, 6f, -1f);
		HpBar.transform.localScale = new Vector3 (gameController.playercontroller.HP / 100, 1.7f, 1f);

		Armor.text = gameController.playercontroller.ARMOR + "/" + gameController.playercontroller.ARMORMAX.ToString ();
		// Multiplying by 1f forces float division: ARMOR 30 of ARMORMAX 60 gives fraction 0.5, so
		// x = -34 + 0.5 * 134 = 33 and the x scale is 0.5.
		ArmorBar.transform.localPosition = new Vector3 (-34f + 1f * gameController.playercontroller.ARMOR / gameController.playercontroller.ARMORMAX * 134, 6f, -1f);
		ArmorBar.transform.localScale = new Vector3 (			1f * gameController.playercontroller.ARMOR / gameController.playercontroller.ARMORMAX, 1f, 1f);
		
		// Exit stays blocked until ExpBarUpdate finishes and calls CanExit.
		TapToExit.SetActive (false);
		CanExitToMenu = false;
		StartAnim ();
	}
	
	void CanExit ()
	{
		TapToExit.SetActive (true);
		GameplayMissionStatus.CanExitToMenu = true;
	}
		
	public void Lose ()
	{
		// With the red fade, BlueFade is inactive, so ExpBarUpdate later skips the health drain,
		// the rank and the bonus.
		BlueFade.SetActive (false);
		RedFade.SetActive (true);
		shareButton.gameObject.SetActive (false);
	}
	
	public void Win ()
	{
		// The share popup opens only when a network is reachable, while SharePopup.Share is set
		// either way.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			SharePopup.canShare = true;
			gameController.sharePopup.gameObject.SetActive (true);
		}
		SharePopup.Share = true;
		MissionData.MissionComplete (gameController.Missiontxt, (gameController.gamemode == GameModeEnum.KillBoss));
		// The boss countdown drops by one per win but stops at zero; boss kills are counted when
		// MissionData.GameModeToRun is KillBoss.
		if (Global.MissionToBoss > 0)
			Global.MissionToBoss = Global.MissionToBoss - 1;
		if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
			Global.BossKilled = Global.BossKilled + 1;
		// An active BlueFade is what makes ExpBarUpdate run the health drain and reward bonus.
		BlueFade.SetActive (true);
		RedFade.SetActive (false);
		REWARD.SetActive (true);
		shareButton.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// IClickable entry; a click before CanExit does nothing, and the return value is always 0.
	/// </summary>
	public float Clicked ()
	{
		if (GameplayMissionStatus.CanExitToMenu) 
			NavToMenu ();
		return 0f;
	}
	
	private void ShowInterstitial ()
	{
		AdManagerBase<AdManager>.InterstitialDismissedEvent += InterstitialDismissed;
		AdManagerBase<AdManager>.ShowInGameInterstitial ();
		AdManagerBase<AdManager>.ResetGameCounter ();
	}
	
	/// <summary>
	/// ContinueLoading is called right after the video ad call in the same frame, not from an ad
	/// callback.
	/// </summary>
	private void NavToMenu ()
	{
		Debug.Log ("+++ gameend hide");
		Adunion4Unity.Instance.CloseBanner ();
		Adunion4Unity.Instance.ShowVideoAd (AdIDsManager.UnityAdunionStartCallbackAd);
		ContinueLoading ();
	}
	
	void InterstitialDismissed ()
	{
		AdManagerBase<AdManager>.InterstitialDismissedEvent -= InterstitialDismissed;
		ContinueLoading ();
	}
	
	void ContinueLoadingAd ()
	{
		if (StandardRaterBase<StandartAppRaterNew>.Instance.CanShow ("show_apprater_1")) {
			StandardRaterBase<StandartAppRaterNew>.Instance.Show ("show_apprater_1");
			StandartAppRaterNew.OnCloseApprater += ContinueLoadingv2;
		} else {
			ContinueLoadingv2 ();
		}
	}
	
	/// <summary>
	/// When the rater may show, the scene load waits for its OnCloseApprater event; otherwise it
	/// happens at once.
	/// </summary>
	private void ContinueLoading ()
	{
		if (StandardRaterBase<StandartAppRaterNew>.Instance.CanShow ("show_apprater_1")) {
			StandardRaterBase<StandartAppRaterNew>.Instance.Show ("show_apprater_1");
			StandartAppRaterNew.OnCloseApprater += ContinueLoadingv2;
		} else {
			ContinueLoadingv2 ();
		}
	}

	private void ContinueLoadingv2 ()
	{
		// BackAction is cleared and isInGame reset before the menu scene loads, so the handler
		// added in StartShow is dropped.
		SharePopup.EventForShare ();
		
		LoadingAdHack.HideOverlay ();
		Global.BackAction = null;
		GameController.isInGame = false;
		Application.LoadLevel ("Menu3.0");
		Debug.Log ("+++ GameplayMissionStatus exit");
	}
	
	void StartAnim ()
	{
		// Only the experience animation is started here; it starts the counters and the health
		// drain when it finishes.
		this.StartCoroutine (ExpBarUpdate);
	}
	
	/// <summary>
	/// Counts the label up by one every 0.1 s from its current text, which must parse as an
	/// integer; from "0" to 7 kills takes seven steps, about 0.7 s, and nothing happens if the
	/// label already reaches the target.
	/// </summary>
	IEnumerator KillsScoreUpdate ()
	{
		while (int.Parse (Kills.text) < gameController.EnemyKilled) {
			Kills.text = (int.Parse (Kills.text) + 1).ToString ();
			yield return new WaitForSeconds (0.1f);
		}
	}
	
	/// <summary>
	/// Steps by 2 while more than 5 remain and by 1 after that, so it never overshoots: 0 to 10
	/// goes 2, 4, 6, 7, 8, 9, 10.
	/// </summary>
	IEnumerator HeadshotsScoreUpdate ()
	{
		while (int.Parse (Headshots.text) < gameController.Headshots) {
			if (gameController.Headshots - int.Parse (Headshots.text) > 5) {
				Headshots.text = (int.Parse (Headshots.text) + 2).ToString ();
			} else {
				Headshots.text = (int.Parse (Headshots.text) + 1).ToString ();
			}
			yield return new WaitForSeconds (0.1f);
		}
	}
	
	/// <summary>
	/// Same one-per-0.1 s count-up as KillsScoreUpdate, for critical hits.
	/// </summary>
	IEnumerator CriticalHitsScoreUpdate ()
	{
		while (int.Parse (CriticalHits.text) < gameController.CriticalHits) {
			CriticalHits.text = (int.Parse (CriticalHits.text) + 1).ToString ();
			yield return new WaitForSeconds (0.1f);
		}
	}

	IEnumerator ExpBarUpdate ()
	{
		ExpIco.StartPulse ();
		// The target is fixed before Global.Exp changes, and Global.Exp itself is raised, so the
		// earned experience is stored as it animates, stepping 2 per frame while more than 5
		// remain, then 1.
		int targetExp = Global.Exp + gameController.Exp;
		while (Global.Exp < targetExp) {
			if (targetExp - Global.Exp > 5) {
				Global.Exp = Global.Exp + 2;
			} else {
				Global.Exp = Global.Exp + 1;
			}
			Lv.text = "Lv. " + Global.Lvl.ToString (); 
			// Shows progress inside the current level: with ExpForNextLv 100, ExpToLvlUp 250 and
			// Exp 200, the text is 100 - (250 - 200) = 50, giving "50/100".
			Exp.text = (Global.ExpForNextLv () - (Global.ExpToLvlUp - Global.Exp)).ToString () + "/" + Global.ExpForNextLv ().ToString ();
			// Level 1 uses Global.Exp directly as progress; higher levels use the same in-level
			// progress as the text, with a y scale of 1.7.
			if (Global.Lvl == 1) {
				LvlBar.transform.localPosition = new Vector3 (-34f + Global.Exp * 1f / Global.ExpForNextLv () * 134, 9f, -1f);
				LvlBar.transform.localScale = new Vector3 (Global.Exp * 1f / Global.ExpForNextLv (), 1f, 1f);
			} else {
				LvlBar.transform.localPosition = new Vector3 (-34f + (Global.ExpForNextLv () - (Global.ExpToLvlUp - Global.Exp)) * 1f / Global.ExpForNextLv () * 134, 9f, -1f);
				LvlBar.transform.localScale = new Vector3 ((Global.ExpForNextLv () - (Global.ExpToLvlUp - Global.Exp)) * 1f / Global.ExpForNextLv (), 1.7f, 1f);
			}
			yield return null;
		}
		// Exit unlocks only after the experience count is done; the three counters then run side
		// by side, and the health drain runs only after Win has activated BlueFade.
		CanExit ();
		ExpIco.StopPulse ();
		if (BlueFade.activeSelf)
			this.StartCoroutine (HPBarUpdate);
		this.StartCoroutine (KillsScoreUpdate);
		this.StartCoroutine (HeadshotsScoreUpdate);
		this.StartCoroutine (CriticalHitsScoreUpdate);
	}
	
	/// <summary>
	/// Drains one health point per frame into HpSaved and grants ranks at 1, 50, 75 and exactly 100
	/// points saved, each rank object shown once thanks to its activeSelf check; HP 80 gives 80
	/// frames, ranks 2, 3 and 4 and RankNo 4, while HP 0 skips the loop and leaves RankNo at 1.
	/// </summary>
	IEnumerator HPBarUpdate ()
	{
		HpIco.StartPulse ();
		HPLeft = gameController.playercontroller.HP;
		while (HPLeft > 0) {
			HPLeft = HPLeft - 1;
			HpSaved = HpSaved + 1;
			
			HpBar.transform.localPosition = new Vector3 (-34f + HPLeft / 100 * 134, 6f, -1f);
			HpBar.transform.localScale = new Vector3 (HPLeft / 100, 1.7f, 1f);

			
			if (HpSaved >= 1 && Rank2.activeSelf == false) {
				FacebookUnity.MissionRank = 2;
				RankNo = 2;
				Rank2.SetActive (true);
				iTween.FadeTo (Rank2ShineMaterial, iTween.Hash ("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (Rank2, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
				iTween.FadeTo (Rank2, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
			}
			if (HpSaved >= 50 && Rank3.activeSelf == false) {
				FacebookUnity.MissionRank = 3;
				RankNo = 3;
				Rank3.SetActive (true);
				iTween.FadeTo (Rank3ShineMaterial, iTween.Hash ("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (Rank3, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
				iTween.FadeTo (Rank3, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
			}
			if (HpSaved >= 75 && Rank4.activeSelf == false) {
				FacebookUnity.MissionRank = 4;
				RankNo = 4;
				Rank4.SetActive (true);
				iTween.FadeTo (Rank4ShineMaterial, iTween.Hash ("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (Rank4, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
				iTween.FadeTo (Rank4, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
			}
			// Rank 5 needs HpSaved to hit 100 exactly, which the one-point steps reach whenever
			// the starting HP is at least 100.
			if (HpSaved == 100 && Rank5.activeSelf == false) {
				FacebookUnity.MissionRank = 5;
				RankNo = 5;
				Rank5.SetActive (true);
				iTween.FadeTo (Rank5ShineMaterial, iTween.Hash ("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Rank51ShineMaterial, iTween.Hash ("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (Rank5, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
				iTween.FadeTo (Rank5, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
			}
			yield return null;
		}
		// The saved total is published and the reward step starts only once the drain ends.
		FacebookUnity.HpSaved = HpSaved;
		this.StartCoroutine (AddReward);
		HpIco.StopPulse ();
	}
		
	IEnumerator ArmorUpdate ()
	{
		// Remaining armor grants rank 5 outright and pulses the armor icon and text for half a
		// second.
		if (gameController.playercontroller.ARMOR > 0) {
			FacebookUnity.MissionRank = 5;
			RankNo = 5;
			Rank5.SetActive (true);
			iTween.FadeTo (Rank5ShineMaterial, iTween.Hash ("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo (Rank51ShineMaterial, iTween.Hash ("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
			
			ArmorIco.StartPulse ();
			ArmorText.StartPulse ();
			yield return new WaitForSeconds (0.5f);
			ArmorIco.StopPulse ();
			ArmorText.StopPulse ();
		}
	}
	
	void RankGranted (string rank)
	{
		// The rank text and seal start fully transparent at triple size, then shrink to normal and
		// fade in over 0.3 s, with a RankFX copy spawned alongside.
		Rank.gameObject.renderer.material.color = new Color (1f, 1f, 1f, 0f);
		RankSeal.renderer.material.color = new Color (1f, 1f, 1f, 0f);
		Rank.text = rank;
		RankSeal.transform.localScale = new Vector3 (3f, 3f, 3f);
		Rank.transform.localScale = new Vector3 (3f, 3f, 3f);
		iTween.ScaleTo (RankSeal, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
		iTween.ScaleTo (	Rank.gameObject, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
		iTween.FadeTo (RankSeal, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
		iTween.FadeTo (	Rank.gameObject, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
		Instantiate (RankFX);
	}
	
	IEnumerator AddReward ()
	{
		// Tints the rank text and seal gold, then waits a frame before working out the bonus.
		iTween.ColorTo (Rank.gameObject, iTween.Hash ("color", new Color (0.9f, 0.7f, 0.13f, 1f), "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
		iTween.ColorTo (RankSeal, iTween.Hash ("color", new Color (0.9f, 0.7f, 0.13f, 1f), "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
		yield return null;
		int NormalReward = (gameController.gamemode == GameModeEnum.KillBoss) ? BossMissionsData.GetNormalCoinsReward (gameController.difficulty, gameController.Mission) : MissionData.GetNormalCoinsReward (gameController.difficulty, gameController.Mission);
		// Daily multiplier: Day1 doubles, Day3 triples, Day5 quadruples, and Day2 and Day4 leave
		// the base unchanged.
		switch (gameController.dailyReward) {
		case DailyRewardEnum.Day1:
			NormalReward = NormalReward * 2;
			break;
		case DailyRewardEnum.Day2:
			break;
		case DailyRewardEnum.Day3:
			NormalReward = NormalReward * 3;
			break;
		case DailyRewardEnum.Day4:
			break;
		case DailyRewardEnum.Day5:
			NormalReward = NormalReward * 4;
			break;
		}	
		int TargetReward = NormalReward;

		// Ranks 3, 4 and 5 show a bonus of 25, 50 or 75 percent of the multiplied reward,
		// truncated to int: base 100 on Day3 becomes 300, and rank 4 shows "+ 150". Ranks 1 and 2
		// leave Bonus untouched.
		switch (RankNo) {
		case 1:
			break;
		case 2:
			break;
		case 3:
			TargetReward = (int)(NormalReward * 0.25f);
			Bonus.text = "+ " + TargetReward.ToString ();
			break;
		case 4:
			TargetReward = (int)(NormalReward * 0.5f);
			Bonus.text = "+ " + TargetReward.ToString ();
			break;
		case 5:
			TargetReward = (int)(NormalReward * 0.75f);
			Bonus.text = "+ " + TargetReward.ToString ();
			break;
		}
	}
	
	IEnumerator PlayerShineRank ()
	{

		yield return null;
		if (HpSaved <= 0) {
			Rank.text = "5";
		} else if (HpSaved <= 50) {
			Rank.text = "4";
		} else if (HpSaved <= 75) {
			Rank.text = "3";
		} else if (HpSaved == 100 && ArmorSaved > 0) {
			Rank.text = "1";
		} else if (HpSaved <= 100) {
			Rank.text = "2";
		}
	}
	
	/// <summary>
	/// Sets the level labels and bar in one go with the same in-level progress maths as
	/// ExpBarUpdate, but anchored at x = -63, y = 6 and with a y scale of 1 at every level.
	/// </summary>
	void UpdateStats ()
	{
		Lv.text = "Lv. " + Global.Lvl.ToString ();
		Exp.text = (Global.ExpForNextLv () - (Global.ExpToLvlUp - Global.Exp)).ToString () + "/" + Global.ExpForNextLv ().ToString ();
		if (Global.Lvl == 1) {
			LvlBar.transform.localPosition = new Vector3 (-63f + Global.Exp * 1f / Global.ExpForNextLv () * 134, 6f, -1f);
			LvlBar.transform.localScale = new Vector3 (Global.Exp * 1f / Global.ExpForNextLv (), 1f, 1f);
		} else {
			LvlBar.transform.localPosition = new Vector3 (-63f + (Global.ExpForNextLv () - (Global.ExpToLvlUp - Global.Exp)) * 1f / Global.ExpForNextLv () * 134, 6f, -1f);
			LvlBar.transform.localScale = new Vector3 ((Global.ExpForNextLv () - (Global.ExpToLvlUp - Global.Exp)) * 1f / Global.ExpForNextLv (), 1f, 1f);
		}
	}
}
