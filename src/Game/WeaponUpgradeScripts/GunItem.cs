/*
 * Swipe-list entry that treats a press shorter than 0.2 seconds as a tap. A tap focuses its gun ID
 * on GunSwipe and sets the tutorial page. Outside the tutorial, press, drag and release are also
 * forwarded to the swipe.
 */
using UnityEngine;

public class GunItem : MonoBehaviour {

	private float time;

	public GunSwipe gunSwipe;
	public int ID;
	public TextMesh name;
	public SpriteRenderer PlaceHolder;
	public GameObject Lock;
	public GameObject Premium;

	public AudioSource ClickSound;

	void OnMouseDown()
	{
		if (!Clicker.touchLock) {
			time = Time.time;			
		if (!MenuController.IsTutorial) {
			gunSwipe.OnTouchDown1 ();		
		}
		}
	}
	void OnMouseDrag()
	{
		if (!Clicker.touchLock) {
		if(!MenuController.IsTutorial)
			gunSwipe.OnTouchDrag1 ();		
		}
	}
	void OnMouseUp()
	{
			if (!Clicker.touchLock) {
							// Taps still work during the tutorial, because IsTutorial only gates
							// the swipe forwarding.
							if (Time.time - time < 0.2f) {
									ClickSound.Play ();
									gunSwipe.Focus (ID);
									MenuController.TutorialPage = 3;
							}

				if (!MenuController.IsTutorial) {
			gunSwipe.OnTouchUp1 ();		
				}
			}
	}
}
