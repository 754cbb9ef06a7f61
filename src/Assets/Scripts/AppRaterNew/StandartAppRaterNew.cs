/*
 * Configures the shared rater singleton. Init gives the base class getters over SessionInfo, a
 * check that the popup exists, a call that shows it through PopupController, and an analytics
 * callback.
 */
using UnityEngine;
using System;
using MIVEFEN.Rater.Standard;
using MIVEFEN.Rater.Example;


public class StandartAppRaterNew : StandardRaterBase<StandartAppRaterNew>
{
    /// <summary>
    /// One-shot callback that the popup's close paths invoke and then set to null, so it fires at
    /// most once per assignment.
    /// </summary>
    public static Action OnCloseApprater;
    public override void Init()
    {
        string res = string.Empty;            
		
        if (!string.IsNullOrEmpty(res) && res != "null")
            SetConfigUrlOverride(res);

        // Lambdas rather than values, so the base class reads fresh SessionInfo figures each time
        // it evaluates them.
        Init(() => SessionInfo.Session,
            () => SessionInfo.GameCounter,
            () => SessionInfo.GameBalance,
            () => SessionInfo.WonInARow,
            () => CanShowRaterWindow(),
            () => ShowRaterWindow());

        SetAnalyticsAction(ReportToAnalytics);
    }

    private bool CanShowRaterWindow()
    {
        return (PopupController.instance != null && PopupController.instance.AppRater != null);
    }

    private void ShowRaterWindow()
    {
        PopupController.instance.ShowAppRater();
    }

    private void ReportToAnalytics(string category, string action)
    {
    }
}
