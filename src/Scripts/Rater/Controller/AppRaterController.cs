/*
 * Decides whether the app-rating window may open, using settings read from ParameterManager that a
 * JSON config downloaded from a URL can then replace. Init loads every "apprater_" parameter and
 * starts the download, and every show request is refused until the download succeeds or fails. The
 * host registers callbacks that launch the window, report whether the user already rated or
 * skipped too often, and read game values. Each registered condition compares a game value with a
 * target parsed from the config. All state is static and shared by the whole process, and
 * ShowAppRater lets the window open at most once per run.
 */
using System;
using System.Collections.Generic;
using MIVEFEN.ProjectPluginParameters;
using MIVEFEN.LitJson;
using UnityEngine;

namespace MIVEFEN.Rater.Controller
{
        /// <summary>
        /// Rater flow controller, gets data from parameter manager, check downloads possible overrides for that config, checks if rater should be shown, reports debug info, etc.
        /// </summary>
        public class AppRaterController : MonoBehaviour
        {
                private const string Tag = "[AppRaterController] ";
        
                /// <summary>
                /// CanShowRaterForTrigger lets through only a trigger string exactly equal to this
                /// value.
                /// </summary>
                private static string raterTrigger = string.Empty;
                private static string jsonUrl = string.Empty;
                /// <summary>
                /// When non-empty this replaces the configured URL in DownloadConfig, so it has to
                /// be set before Init to affect the download.
                /// </summary>
                private static string jsonUrlOverride = string.Empty;
                private static bool raterEnabled = true;

                private static string currentConfigName = string.Empty;

                /// <summary>
                /// Set on the first successful ShowAppRater and never cleared, so the rater opens
                /// at most once per run of the app.
                /// </summary>
                private static bool ShownInSession = false;

                /// <summary>
                /// Keyed by config key name; registering a name again replaces the earlier
                /// condition.
                /// </summary>
                private static Dictionary<string, ICondition> conditions = new Dictionary<string, ICondition>();
                /// <summary>
                /// Targets parsed from "_cond_" keys, stored as bool, int or string depending on
                /// how the text parsed.
                /// </summary>
                private static Dictionary<string, IComparable> targetValues = new Dictionary<string, IComparable>();

                private static AnalyticsEvent analyticsEventLater;
                private static AnalyticsEvent analyticsEventLow;
                private static AnalyticsEvent analyticsEventHigh;
                private static AnalyticsEvent analyticsEventCameBackAfterHigh;

                /// <summary>
                /// Optional: when null the readiness check is skipped, unlike the rated and skipped
                /// callbacks, which are called without a null check.
                /// </summary>
                private static Func<bool> isRaterWindowReady;

                private static Action launchRaterWindow;
                private static Func<bool> alreadyRated;
                private static Func<bool> skippedTooMuchTimes;

                /// <summary>
                /// Number of "not now" answers after which the rater is disabled; 0 turns skip
                /// counting off. Set from apprater_not_now_never_show in LoadValues.
                /// </summary>
                public static int maxSkipsToDisable;

                public static event Action RaterWillOpen;

                // Required keys for config in json
                private static List<string> requiredKeys = new List<string>() {
                        "apprater_config_id",
                        "apprater_cond_gamesession",
                        "apprater_cond_game_counter",
                        "apprater_cond_minimum_game_balance",
                        "apprater_cond_minimum_win_in_row",
                        "apprater_not_now_never_show",
                        "apprater_trigger",
                        "apprater_enabled",
                        "apprater_config_url",
                        "apprater_link"
                };

                /// <summary>
                /// LoadInitialValues must run first, because DownloadConfig builds its URL from
                /// apprater_config_url read there.
                /// </summary>
                public static void Init()
                {
                        LoadInitialValues();
                        DownloadConfig();
                }
                public static bool? ConfigReceived { get { return configReceived; } }
                /// <summary>
                /// null means the download is pending, true that text arrived (valid or not), and
                /// false that the download failed.
                /// </summary>
                private static bool? configReceived;
                /// <summary>
                /// null until downloaded text is parsed, true when it passed the required-key
                /// check, false when parsing fell back to ParameterManager values.
                /// </summary>
                public static bool? debugConfigValid = null;

