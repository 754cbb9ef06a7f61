// Stand-in for the Google AdWords remarketing plugin: a purchase event sent goes nowhere.
public static class RemarketingManager
{
    public static void SendPurchaseEvent(string value)
    {
    }
}
