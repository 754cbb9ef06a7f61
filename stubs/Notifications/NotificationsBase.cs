// Stand-in for the MIVEFEN notifications package: the MonoBehaviour base and the device's notification service, which records what is scheduled and removed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MIVEFEN.Notifications.Internal
{
    public class NotificationsBase<T> : MonoBehaviour where T : NotificationsBase<T>
    {
        public static DeviceNotificationService NotificationsAndroid
        {
            get { return DeviceNotificationService.Instance; }
        }

        protected void InitInternal()
        {
            NotificationsAndroid.Init();
        }
    }

    // Has the members of INotificationSetter (declared in the game's code, so not named here).
    public class DeviceNotificationService
    {
        public static readonly DeviceNotificationService Instance = new DeviceNotificationService();

        // The notifications scheduled and not removed, in the order set.
        public static readonly List<Notification> Scheduled = new List<Notification>();
        // Ids of the notifications removed, one by one or by RemoveAll.
        public static readonly List<string> RemovedIds = new List<string>();
        public static int InitCount;
        public static int RemoveAllCount;

        // For tests: clears the records.
        public static void Reset()
        {
            Scheduled.Clear();
            RemovedIds.Clear();
            InitCount = 0;
            RemoveAllCount = 0;
        }

        public void Init()
        {
            InitCount++;
        }

        public int GetCurrentStartNotifId()
        {
            return 0;
        }

        public string GetCurrentStartNotifIdString()
        {
            return "0";
        }

        public void SetRepeatingNotification(int id, DateTime timeToFire, Int64 millisToRepeat)
        {
            SetNotification(new Notification(id.ToString(), timeToFire, millisToRepeat, null, null, null));
        }

        public void SetRepeatingNotification(int id, DateTime timeToFire, Int64 millisToRepeat, string status, string title, string content)
        {
            SetNotification(new Notification(id.ToString(), timeToFire, millisToRepeat, status, title, content));
        }

        public void SetNotification(int id, DateTime timeToFire)
        {
            SetNotification(new Notification(id.ToString(), timeToFire, 0, null, null, null));
        }

        public void SetNotification(int id, DateTime timeToFire, string status, string title, string content)
        {
            SetNotification(new Notification(id.ToString(), timeToFire, 0, status, title, content));
        }

        public void SetNotification(string id, DateTime timeToFire, string status, string title, string content)
        {
            SetNotification(new Notification(id, timeToFire, 0, status, title, content));
        }

        public void Remove(int[] id)
        {
            foreach (int one in id)
                Remove(one.ToString());
        }

        public void RemoveAll(bool clearExisting = true)
        {
            RemoveAllCount++;
            while (Scheduled.Count > 0)
                Remove(Scheduled[0].id);
        }

        public void SetTileNotificationWP8(string id, DateTime dateTime)
        {
        }

        // A notification with the id of a scheduled one replaces it.
        public void SetNotification(global::Notification notification)
        {
            Scheduled.RemoveAll(n => n.id == notification.id);
            Scheduled.Add(notification);
        }

        private void Remove(string id)
        {
            Scheduled.RemoveAll(n => n.id == id);
            RemovedIds.Add(id);
        }
    }
}