                public static void SetRaterLaunchAction(Action raterLaunchAction) { launchRaterWindow = raterLaunchAction; }
                public static void SetRaterHasRatedFunc(Func<bool> raterHasRatedFunc) { alreadyRated = raterHasRatedFunc; }
                public static void SetRaterHasSkippedTooMuchTimes(Func<bool> skippedTooMuchFunc) { skippedTooMuchTimes = skippedTooMuchFunc; }

                public static void SetRaterWindowReadinessGetter(Func<bool> readyFunc) { isRaterWindowReady = readyFunc; }

                public static void SetConfigUrlOverride(string urlOverride) { jsonUrlOverride = urlOverride; }

                // Register conditions
                public static void SetCondition(string conditionName, Func<bool> conditionValueGetter, ConditionOperator comparisonOperator = ConditionOperator.GEqualThan)
                {
                        // The target is looked up in targetValues on every evaluation, so a later
                        // config load changes it without registering again; the stored value must
                        // have parsed as a bool for the cast to succeed, and a missing key makes
                        // the lookup throw.
                        conditions[conditionName] = new Condition<bool>(() => (bool)targetValues[conditionName], conditionValueGetter, comparisonOperator);
                }

                public static void SetCondition(string conditionName, Func<int> conditionValueGetter, ConditionOperator comparisonOperator = ConditionOperator.GEqualThan)
                {
                        // Same as the bool overload, but the value must have parsed as an int; for
                        // example "apprater_cond_game_counter" set to "5" with GEqualThan holds
                        // once the getter returns 5 or more.
                        conditions[conditionName] = new Condition<int>(() => (int)targetValues[conditionName], conditionValueGetter, comparisonOperator);
                }

                /// <summary>
                /// NotShown has no event, and any unlisted result falls back to the "later" event;
                /// a returned event is still null when its key was absent from the config.
                /// </summary>
                public static AnalyticsEvent GetAnalyticsEventFor(RaterResult result)
                {
                        switch (result)
                        {
                                case (RaterResult.NotShown):
                                        return null;
                                case (RaterResult.Later):
                                        return analyticsEventLater;
                                case (RaterResult.Low):
                                        return analyticsEventLow;
                                case (RaterResult.High):
                                        return analyticsEventHigh;
                                case (RaterResult.CameBackAfterHigh):
                                        return analyticsEventCameBackAfterHigh;
                                default:
                                        return analyticsEventLater;
                        }
                }

                private static void DownloadConfig()
                {
                        // Clearing both flags puts the controller back into the downloading state,
                        // so CanShowRaterForTrigger refuses every trigger until one of the
                        // callbacks runs.
                        configReceived = null;
                        debugConfigValid = null;

                        string url = (String.IsNullOrEmpty(jsonUrlOverride)) ? jsonUrl : jsonUrlOverride;

                        // Success passes the response text to SetConfig and failure goes to
                        // ConfigDownloadFailure; with no network DownloadManager calls the failure
                        // callback before returning.
                        DownloadManager.GetText(new WWW(url), text =>
                        {
                                SetConfig(text);
                        }, ConfigDownloadFailure);
                }
                
                // Load the config from PParameterManager
                private static void LoadInitialValues()
                {
                        // Only keys starting with "apprater_" are taken, which covers the
                        // condition, trigger, URL and analytics settings.
                        Dictionary<string, string> vals = ParameterManager.Instance.GetAll(key => key.StartsWith("apprater_"));
                        LoadValues(vals);
                }

