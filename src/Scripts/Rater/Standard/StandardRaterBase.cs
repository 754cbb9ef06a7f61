/*
 * Provides a persistent singleton that links a game's rating window to AppRaterController and
 * remembers the player's answers. A subclass implements Init by passing getters for four standard
 * conditions plus readiness and launch callbacks; the protected Init loads saved state, starts the
 * controller and registers every callback, so it must run before Show or CanShow. The window's
 * answers go through NoAction, LowAction and HighAction, which update the rated flag or skip
 * count, report an analytics event and save to PlayerPrefs. Resuming the app after a high rating
 * reports one more event.
 */
using UnityEngine;
using System;
using MIVEFEN.Rater.Controller;

namespace MIVEFEN.Rater.Standard
{
        /// <summary>
        /// The self-referencing constraint lets Instance return the concrete subclass type.
        /// </summary>
        public abstract class StandardRaterBase<T> : MonoBehaviour where T : StandardRaterBase<T>
        {
                private const string PrefsKey = "Rater";
                private const string SkippedTimesPrefsKey = "RaterSkips";
                /// <summary>
                /// Stored in the skips key to mark the rater as disabled by skipping.
                /// </summary>
                private const int DisabledBySkipsValue = -1;

                private static T instance;

                public static T Instance { get {
                                // Created on first access; Unity's object test is also false for a
                                // destroyed component, so a destroyed instance is replaced by a
                                // new one.
                                if (!instance)
                                {
                                        instance = CreateNew();
                                }

                                return instance;
                        }
                }

                private bool rated;
                private int skips;
                /// <summary>
                /// Read from the controller on each use, so a downloaded config changes the limit
                /// without reloading prefs.
                /// </summary>
                private int MaxSkips { get { return AppRaterController.maxSkipsToDisable; } }
                /// <summary>
                /// The store link comes from ParameterManager, not from the downloaded config.
                /// </summary>
                private string ReviewUrl { get { return MIVEFEN.ProjectPluginParameters.ParameterManager.Instance.Get("apprater_link"); } }

                /// <summary>
                /// Set when a high rating opens the store link, and consumed on the next resume.
                /// </summary>
                private bool ratedHighAndMinimized;
                private RaterResult result;

                public abstract void Init();

                static T CreateNew()
                {
                        // The object survives scene loads, so saved state and registered callbacks
                        // stay with one object for the whole run.
                        GameObject g = new GameObject("StandardRater");
                        DontDestroyOnLoad(g);

                        return g.AddComponent<T>();
                }

                // Load prefs and initialize the rater after everything is setup
                protected void Init(Func<int> sessionGetter, Func<int> gameCounterGetter, Func<int> gameBalanceGetter, Func<int> wonInARowGetter, Func<bool> canLaunchWindowFunc, Action launchWindowAction)
                {
                        // Saved answers are loaded before the callbacks are registered, so the
                        // first check already sees a past rating or disabled skips.
                        Load();

                        AppRaterController.Init();
                        AppRaterController.SetRaterHasRatedFunc(HasRatedAlready);
                        AppRaterController.SetRaterHasSkippedTooMuchTimes(HasSkippedTooMuchTimes);
                        // All four conditions use GEqualThan, so each game value must reach at
                        // least its configured target.
                        AppRaterController.SetCondition("apprater_cond_gamesession", sessionGetter, ConditionOperator.GEqualThan);
                        AppRaterController.SetCondition("apprater_cond_game_counter", gameCounterGetter, ConditionOperator.GEqualThan);
                        AppRaterController.SetCondition("apprater_cond_minimum_game_balance", gameBalanceGetter, ConditionOperator.GEqualThan);
                        AppRaterController.SetCondition("apprater_cond_minimum_win_in_row", wonInARowGetter, ConditionOperator.GEqualThan);
                        AppRaterController.SetRaterWindowReadinessGetter(canLaunchWindowFunc);
                        AppRaterController.SetRaterLaunchAction(launchWindowAction);
                }

                Action<string, string> analyticsAction;

                public void SetAnalyticsAction(Action<string, string> analyticsAction)
                {
                        this.analyticsAction = analyticsAction;
                }

