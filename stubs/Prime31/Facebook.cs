// Stand-in for the Prime31 Facebook plugin: records logged events and share dialogs; a share dialog succeeds at once.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public class P31Error
    {
    }

    public static class FacebookManager
    {
        public static event Action<Dictionary<string, object>> shareDialogSucceededEvent;

        internal static void ShareDialogSucceeded(Dictionary<string, object> result)
        {
            if (shareDialogSucceededEvent != null)
                shareDialogSucceededEvent(result);
        }

        internal static void Reset()
        {
            shareDialogSucceededEvent = null;
        }
    }

    public static class FacebookCombo
    {
        // Every logEvent call: the event name and its parameters.
        public static readonly List<KeyValuePair<string, Dictionary<string, object>>> LoggedEvents = new List<KeyValuePair<string, Dictionary<string, object>>>();

        // The options of every share dialog shown.
        public static readonly List<Dictionary<string, object>> ShareDialogs = new List<Dictionary<string, object>>();

        public static void logEvent(string eventName, Dictionary<string, object> parameters)
        {
            LoggedEvents.Add(new KeyValuePair<string, Dictionary<string, object>>(eventName, parameters));
        }

        public static void showFacebookShareDialog(Dictionary<string, object> options)
        {
            ShareDialogs.Add(options);
            FacebookManager.ShareDialogSucceeded(new Dictionary<string, object> { { "postId", ShareDialogs.Count.ToString() } });
        }

        // For tests: clears the records and the FacebookManager event subscribers.
        public static void Reset()
        {
            LoggedEvents.Clear();
            ShareDialogs.Clear();
            FacebookManager.Reset();
        }
    }
}
