/*
 * Reports screen shape and a few device capabilities. The aspect values are computed lazily on
 * first access to any of the three properties and cached in static fields. RefreshAspectRatio runs
 * only while screenAspect is RatioUnset, so a later rotation or resize is not picked up.
 */
using UnityEngine;

public static class Device
{
	private static ScreenRatio screenAspect = ScreenRatio.RatioUnset;
	private static float screenAspectRaw = 1f;
	private static float uiRange = 1f;
	
	public static ScreenRatio ScreenAspect 
	{
		get 
		{
			if (screenAspect == ScreenRatio.RatioUnset)
				RefreshAspectRatio();
			return screenAspect;
		}
	}

    public static float ScreenAspectRaw 
	{
		get 
		{
			if (screenAspect == ScreenRatio.RatioUnset)
				RefreshAspectRatio();
			return screenAspectRaw;
		}
	}
	
	public static float UIRange
	{
		get
		{
			if (screenAspect == ScreenRatio.RatioUnset)
				RefreshAspectRatio();
			return uiRange;
		}
	}
		
	private static void RefreshAspectRatio() 
	{
        // The ratio is always long side over short side, so it is at least 1 in either
        // orientation. uiRange is that ratio in landscape and its inverse otherwise: 1920x1080
        // gives 1.78, and 1080x1920 gives 0.5625.
        screenAspectRaw = Screen.width > Screen.height ? (float)Screen.width / (float)Screen.height : (float)Screen.height / (float)Screen.width;
        uiRange = Screen.width > Screen.height ? screenAspectRaw : 1f / screenAspectRaw;
		
		screenAspect = ScreenRatio.RatioUnset;
		// Buckets are 4:3 about 1.33, 3:2 at 1.5, 16:10 at 1.6 and 16:9 about 1.78. Anything below
		// 1.32 also falls to 4:3, so every path sets a value and the cache is filled after one
		// call.
		if (screenAspectRaw >= 1.32f && screenAspectRaw <= 1.49f)
			screenAspect = ScreenRatio.Ratio43;
		else if (screenAspectRaw > 1.49f && screenAspectRaw <= 1.59f)
			screenAspect = ScreenRatio.Ratio32;
		else if (screenAspectRaw > 1.59f && screenAspectRaw <= 1.74f)
			screenAspect = ScreenRatio.Ratio1610;
		else if (screenAspectRaw > 1.74f)
			screenAspect = ScreenRatio.Ratio169;
		else 
			screenAspect = ScreenRatio.Ratio43;
    }

    public static bool IsConnected()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static bool SupportsShadows()
    {
        return SystemInfo.supportsShadows;
    }

    public static bool IsHardwareDecent()
    {
        // Models whose identifier contains iPhone2 or iPhone3 count as weak hardware; every other
        // model counts as decent.
        return !(SystemInfo.deviceModel.Contains("iPhone2") || SystemInfo.deviceModel.Contains("iPhone3"));
    }

    public static bool lowMemoryDevice
    {
        get
        {
            // Defaults to true when never set.
            return PlayerPrefs.GetInt("lowMemoryDevice", 1) == 1;
        }
        set
        {
            if (value)
                PlayerPrefs.SetInt("lowMemoryDevice", 1);
            else
                PlayerPrefs.SetInt("lowMemoryDevice",0);

            PlayerPrefs.Save();
        }
    }

    
}
