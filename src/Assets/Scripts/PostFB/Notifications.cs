/*
 * Schedules weekly repeating local notifications on Android. The object survives scene loads, and
 * its Awake calls Set. Set clears all existing notifications through Init, then, if
 * Global.Notyfication is on, books Friday, Saturday, Sunday and Wednesday at 17:00 under ids 0 to
 * 3.
 */
using System;
using UnityEngine;
using MIVEFEN.Notifications;
using MIVEFEN.Notifications.Internal;


public class Notifications : MIVEFEN.Notifications.Internal.NotificationsBase<Notifications>
{
    private static readonly int targetHour = 17;
    private static readonly string defaultTitle = "YOUR COUNTRY NEEDS YOU";
    private static readonly string defaultMessage = "SAY \"YES\" AND KILL ALL ZOMBIES!";

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Set();
    }

    public void Init()
    {
        InitInternal();

        NotificationsAndroid.RemoveAll(true);
    }

    public void Set()
    {
        Init();
        if (!Global.Notyfication)
            return;

        CreateNotificationNextWeekday(DayOfWeek.Friday, targetHour);
        CreateNotificationNextWeekday(DayOfWeek.Saturday, targetHour, 1);
        CreateNotificationNextWeekday(DayOfWeek.Sunday, targetHour,2);
        CreateNotificationNextWeekday(DayOfWeek.Wednesday, targetHour, 3);
        
    }

    private void CreateNotificationNextWeekday(System.DayOfWeek day, int hour, int id = 0)
    {
        DateTime date = NearestDay(day, hour);

        // A slot less than 4 hours away is pushed a week out; this includes a slot earlier today,
        // whose difference is negative. For example, Friday at 15:00 is 2 hours before the Friday
        // slot, so it moves to next Friday.
        if ((date - System.DateTime.Now).TotalHours < 4)
            date = date.AddDays(7);
     
        CreateNotification(date, defaultTitle, defaultMessage, id);
    }

    private void CreateNotification(DateTime date, string title, string message, int id = 0)
    {
        // 604800000 ms is 7 days, so each id repeats weekly from its first date.
        NotificationsAndroid.SetRepeatingNotification(id, date, 604800000, "Zombies Await!", title, message);
    }

    private DateTime NearestDay(DayOfWeek dayOfWeek, int hour)
    {
        DateTime time = DateTime.Now;
        // Counts the days until the target weekday, with 0 meaning today. Adding 7 keeps the
        // difference non-negative before the modulo: Wednesday (3) to Friday (5) is 2, and Friday
        // to Wednesday is (3 - 5 + 7) % 7 = 5.
        int daysAhead = ((int)dayOfWeek - (int)time.DayOfWeek + 7) % 7;
        DateTime newTime = time.AddDays(daysAhead);
        return new DateTime(newTime.Year, newTime.Month, newTime.Day, hour, 0, 0, 0, newTime.Kind);
    }
}
