// Stand-in for the Prime31 Twitter plugin: sign-in succeeds at once, posted tweets are recorded and reported as finished.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class TwitterManager
    {
        public static event Action<string> loginSucceededEvent;
        public static event Action<object> requestDidFinishEvent;
        // Sign-in and posting always succeed and no tweet sheet is shown, so these never fire.
        public static event Action<string> loginFailedEvent { add { } remove { } }
        public static event Action<string> requestDidFailEvent { add { } remove { } }
        public static event Action<bool> tweetSheetCompletedEvent { add { } remove { } }

        internal static void LoginSucceeded(string username)
        {
            if (loginSucceededEvent != null)
                loginSucceededEvent(username);
        }

        internal static void RequestDidFinish(object result)
        {
            if (requestDidFinishEvent != null)
                requestDidFinishEvent(result);
        }

        internal static void Reset()
        {
            loginSucceededEvent = null;
            requestDidFinishEvent = null;
        }
    }

    public static class TwitterCombo
    {
        // How many times the login dialog was shown.
        public static int LoginDialogCount;

        // Every status posted, in order.
        public static readonly List<string> PostedStatuses = new List<string>();

        private static bool loggedIn;

        public static void init(string consumerKey, string consumerSecret)
        {
        }

        public static bool isLoggedIn()
        {
            return loggedIn;
        }

        public static void showLoginDialog()
        {
            LoginDialogCount++;
            loggedIn = true;
            TwitterManager.LoginSucceeded("player");
        }

        public static void postStatusUpdate(string status)
        {
            PostedStatuses.Add(status);
            TwitterManager.RequestDidFinish(new Dictionary<string, object> { { "text", status } });
        }

        // For tests: logs out, clears the records and the TwitterManager event subscribers.
        public static void Reset()
        {
            LoginDialogCount = 0;
            PostedStatuses.Clear();
            loggedIn = false;
            TwitterManager.Reset();
        }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(obj);
        }
    }
}
