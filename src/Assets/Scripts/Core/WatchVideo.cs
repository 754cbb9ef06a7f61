/*
 * Plays rewarded video ads and pays out when one finishes. VideoWatched is hooked to AdManager's
 * reward event while the component is enabled, and ShowVideoAd also registers it as the ad
 * callback each time it runs.
 */
using UnityEngine;
using MIVEFEN.MoPubLib; 

public class WatchVideo : MonoBehaviour, IClickable
{

    public static bool VideoLoaded;
    public static bool VideoSystemEnabled = true;
    public MenuController menuController;
    public static WatchVideo instance;
    public static System.Action VideoWatchedAction;

    void Awake() {

        instance = this;
    }
    void OnEnable()
    {
        AdManager.RewardedVideoReceivedRewardEvent += VideoWatched;

    }

    void OnDisable()
    {
        AdManager.RewardedVideoReceivedRewardEvent -= VideoWatched;
    }
    public float Clicked()
    {
        ShowVideoAd();
        return 0;
    }

    /// <summary>
    /// A pending VideoWatchedAction runs once and is then cleared. Otherwise the default reward of
    /// 2 gold and 1000 normal coins is credited.
    /// </summary>
    public void VideoWatched()
    {
        int goldAmount = 2;
        if (VideoWatchedAction != null)
        {
            VideoWatchedAction();
            VideoWatchedAction = null;
        }
        else
        {
            Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), goldAmount);
            Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(),1000);
            menuController.upperBarcontroller.UpdateStats();
        }
    }

    public void ShowVideoAd()
    {
        Debug.Log("+++ showvideo");

        Adunion4Unity.Instance.ShowVideoAd("18");
        AdVedioCallBack.Instance.SetCallback(VideoWatched);
    }
}
