/*
 * Debug screen that drives the rater by hand: it edits the SessionInfo counters the conditions
 * read, fires two sample triggers and shows why each would or would not open the window. Start
 * initializes the rater through StandardRater and stores this component in a static field, where
 * StandardRater finds the window object.
 */
using MIVEFEN.Rater.Controller;
using MIVEFEN.Rater.Standard;
using UnityEngine;

namespace MIVEFEN.Rater.Example
{
        public class RaterExample : MonoBehaviour
        {
                public static RaterExample instance;
                public GameObject raterWindow;
                /// <summary>
                /// Offered as buttons; only a name equal to apprater_trigger in the config can pass
                /// CanShowRaterForTrigger.
                /// </summary>
                string[] triggers = new string[] { "show_apprater_1", "show_apprater_2" };

                void Start()
                {
                        // Stored before Init, so StandardRater's readiness check can already reach
                        // raterWindow.
                        instance = this;
                        StandardRater.Instance.Init();
                }

                void OnGUI()
                {
                        if (GUILayout.Button("Reset"))
                        {
                                // Zeroes the four counters and clears all PlayerPrefs, including
                                // the saved rated flag and skip count; the rater instance keeps
                                // the values it already loaded until its Init loads them again.
                                SessionInfo.Session = SessionInfo.GameCounter = SessionInfo.GameBalance = SessionInfo.WonInARow = 0;
                                PlayerPrefs.DeleteAll();
                                PlayerPrefs.Save();
                        }

                        GUILayout.BeginHorizontal();
                        GUILayout.Box("session: " + SessionInfo.Session);
                        if (GUILayout.Button("Add"))
                        {
                                SessionInfo.Session++;
                        }
                        GUILayout.EndHorizontal();

                        GUILayout.BeginHorizontal();
                        GUILayout.Box("gameCounter: " + SessionInfo.GameCounter);
                        // A win raises count, balance and streak by one; a loss raises the count,
                        // lowers the balance by one and resets the streak to zero.
                        if (GUILayout.Button("Add game win"))
                        {
                                SessionInfo.GameCounter++;
                                SessionInfo.GameBalance++;
                                SessionInfo.WonInARow++;
                        }
                        if (GUILayout.Button("Add game lose"))
                        {
                                SessionInfo.GameCounter++;
                                SessionInfo.GameBalance--;
                                SessionInfo.WonInARow = 0;
                        }
                        GUILayout.EndHorizontal();

                        GUILayout.Box("gameBalance: " + SessionInfo.GameBalance);
                        GUILayout.Box("wonInARow: " + SessionInfo.WonInARow);

                        GUILayout.Space(30f);

                        foreach (string trigger in triggers)
                        {
                                if (GUILayout.Button("rater trigger: " + trigger))
                                {
                                        StandardRater.Instance.Show(trigger);
                                }

                                // Shows the RaterShowResult for this trigger, recomputed on every
                                // GUI pass, so it follows counter and config changes.
                                GUILayout.Box("trigger " + trigger + ": " + StandardRater.Instance.GetDebugResultForTrigger(trigger));
                        }

                        GUILayout.Space(30f);

                        GUILayout.Box(StandardRater.Instance.GetDebugString());
                }
        }
}
