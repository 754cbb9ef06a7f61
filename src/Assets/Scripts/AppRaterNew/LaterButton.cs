/*
 * Dismisses the rater popup when the player picks later. It hides the popup, reports no action to
 * the rater and clears the back action, then runs and clears the one-shot close callback.
 */
using UnityEngine;
using MIVEFEN.Rater.Standard;

public class LaterButton : MonoBehaviour, IClickable
{
    public PopupController popupController;
    public float Clicked()
    {
        PopupController.instance.AppRater.SetActive(false);
        StandartAppRaterNew.Instance.NoAction();
        Global.BackAction = null;
        if (StandartAppRaterNew.OnCloseApprater != null)
            StandartAppRaterNew.OnCloseApprater();
        StandartAppRaterNew.OnCloseApprater = null;
        return 0f;
    }
}
