// Stand-in for the MIVEFEN notifications package's Notification: one local notification (its id and time).
using System;

public class Notification
{
    public string id;
    public DateTime timeToFire;
}
