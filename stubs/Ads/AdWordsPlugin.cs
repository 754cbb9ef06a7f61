// Stand-in for the Google AdWords conversion-tracking plugin: records the conversions reported.
using System.Collections.Generic;

public static class AdWordsPlugin
{
    public static readonly List<(string conversionId, string label, string value, bool isRepeatable)> Conversions = new List<(string, string, string, bool)>();

    public static void ReportConversion(string conversionId, string label, string value, bool isRepeatable)
    {
        Conversions.Add((conversionId, label, value, isRepeatable));
    }
}
