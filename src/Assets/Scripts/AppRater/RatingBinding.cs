/*
 * Bridges to native rating functions linked into the player binary ("__Internal"). Init passes the
 * app ID and Show opens the prompt; both are skipped when running in the macOS editor.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public static class RatingBinding {

	[DllImport ("__Internal", EntryPoint="_RatingInit")]
	private static extern void _RatingInit(string appID);
	
	[DllImport ("__Internal")]
	private static extern void _RatingShow();
	
	private const string iOSAppID = "YOUR_IOS_APP_ID";
	
	
	public static void Init() {
		if (Application.platform != RuntimePlatform.OSXEditor)
			_RatingInit(iOSAppID);
	}
	
	public static void Show() {
		if (Application.platform != RuntimePlatform.OSXEditor)
			_RatingShow();
	}
}
