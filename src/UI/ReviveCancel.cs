/*
 * Forwards a click to the game controller's revive cancel and returns 0.
 */
using UnityEngine;

public class ReviveCancel : MonoBehaviour, IClickable
{
    public GameController gameController;

    #region IClickable implementation

    public float Clicked()
    {
        gameController.ReviveCancel();
        return 0.0f;
    }
    #endregion
}
