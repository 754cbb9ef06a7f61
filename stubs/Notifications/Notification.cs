// Stand-in for the MIVEFEN notifications package's Notification: one local notification as it was scheduled.
using System;

public class Notification
{
    public string id;
    public DateTime timeToFire;
    public long millisToRepeat;
    public string status;
    public string title;
    public string content;
}
