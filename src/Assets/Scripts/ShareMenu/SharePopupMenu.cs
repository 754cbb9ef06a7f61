/*
 * Menu share popup. Each time it is enabled it installs a one-shot SharePopup.OnShareComplete
 * handler. The handler credits 5000 normal coins, refreshes the upper bar, marks today's daily
 * task done, closes the popup and reinitializes the daily tasks.
 */
using UnityEngine;

public class SharePopupMenu : MonoBehaviour
{
    public MenuController menuController;
    public TextMesh GoldAmount;
    public TextMesh SilverAmount;
    public static int Gold = 0;
    public static int Normal;
    public DailyTaskContoller dailyTaskContoller;
    public static bool canShare;

    
    void OnEnable()
    {
        SharePopup.OnShareComplete = () =>
    {
        Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 5000);
        menuController.upperBarcontroller.UpdateStats();
        SharePopup.OnShareComplete = null;
        // The key includes today's date, so the done flag applies to one day only.
        PlayerPrefs.SetInt("DoneTaskForDailyTask" + System.DateTime.Now.Date.ToString(), 1);
        PlayerPrefs.Save();
        Close();
        dailyTaskContoller.Init();
        
    };
    }


    public void Close()
    {
        SharePopup.OnShareComplete = null;
        Global.BackAction = null;
        this.gameObject.SetActive(false);
    }

}
