/*
 * Concrete rater for the example scene: it feeds the SessionInfo counters into the four standard
 * conditions and opens the RaterExample window as the rating window.
 */
using MIVEFEN.Rater.Controller;
using MIVEFEN.Rater.Standard;
using UnityEngine;

namespace MIVEFEN.Rater.Example
{
        public class StandardRater : StandardRaterBase<StandardRater>
        {
                public override void Init()
                {
                        // The getters must follow the base Init order: session, game counter, game
                        // balance, wins in a row, then readiness and launch.
                        Init(
                                () => { return SessionInfo.Session;} ,
                                () => { return SessionInfo.GameCounter; },
                                () => { return SessionInfo.GameBalance; },
                                () => { return SessionInfo.WonInARow; },
                                () => { return CanShowRaterWindow();}, 
                                () => { ShowRaterWindow(); }
                                );

                        // Registers the method that receives the category and action of each
                        // reported result.
                        SetAnalyticsAction(ReportToAnalytics);
                }

                bool CanShowRaterWindow()
                {
                        // Ready only once RaterExample has started and its raterWindow refers to a
                        // live object.
                        return RaterExample.instance != null && RaterExample.instance.raterWindow;
                }

                void ShowRaterWindow()
                {
                        // Called by the controller only after the readiness check above has
                        // passed.
                        RaterExample.instance.raterWindow.SetActive(true);
                }

                void ReportToAnalytics(string category, string action)
                {
                }
        }
}