                protected void SetParent(Transform parent)
                {
                        transform.parent = parent;
                }

                public bool CanShow(string trigger)
                {
                        return AppRaterController.CanShowRaterForTrigger(trigger) == RaterShowResult.Ok;
                }

                public bool Show(string trigger)
                {
                        return AppRaterController.ShowAppRater(trigger);
                }

                public void NoAction()
                {
                        // Raters can be disabled by skipping it once, X times or never.
                        // When the skips reaches the MaxSkips value, set skips to DisabledBySkipsValue
                        ReportToAnalytics(RaterResult.Later);

                        // With MaxSkips 2, the first "not now" stores 1 and the second reaches 2
                        // and stores -1, after which HasSkippedTooMuchTimes is true; with MaxSkips
                        // 0 nothing is counted or saved.
                        if (MaxSkips > 0)
                        {
                                skips++;

                                if (skips >= MaxSkips)
                                {
                                        skips = DisabledBySkipsValue;
                                }

                                Save();
                        }
                }

                public void LowAction()
                {
                        // A low rating only marks the player as rated; no link is opened.
                        rated = true;
                        ReportToAnalytics(RaterResult.Low);
                        Save();
                }

                public void HighAction()
                {
                        rated = true;
                        ReportToAnalytics(RaterResult.High);
                        // Set so that the next resume after the store opens reports
                        // CameBackAfterHigh.
                        ratedHighAndMinimized = true;

                        // Opens the store url from Parameter Manager.
                        OpenReviewURL();

                        Save();
                }

                bool HasRatedAlready()
                {
                        return rated;
                }

                bool HasSkippedTooMuchTimes()
                {
                        return skips == DisabledBySkipsValue;
                }

                void OpenReviewURL()
                {
                        Application.OpenURL(GetReviewUrl());
                }

                // Report event to analytics
                void ReportToAnalytics(RaterResult result)
                {
                        // Nothing is reported before SetAnalyticsAction is called, or when the
                        // config has no event for the result.
                        if (analyticsAction != null)
                        {
                                var evt = AppRaterController.GetAnalyticsEventFor(result);
                                if (evt != null) analyticsAction(evt.category, evt.action);
                        }
                }

                string GetReviewUrl()
                {
                        return ReviewUrl;
                }

                void Save()
                {
                        // rated is saved as 1 or 0, and skips as the count or -1.
                        PlayerPrefs.SetInt(PrefsKey, rated ? 1 : 0);
                        PlayerPrefs.SetInt(SkippedTimesPrefsKey, skips);
                        PlayerPrefs.Save();
                }

                void Load()
                {
                        // Missing keys read as 0, giving not rated and no skips on first run.
                        rated = PlayerPrefs.GetInt(PrefsKey) == 1;
                        skips = PlayerPrefs.GetInt(SkippedTimesPrefsKey, 0);
                }

                public void SetConfigUrlOverride(string urlOverride)
                {
                        AppRaterController.SetConfigUrlOverride(urlOverride);
                }

                public RaterShowResult GetDebugResultForTrigger(string trigger)
                {
                        return AppRaterController.CanShowRaterForTrigger(trigger);
                }

                public string GetDebugString()
                {
                        // With MaxSkips 3 and one skip this shows "1/3", once disabled "Disabled
                        // (3)", and with MaxSkips 0 "Not used".
                        return AppRaterController.GetDebugString() + "\nSkips to disable: " + (HasSkippedTooMuchTimes() ? "Disabled (" + MaxSkips + ")" : (MaxSkips > 0 ? skips + "/" + MaxSkips : "Not used"));
                }

                static string GetTag()
                {
                        return "[StandardRater] ";
                }

                void OnApplicationPause(bool paused)
                {
                        // Only a resume counts; the event is sent at most once per high rating,
                        // and the flag is cleared on every resume.
                        if (!paused)
                        {
                                if (ratedHighAndMinimized)
                                {
                                        ReportToAnalytics(RaterResult.CameBackAfterHigh);
                                }
                                ratedHighAndMinimized = false;
                        }
                }

        }
}
