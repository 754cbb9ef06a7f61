/*
 * Forwards a click to the game controller's pause handling and returns 0.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour, IClickable
{
	public GameController gameController;
	
	#region IClickable implementation
	public float Clicked()
	{
		gameController.PauseButton();
		return 0;
	}
	#endregion
}
