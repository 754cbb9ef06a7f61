/*
 * On click, clears the global back action and hides the rater. It calls LowAction, sets RateGame,
 * and shows a thanks popup whose close callback runs any pending OnCloseApprater handler.
 */
using UnityEngine;
using MIVEFEN.Rater.Standard;

public class AppRaterThanksButton : MonoBehaviour, IClickable
{
	public PopupController popupController;
    #region IClickable implementation

    public float Clicked()
    {
		Global.BackAction = null;
		PopupController.instance.ShowInfoPopup("Thanks for rate.",()=>
			{
				if (StandartAppRaterNew.OnCloseApprater != null)
					StandartAppRaterNew.OnCloseApprater();
				// Clearing the handler after invoking it makes it run at most once.
				StandartAppRaterNew.OnCloseApprater = null;
			});
		PopupController.instance.AppRater.SetActive(false);
		StandartAppRaterNew.Instance.LowAction();
		PopupController.instance.RateGame = true;
        return 0;
    }

    #endregion
}
