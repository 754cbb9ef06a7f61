// Stand-in for the MIVEFEN notifications package's Notification: one local notification (id, time, repeat, texts).
using System;

public class Notification
{
    public Notification(string id, DateTime timeToFire, long millisToRepeat, string status, string title, string content)
    {
        this.id = id;
        this.timeToFire = timeToFire;
        this.millisToRepeat = millisToRepeat;
        this.status = status;
        this.title = title;
        this.content = content;
    }

    public string id;
    public DateTime timeToFire;
    public long millisToRepeat;
    public string status;
    public string title;
    public string content;
}
