// Stand-in for the Google AdWords remarketing plugin: records the purchase events sent.
using System.Collections.Generic;

public static class RemarketingManager
{
    public static readonly List<string> PurchaseEvents = new List<string>();

    public static void SendPurchaseEvent(string value)
    {
        PurchaseEvents.Add(value);
    }
}
