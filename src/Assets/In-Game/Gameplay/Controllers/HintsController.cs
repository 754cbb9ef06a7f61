/*
 * Shows one-time tutorial hints for grenades and medkits, each guarded by a saved flag, with a
 * hide call scheduled five seconds later; the grenade hint also waits 2.5 seconds, then freezes
 * time and blocks pausing.
 */
using UnityEngine;

public class HintsController : MonoBehaviour
{
	public GameController gameController;
	public GameObject GrenadeHintView;
	public GameObject MedkitHintView;
	
	public void GrenadeHintShow ()
	{
		Invoke ("GrenadeHint", 2.5f);
	}
	
	private void GrenadeHint ()
	{
		// A stored 0 means the hint was never shown; saving 1 keeps it from showing again.
		if (DistributedPrefs.GetInt ("GrenadeHint", 0) == 0) {
			gameController.CanPause = false;
			Time.timeScale = 0f;
			DistributedPrefs.SetInt ("GrenadeHint", 1);
			DistributedPrefs.Save ();
			GrenadeHintView.SetActive (true);
			base.Invoke ("GrenadeHintHide", 5f);
		}
	}
	
	public void GrenadeHintHide ()
	{
		gameController.CanPause = true;
		GrenadeHintView.SetActive (false);
	}
	
	public void MedkitHintShow ()
	{
			// The medkit button is unlocked even when the hint was already seen.
			MedkitButton.locked = false;
		if (PlayerPrefs.GetInt ("MedkitHint", 0) == 0) {
			PlayerPrefs.SetInt ("MedkitHint", 1);
			PlayerPrefs.Save ();
			MedkitHintView.SetActive (true);
			base.Invoke ("MedkitHintHide", 5f);
		}
	}
	
	public void MedkitHintHide ()
	{
		MedkitHintView.SetActive (false);
	}
}
