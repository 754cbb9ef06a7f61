// Stand-in for the AdUnion ads SDK: records the banners, full-screen ads and video ads asked for; a video ad ends at once.
using System.Collections.Generic;

public class Adunion4Unity
{
    public static readonly Adunion4Unity Instance = new Adunion4Unity();

    // Placement ids of every call, in order.
    public static readonly List<string> ShownBanners = new List<string>();
    public static readonly List<string> ShownFullScreenAds = new List<string>();
    public static readonly List<string> ShownVideoAds = new List<string>();
    public static int CloseBannerCount;

    public void ShowBanner(string id)
    {
        ShownBanners.Add(id);
    }

    public void CloseBanner()
    {
        CloseBannerCount++;
    }

    public void ShowFullScreenAd(string id)
    {
        ShownFullScreenAds.Add(id);
    }

    public void ShowVideoAd(string id)
    {
        ShownVideoAds.Add(id);
        AdVedioCallBack.Instance.VideoFinished();
    }

    // For tests: clears the records and the video callback state.
    public static void Reset()
    {
        ShownBanners.Clear();
        ShownFullScreenAds.Clear();
        ShownVideoAds.Clear();
        CloseBannerCount = 0;
        AdVedioCallBack.Instance.Reset();
    }
}
