/*
 * Counts a bought revive in both the game controller's and Global's counters, then confirms the
 * revive with the game controller.
 */
using UnityEngine;

public class ReviveOk : MonoBehaviour, IClickable
{
    public GameController gameController;

    #region IClickable implementation

    public float Clicked()
    {
        GameController.RevivePurchased ++;
        Global.RevivePurchased++;

        gameController.ReviveOk();
        return 0.0f;
    }
    #endregion
}
