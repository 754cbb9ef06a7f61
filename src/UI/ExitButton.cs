/*
 * Forwards a click to the game controller's exit handling and returns 0.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour, IClickable
{
	public GameController gameController;
	
	#region IClickable implementation
	
	public float Clicked ()
	{
		gameController.ExitButton();
		return 0.0f;
	}
	
	#endregion
}
