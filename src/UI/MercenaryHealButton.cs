/*
 * Forwards a click to the game controller's mercenary healing and returns 0.
 */
using UnityEngine;

public class MercenaryHealButton : MonoBehaviour, IClickable {

	public GameController gameController;
	
	#region IClickable implementation

	public float Clicked ()
	{
		gameController.HealMercenary();	
		return 0.0f;
	}
	#endregion


}
