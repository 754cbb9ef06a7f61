/*
 * Forwards a click to the game controller's intro or outro skip and returns 0.
 */
using UnityEngine;

public class SkipIntroButton : MonoBehaviour, IClickable
{
    public GameController gameController;

    #region IClickable implementation

	public float Clicked(){
        gameController.SkipIntroOutro();
        return 0.0f;
    }
    #endregion
}
