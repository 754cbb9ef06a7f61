// Stand-in for the Prime31 Twitter plugin: sign-in succeeds at once, posted tweets are recorded and reported as finished.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Prime31
{
    public static class TwitterManager
    {
        public static event Action<string> loginSucceededEvent;
        public static event Action<string> loginFailedEvent;
        public static event Action<object> requestDidFinishEvent;
        public static event Action<string> requestDidFailEvent;
        public static event Action<bool> tweetSheetCompletedEvent;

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
            loginFailedEvent = null;
            requestDidFinishEvent = null;
            requestDidFailEvent = null;
            tweetSheetCompletedEvent = null;
        }
    }

    public static class TwitterCombo
    {
        public const string Username = "player";

        // The keys given to init.
        public static string ConsumerKey;
        public static string ConsumerSecret;

        // How many times the login dialog was shown.
        public static int LoginDialogCount;

        // Every status posted, in order.
        public static readonly List<string> PostedStatuses = new List<string>();

        private static bool loggedIn;

        public static void init(string consumerKey, string consumerSecret)
        {
            ConsumerKey = consumerKey;
            ConsumerSecret = consumerSecret;
        }

        public static bool isLoggedIn()
        {
            return loggedIn;
        }

        public static void showLoginDialog()
        {
            LoginDialogCount++;
            loggedIn = true;
            TwitterManager.LoginSucceeded(Username);
        }

        public static void postStatusUpdate(string status)
        {
            PostedStatuses.Add(status);
            TwitterManager.RequestDidFinish(new Dictionary<string, object> { { "text", status } });
        }

        // For tests: logs out, clears the records and the TwitterManager event subscribers.
        public static void Reset()
        {
            ConsumerKey = null;
            ConsumerSecret = null;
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
            Debug.Log(Describe(obj));
        }

        private static string Describe(object obj)
        {
            var dictionary = obj as IDictionary;
            if (dictionary == null)
                return obj == null ? "null" : obj.ToString();
            var text = new StringBuilder("{");
            foreach (DictionaryEntry entry in dictionary)
            {
                if (text.Length > 1)
                    text.Append(", ");
                text.Append(entry.Key).Append(": ").Append(Describe(entry.Value));
            }
            return text.Append("}").ToString();
        }
    }
}
