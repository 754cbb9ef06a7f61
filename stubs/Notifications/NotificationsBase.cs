// Stand-in for the MIVEFEN notifications package: the MonoBehaviour base and the device's notification service, which records what is scheduled.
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
        }
    }

    public class DeviceNotificationService
    {
        public static readonly DeviceNotificationService Instance = new DeviceNotificationService();

        // The notifications scheduled and not removed, in the order set.
        public static readonly List<Notification> Scheduled = new List<Notification>();

        // For tests: clears the record.
        public static void Reset()
        {
            Scheduled.Clear();
        }

        // A notification with the id of a scheduled one replaces it.
        public void SetRepeatingNotification(int id, DateTime timeToFire, Int64 millisToRepeat, string status, string title, string content)
        {
            Scheduled.RemoveAll(n => n.id == id.ToString());
            Scheduled.Add(new Notification { id = id.ToString(), timeToFire = timeToFire, millisToRepeat = millisToRepeat, status = status, title = title, content = content });
        }

        public void RemoveAll(bool clearExisting = true)
        {
            Scheduled.Clear();
        }
    }
}
