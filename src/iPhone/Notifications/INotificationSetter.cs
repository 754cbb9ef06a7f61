/*
 * Contract for scheduling notifications by int or string id and DateTime, either once or repeating
 * every given number of milliseconds, with optional status, title and content text, plus removal.
 */
using System;
using UnityEngine;

namespace MIVEFEN.Notifications.Internal
{
    public interface INotificationSetter
    {
        void Init();

        int GetCurrentStartNotifId();
        string GetCurrentStartNotifIdString();

        void SetRepeatingNotification(int id, DateTime timeToFire, Int64 millisToRepeat);
        void SetRepeatingNotification(int id, DateTime timeToFire, Int64 millisToRepeat, string status, string title, string content);
        void SetNotification(int id, DateTime timeToFire);
        void SetNotification(int id, DateTime timeToFire, string status, string title, string content);
        void SetNotification(string id, DateTime timeToFire, string status, string title, string content);

        void Remove(int[] id);

        void RemoveAll(bool clearExisting = true);

        void SetTileNotificationWP8(string id, DateTime dateTime);

        /// <summary>
        /// global:: selects the Notification type from the global namespace instead of any type
        /// inside this namespace.
        /// </summary>
        void SetNotification(global::Notification notification);
    }
}
