/*
 * Leaves gameplay for the menu scene, possibly after an interstitial ad and a rating prompt.
 * Clicked acts only when the mission status allows exit, and each of its paths leads to
 * ContinueLoadingv2, which loads the menu, right away or after the ad or prompt closes.
 */
using UnityEngine;



using MIVEFEN.MoPubLib;
using MIVEFEN.Rater.Standard;



public class NavToMenu : MonoBehaviour, IClickable {
	
	
	#region IClickable implementation
	public float Clicked()
	{
		if (GameplayMissionStatus.CanExitToMenu){
			if (Global.Lvl <= Global.LvlShowPopup ){
				// The ad shows only at low enough levels, when no rating prompt is due, ads are on
				// and an ad is ready, and the game count has reached the rotation counter or this
				// is the first game in a row.
				if (!StandartAppRaterNew.Instance.CanShow ("show_apprater_1") && !Global.NoAds && AdManager.IsInterstitialReady()) {
					if(AdManager.gameCount >= AdManager.adRotationCounter || Global.GameCounterInRow == 1){
						LoadingAdHack.ShowOverlay();
		                AdManager.InterstitialDismissedEvent += InterstitialDismissed;
		                AdManager.ShowInGameInterstitial();
		                AdManager.ResetGameCounter();
					} else {
						ContinueLoading();
					}	
					
				} else {
					ContinueLoading();
				}
			}
			else
			{
				ContinueLoading();
			}
		}
		return 0;
	}
	
	void InterstitialDismissed(){
		// One-shot: unsubscribing first keeps a later dismissal from starting the load again.
		AdManager.InterstitialDismissedEvent -= InterstitialDismissed;
		ContinueLoading();
	}
	
	void ContinueLoadingAd(){
		if (StandartAppRaterNew.Instance.CanShow ("show_apprater_1") ) {
			StandartAppRaterNew.Instance.Show ("show_apprater_1");
			StandartAppRaterNew.OnCloseApprater+=ContinueLoadingv2;
		} else {
			
			
			ContinueLoadingv2();
		}
	}


	void ContinueLoading(){
		
		// A due rating prompt delays loading until it closes.
		if (StandartAppRaterNew.Instance.CanShow ("show_apprater_1") ) {
			StandartAppRaterNew.Instance.Show ("show_apprater_1");
			StandartAppRaterNew.OnCloseApprater+=ContinueLoadingv2;
		} else {
			ContinueLoadingv2();
		}
	}
	
	void ContinueLoadingv2(){
		SharePopup.EventForShare ();

        Global.BackAction = null;
		Application.LoadLevel ("Menu3.0");
        // Restores normal time in case the game was paused.
        Time.timeScale = 1;
		Debug.Log ("+++ nav exit");
		Adunion4Unity.Instance.ShowVideoAd ("17");
		Adunion4Unity.Instance.CloseBanner ();


	}
	
	#endregion
}
