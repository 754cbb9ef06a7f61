// Stand-in for the Google AdWords conversion-tracking plugin: a conversion reported goes nowhere.
public static class AdWordsPlugin
{
    public static void ReportConversion(string conversionId, string label, string value, bool isRepeatable)
    {
    }
}
