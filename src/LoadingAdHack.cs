/*
 * Holds one overlay made from the LoadingAdHack prefab in Resources. The overlay is created by
 * Initialize or lazily on first use, kept across scenes, and shown or hidden by the static
 * methods.
 */
using UnityEngine;

public class LoadingAdHack : MonoBehaviour {
	
	static GameObject _overlay;

	static GameObject overlay {
		get {
			if (_overlay == null)
				Initialize ();
			return _overlay;
		}
	}

	public static void Initialize ()
	{
		GameObject gameObj = Resources.Load("LoadingAdHack") as GameObject;
		// The prefab is deactivated first so that the clone starts out hidden.
		gameObj.SetActive (false);
		_overlay = Instantiate(gameObj) as GameObject;
		DontDestroyOnLoad(_overlay);
	}

	public static void ShowOverlay ()
	{
		overlay.SetActive(true);
	}

	public static void HideOverlay ()
	{
		overlay.SetActive(false);
	}
}
