/*
 * Forwards a click to the game controller's resume handling and returns 0.
 */
using UnityEngine;

public class ResumeButton : MonoBehaviour, IClickable
{
	public GameController gameController;
	

    #region IClickable implementation

	public float Clicked(){
		gameController.ResumeButton();
		return 0.0f;
	}
    #endregion
}
