/*
 * Post-mission share reward popup. Start saves the mission and prices the reward from the boss or
 * mission tables, then shows the amounts. It subscribes to Twitter completion events and installs
 * a one-shot OnShareComplete that credits the coins, clears canShare and hides the popup.
 * Whichever completion path fires first claims the reward, because the handler nulls itself.
 */
using UnityEngine;

public class SharePopup : MonoBehaviour
{

    public TextMesh GoldAmount;
    public TextMesh SilverAmount;
    public static int Gold = 0;
    public static int Normal = 0;
    public static bool canShare;
    public static bool Share = false;
    public static System.Action OnShareComplete = null;

    public GameObject goldIcon;
    public GameObject silverIcon;


    void Start()
    {
        // Saved so that a later start into the Fake scene credits the same mission's share.
        FacebookUnity.Mission = MissionData.MissionToRun;
        if (GameController.instance.gamemode == GameModeEnum.KillBoss)
        {
            Gold = BossMissionsData.GetMissionShareGold(MissionData.MissionToRun);
            Normal = BossMissionsData.GetMissionShareNormal(MissionData.MissionToRun);
        }
        else
        {
            // Normal missions pay no gold, so the gold text and icon are hidden and the silver
            // icon and amount are moved to new positions.
            Gold = 0;
            GoldAmount.gameObject.SetActive(false);
            goldIcon.SetActive(false);
            silverIcon.transform.localPosition = new Vector3(-26.2f, 55f, -4f);
            SilverAmount.transform.localPosition = new Vector3(28.8f, 55f, -3);
            Normal = MissionData.GetMissionShareNormal(MissionData.MissionToRun);
        }

        GoldAmount.text = Gold.ToString();
        SilverAmount.text = Normal.ToString();
        Prime31.TwitterManager.tweetSheetCompletedEvent += ManualTWComplete;
        Prime31.TwitterManager.requestDidFinishEvent += ManualTWRequestFinished;
        // The handler is static and FakeScript and SharePopupMenu also assign it, so whichever
        // script assigned it last decides the reward.
        OnShareComplete = () =>
        {
            Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), Gold);
            Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), Normal);
            OnShareComplete = null;
            canShare = false;
            if (this.gameObject != null)
                this.gameObject.SetActive(false);
        };

    }

    void ManualTWComplete(bool succeed)
    {
        // Only a successful tweet sheet claims the reward; the null check turns a second event
        // after the claim into a no-op.
        if (succeed && OnShareComplete != null)
            OnShareComplete();
    }

    void ManualTWRequestFinished(object result)
    {
        // A finished request with a non-null result also claims the reward, if it is still
        // unclaimed.
        if (result != null && OnShareComplete != null)
            OnShareComplete();
    }

    void ManualFBComplete(string message)
    {
        if (message.Contains("post"))
            OnShareComplete();
    }

    public void Close()
    {
        // Nulling the handler before hiding means a share that finishes after closing grants
        // nothing.
        OnShareComplete = null;
        Global.BackAction = null;
        this.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // The plugin events are static and keep their subscribers, so without this they would go
        // on calling handlers on a destroyed popup.
        Prime31.TwitterManager.tweetSheetCompletedEvent -= ManualTWComplete;
        Prime31.TwitterManager.requestDidFinishEvent -= ManualTWRequestFinished;
    }

    public static void EventForShare()
    {
        if (SharePopup.Share)
        {
        }

    }


}
