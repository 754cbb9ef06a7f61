/*
 * Takes the button choice from the rating window, forwards it to StandardRater and then hides the
 * window.
 */
using MIVEFEN.Rater.Standard;
using UnityEngine;

namespace MIVEFEN.Rater.Example
{
        public class RaterWindow : MonoBehaviour
        {
                /// <summary>
                /// 0 means "not now", 1 a low rating and 2 a high rating; any other value does
                /// nothing and leaves the window open.
                /// </summary>
                public void RateAction(int i)
                {
                        switch (i)
                        {
                                case (0):
                                        StandardRater.Instance.NoAction();
                                        gameObject.SetActive(false);
                                        break;

                                case (1):
                                        StandardRater.Instance.LowAction();
                                        gameObject.SetActive(false);
                                        break;

                                case (2):
                                        StandardRater.Instance.HighAction();
                                        gameObject.SetActive(false);
                                        break;
                        }
                }
        }
}
