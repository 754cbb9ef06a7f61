/*
 * Drives the startup screen. It first asks for data-sharing permission when needed, then loads the
 * Menu3.0 scene in the background while animating "Loading..." text, sets up the shop, bank and
 * global state, and waits a bounded time for an interstitial ad. It then shows the privacy policy
 * popup with the back key routed to close it. Once the popup closes it may show an entry
 * interstitial, and it destroys itself afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MIVEFEN.Other.Info;
using MIVEFEN.Rater.Standard;
using MIVEFEN.Rater.Example;
using MIVEFEN.MoPubLib;
using System;
using MIVEFEN.Rater;

public class Loader : MonoBehaviour
{
	public TextMesh Loading;
	public GameObject Button;
    public PrivacyPolicy privacyPolicyPopup;

    Action oldBackAction;
    public static float privacy_policy_approve_time;
    public static float privacy_policy_show_time = 0;
	public static float ad_show_time;
    public static float ad_closed_time;

    /// <summary>
    /// Upper bound in seconds for WaitForInterstitialCache.
    /// </summary>
    float adLoadTimeout = 9f;


	// Use this for initialization
	void Awake(){
        Debug.Log("+++ gamestart");
        Adunion4Unity.Instance.ShowFullScreenAd("10");
        Adunion4Unity.Instance.ShowFullScreenAd("11");
		DontDestroyOnLoad(privacyPolicyPopup.gameObject);
        AdManager.Instance.Init();
    }
	
	// Update is called once per frame
	void Update()
	{
		// Escape, which Unity also raises for the Android back key, runs the current
		// Global.BackAction at most once and then clears it. This happens only while
		// MenuController.BackButtonActive is set.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(!MenuController.BackButtonActive)
			{
				return;
			}

			if(Global.BackAction != null)
			{
				Global.BackAction();
				Global.BackAction = null;
			}
		}
	}

	System.Collections.IEnumerator Start() {
		yield return null;
		// popup stays true until the permission dialog's callback clears it, so the loop below
		// holds the rest of startup behind that dialog.
		bool popup = false;
		DistributedPrefs.Init ();
		if (DistributedPrefs.CanAsk ()) {
			popup = true;
			DistributedPrefs.AskForPermission(() => {
				popup = false;
			});
		}

		while(popup) {
			yield return null;
		}

		yield return new WaitForSeconds(0.5f);
        StandartAppRaterNew.Instance.Init();
        Global.SesionCounter++;
        SessionInfo.Session = Global.SesionCounter;
		// The loader is kept across scenes so that its coroutines keep running after Menu3.0
		// replaces the loader scene.
		DontDestroyOnLoad (gameObject);
		StartCoroutine("TextLoading");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		MenuController.RunFromLoader = true;
		
		Button.SetActive(false);
		Loading.gameObject.SetActive(true);

        LoadingAdHack.Initialize();

		// Make the Loading process asynchronous
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		StartCoroutine("Load");

	}

	IEnumerator Load()
	{
		AsyncOperation asyncOp = Application.LoadLevelAsync("Menu3.0");
		while(!asyncOp.isDone)
		yield return null;
		ShopController.InitUnibill ();

        yield return StartCoroutine (WaitForInterstitialCache ());

        BankItemsController.instance.Init();
		Global.Init();
		UpperBarcontroller.UpdateUpperBarStats();
		Shader.WarmupAllShaders();

        // Подстановка обработчика системной кнопки "назад"
        oldBackAction = Global.BackAction;
        Global.BackAction = privacyPolicyPopup.Close;

        // Ждем закрытия окна политики конфиденциальности и закрываем залогин	
        PrivacyPolicy.onClosed += (canceled) => CloseLoaderReally();
        privacyPolicyPopup.ShowPopup();
    }

    IEnumerator WaitForInterstitialCache()
    {
        float timeout = adLoadTimeout;
        // The wait happens only when the device is online, no purchase is recorded under the "Buy"
        // pref and ads are not turned off; otherwise the coroutine ends at once. The loop
        // subtracts each frame's deltaTime, so it stops when an interstitial is ready or after
        // about 9 seconds.
        if (Application.internetReachability != NetworkReachability.NotReachable
            && PlayerPrefs.GetInt("Buy", 0) == 0
            && !Global.NoAds)
        {
            while (!AdManager.IsInterstitialReady() && timeout > 0f)
            {
                timeout -= Time.deltaTime;
                yield return null;
            }
        }
    }

	IEnumerator TextLoading(){
		Loading.text = "Loading";
		yield return new WaitForSeconds(0.5f);
		Loading.text = Loading.text + ".";
		yield return new WaitForSeconds(0.5f);
		Loading.text = Loading.text + ".";
		yield return new WaitForSeconds(0.5f);
		Loading.text = Loading.text + ".";
		yield return new WaitForSeconds(0.5f);
		// The coroutine restarts itself by name, so the three-dot cycle repeats every 2 seconds
		// for as long as the loader exists.
		StartCoroutine("TextLoading");

	}

	public void CloseLoader(){
	}

    public void CloseLoaderReally()
    {
		StartCoroutine (CloseLoaderReallyC ());

	}

	IEnumerator CloseLoaderReallyC(){
		yield return new WaitForSeconds (0.3f);

		// Вернули на место обработчик системной кнопки "назад"
        Global.BackAction = oldBackAction;

        // The handler is subscribed before the ad is shown so that dismissing the ad destroys the
        // loader. The else branch unsubscribes it again because no ad will raise the event.
        AdManager.InterstitialDismissedEvent += InterstitialDismissedEvent;
        if (AdManager.IsInterstitialReady() && AdManager.EntrySesionCounter <= Global.SesionCounter && !Global.NoAds)
        {
            AdManager.TryShowEntryInterstitial();
        }
        else {
            AdManager.InterstitialDismissedEvent -= InterstitialDismissedEvent;
            // DestroyObject takes effect at the end of the frame, so SetActive(false) hides the
            // loader at once.
            DestroyObject(gameObject);
            gameObject.SetActive(false);
        }
	}

    void InterstitialDismissedEvent()
    {
        if (gameObject != null)
        {
            DestroyObject(gameObject);
            gameObject.SetActive(false);
        }
        
        AdManager.InterstitialDismissedEvent -= InterstitialDismissedEvent;
    }

	/// <summary>
	/// Buckets the current local hour into a label, with each branch catching hours up to its
	/// bound. For example, hour 4 gives "3-5", hour 9 gives "8-9" and hour 23 gives "22-23".
	/// </summary>
	static string GetTimeToSend (){
		if(DateTime.Now.Hour <= 3){
			return "0-3";
		}else if(DateTime.Now.Hour <= 5){
			return "3-5";
		}else if(DateTime.Now.Hour <= 6){
			return "5-6";
		}else if(DateTime.Now.Hour <= 7){
			return "6-7";
		}else if(DateTime.Now.Hour <= 8){
			return "7-8";
		}else if(DateTime.Now.Hour <= 9){
			return "8-9";
		}else if(DateTime.Now.Hour <= 10){
			return "9-10";
		}else if(DateTime.Now.Hour <= 11){
			return "10-11";
		}else if(DateTime.Now.Hour <= 12){
			return "11-12";
		}else if(DateTime.Now.Hour <= 13){
			return "12-13";
		}else if(DateTime.Now.Hour <= 14){
			return "13-14";
		}else if(DateTime.Now.Hour <= 15){
			return "14-15";
		}else if(DateTime.Now.Hour <= 16){
			return "15-16";
		}else if(DateTime.Now.Hour <= 17){
			return "16-17";
		}else if(DateTime.Now.Hour <= 18){
			return "17-18";
		}else if(DateTime.Now.Hour <= 19){
			return "18-19";
		}else if(DateTime.Now.Hour <= 20){
			return "19-20";
		}else if(DateTime.Now.Hour <= 21){
			return "20-21";
		}else if(DateTime.Now.Hour <= 22){
			return "21-22";
		}else if(DateTime.Now.Hour <= 23){
			return "22-23";
		}else if(DateTime.Now.Hour <= 24){
			return "23-0";
		}
		return "error";
	}
}
