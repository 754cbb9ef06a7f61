// Stand-in for the MoPub ads wrapper (MIVEFEN.MoPubLib): a singleton whose interstitials are never loaded, with the game counters.
using System;
using UnityEngine;

namespace MIVEFEN.MoPubLib
{
    public class AdManagerBase<T> : MonoBehaviour where T : AdManagerBase<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        var go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        instance = go.AddComponent<T>();
                    }
                }
                return instance;
            }
        }

        // No interstitial or rewarded video is ever shown, so these never fire.
        public static event Action InterstitialDismissedEvent { add { } remove { } }
        public static event Action RewardedVideoReceivedRewardEvent { add { } remove { } }

        // Games played since the last in-game interstitial.
        public static int gameCount;
        // Games between two in-game interstitials.
        public static int adRotationCounter = 3;
        // First session that may show the entry interstitial.
        public static int EntrySesionCounter = 2;

        public void Init()
        {
        }

        public static bool IsInterstitialReady()
        {
            return false;
        }

        // Nothing is loaded, so nothing is shown and no dismissal follows.
        public static void TryShowEntryInterstitial()
        {
        }

        public static void ShowInGameInterstitial()
        {
        }

        public static void IncrementGameCounter()
        {
            gameCount++;
        }

        public static void ResetGameCounter()
        {
            gameCount = 0;
        }
    }
}