                // Sets configuratoin. It can then by updated by downloaded config.
                private static void LoadValues(Dictionary<string, string> vals)
                {
                        // Keys containing "_cond_" become condition targets and are added to
                        // requiredKeys, so every later downloaded config must also contain each
                        // condition key seen so far.
                        foreach (KeyValuePair<string, string> kvp in vals)
                        {
                                if (kvp.Key.Contains("_cond_"))
                                {
                                        if (!requiredKeys.Contains(kvp.Key))
                                        {
                                                requiredKeys.Add(kvp.Key);
                                        }

                                        // Text is typed in this order: exactly "true" or "false"
                                        // becomes a bool, text that parses as Int32 becomes an
                                        // int, and anything else stays a string; "3" gives 3,
                                        // while "True" stays a string.
                                        if (kvp.Value == "true" || kvp.Value == "false")
                                        {
                                                targetValues[kvp.Key] = kvp.Value == "true";
                                        }
                                        else
                                        {
                                                Int32 intValue;
                                                if (Int32.TryParse(kvp.Value, out intValue))
                                                {
                                                        targetValues[kvp.Key] = intValue;
                                                }
                                                else
                                                {
                                                        targetValues[kvp.Key] = kvp.Value;
                                                }
                                        }
                                }
                        }

                        // These keys are read with the indexer, so a dictionary lacking any of
                        // them throws KeyNotFoundException; SetConfig checks downloaded configs
                        // for them first.
                        currentConfigName = vals["apprater_config_id"];
                        raterTrigger = vals["apprater_trigger"];
                        jsonUrl = vals["apprater_config_url"];

                        string raterEnabledString = vals["apprater_enabled"];
                        // Only the exact strings "true" and "YES" enable the rater; "True", "yes"
                        // or anything else disables it.
                        raterEnabled = raterEnabledString == "true" || raterEnabledString == "YES";

                        // A missing or non-numeric value sets the limit to 0, which turns skip
                        // counting off in StandardRaterBase.
                        if (!vals.ContainsKey("apprater_not_now_never_show") ||
                            !Int32.TryParse(vals["apprater_not_now_never_show"], out maxSkipsToDisable))
                        {
                            maxSkipsToDisable = 0;
                        }

                        LoadAnalyticsValues(vals);
                }

                // Load analytics events. Receives a dictionary with all params, then checks for the ones related to analytics and then reads it.
                private static void LoadAnalyticsValues(Dictionary<string, string> vals)
                {
                        // Each event key is optional; an absent key yields a null event, which
                        // StandardRaterBase then does not report.
                        analyticsEventLater = (vals.ContainsKey("apprater_analytics_later")) ? new AnalyticsEvent(vals["apprater_analytics_later"]) : null;
                        analyticsEventLow = (vals.ContainsKey("apprater_analytics_1-3")) ? new AnalyticsEvent(vals["apprater_analytics_1-3"]) : null;
                        analyticsEventHigh = (vals.ContainsKey("apprater_analytics_4-5")) ? new AnalyticsEvent(vals["apprater_analytics_4-5"]) : null;
                        analyticsEventCameBackAfterHigh = (vals.ContainsKey("apprater_analytics_back-4-5")) ? new AnalyticsEvent(vals["apprater_analytics_back-4-5"]) : null;
                }

                /// <summary>
                /// Category and action of one analytics report, built directly or from a
                /// "category|action" string.
                /// </summary>
                public class AnalyticsEvent
                {
                        public string category, action;

                        public AnalyticsEvent(string joinedString)
                        {
                                // "Rater|Later" gives category "Rater" and action "Later"; text
                                // without a '|' has no second element and the index throws, and
                                // anything after a second '|' is dropped.
                                string[] splitted = joinedString.Split('|');
                                category = splitted[0];
                                action = splitted[1];
                        }

                        public AnalyticsEvent(string category, string action)
                        {
                                this.category = category;
                                this.action = action;
                        }
                }

                public static bool ShowAppRater(string trigger)
                {
                        if (CanShowRaterForTrigger(trigger) == RaterShowResult.Ok)
                        {
                                // The session flag is set before the event and the launch, so a
                                // call made from a RaterWillOpen handler already gets
                                // AlreadyShown.
                                ShownInSession = true;
                                if (RaterWillOpen != null) RaterWillOpen();
                                LaunchRater();
                                return true;
                        }
                        else
                        {
                                return false;
                        }
                }

