// Adunion placement ids of the end screen.
public static class AdIDsManager
{
    /// <summary>
    /// As consts these are built into callers, so changing one needs them rebuilt.
    /// </summary>
    public const string UnityAdunionFullscreen = "10";
    public const string UnityAdunionBanner = "8";
    public const string UnityAdunionStartCallbackAd = "17";
}