                /// <summary>
                /// Checks run in a fixed order and the first failing one decides the result, so a
                /// call after a successful show reports AlreadyShown even for a wrong trigger. A
                /// failed download (false) does not block; the ParameterManager values are used.
                /// </summary>
                public static RaterShowResult CanShowRaterForTrigger(string trigger)
                {
                        if (configReceived == null)
                        {
                                return RaterShowResult.ConfigBeingDownloaded;
                        }

                        if (ShownInSession)
                        {
                                return RaterShowResult.AlreadyShown;
                        }

                        if (!raterEnabled)
                        {
                                return RaterShowResult.IsNotEnabled;
                        }

                        if (trigger != raterTrigger)
                        {
                                return RaterShowResult.InactiveTrigger;
                        }

                        // Both callbacks are called without a null check, so SetRaterHasRatedFunc
                        // and SetRaterHasSkippedTooMuchTimes must be called before any check gets
                        // this far.
                        if (alreadyRated())
                        {
                                return RaterShowResult.AlreadyRated;
                        }

                        if (skippedTooMuchTimes())
                        {
                                return RaterShowResult.SkippedTooMuchTimes;
                        }

                        if (isRaterWindowReady != null)
                        {
                                if (!isRaterWindowReady())
                                {
                                        return RaterShowResult.WindowNotReady;
                                }
                        }

                        // Every registered condition must hold; the loop stops at the first one
                        // that fails, and with no conditions registered the result is Ok.
                        bool result = true;

                        foreach (KeyValuePair<string, ICondition> entry in conditions)
                        {
                                if (!entry.Value.IsSatisfied())
                                {
                                        result = false;
                                        break;
                                }
                        }

                        return result ? RaterShowResult.Ok : RaterShowResult.NotInteresting;
                }
                
                private static void SetConfig(string json)
                {
                        // Marked as received before parsing, so even unusable text ends the
                        // downloading state; only debugConfigValid records whether the text was
                        // accepted.
                        configReceived = true;

                        try
                        {
                                // The text is mapped to a string-to-string dictionary; a mapping
                                // error is caught below just like a missing key.
                                var newConfigJson = JsonMapper.ToObject<Dictionary<string, string>>(json);

                                // Every required key, including condition keys added by
                                // LoadValues, must be present with a non-empty value; one gap
                                // rejects the whole config.
                                foreach (string requiredKey in requiredKeys)
                                {
                                        string value;
                                        if (!newConfigJson.TryGetValue(requiredKey, out value))
                                        {
                                                throw new Exception("No required key in new config: " + requiredKey);
                                        }
                                        else
                                        {
                                                if (String.IsNullOrEmpty(value))
                                                {
                                                        throw new Exception("No value for required key in new config: " + requiredKey);
                                                }
                                        }
                                }

                                // Keys absent from the download keep their earlier values in
                                // targetValues, because LoadValues only overwrites the keys it
                                // receives.
                                LoadValues(newConfigJson);
                                debugConfigValid = true;
                        }
                        catch (Exception)
                        {
                                // Continue with ParamsManager params
                                LoadInitialValues();
                                // Reloading from ParameterManager restores those values even when
                                // LoadValues had already applied part of the downloaded config
                                // before throwing.
                                debugConfigValid = false;
                        }
                }

                private static void ConfigDownloadFailure(string error)
                {
                        // The error text is not kept; false lets CanShowRaterForTrigger go on with
                        // the ParameterManager values.
                        configReceived = false;
                }

                private static void LaunchRater()
                {
                        // Called without a null check, so SetRaterLaunchAction must be called
                        // before any trigger can pass.
                        launchRaterWindow();
                }

                /// <summary>
                /// Builds a multi-line report of download state, config name, trigger and each
                /// condition's current comparison; building it evaluates every condition and calls
                /// its getters.
                /// </summary>
                public static string GetDebugString()
                {
                        string result = string.Empty;

                        result += "Received config: " + (ConfigReceived.HasValue ? ConfigReceived.ToString() : "-") + "\n";
                        result += "Config valid: " + (debugConfigValid.HasValue ? debugConfigValid.ToString() : "-") + "\n";
                        result += "Config name: " + currentConfigName + "\n";

                        result += "Condition count: " + conditions.Count + "\n";
                        result += "Trigger: " + raterTrigger + "\n";

                        foreach (KeyValuePair<string, ICondition> entry in conditions)
                        {
                                result += entry.Key + " => " + entry.Value.GetDebugString() + "\n";
                        }

                        return result;
                }

        }
}
