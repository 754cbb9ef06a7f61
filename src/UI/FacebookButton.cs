/*
 * Fills in the Facebook post text from the game state and opens the share dialog. Clicked picks
 * the wording: with no game controller it uses a general invitation, otherwise a mission-finished
 * or boss-killed message with the headshot count. Post shows the dialog only if SharePopup allows
 * sharing, and a successful share runs SharePopup.OnShareComplete.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;


public class FacebookButton : MonoBehaviour, IClickable
{
	public GameController gameController;
	
	#region IClickable implementation

	public float Clicked()
    {
        // A null gameController marks a share made outside gameplay.
        if (gameController != null)
        {
            // Boss missions get a kill message; every other mode gets a mission-finished one.
            if (MissionData.GameModeToRun != GameModeEnum.KillBoss)
            {
                FacebookUnity.Name = "Oh Yeah! Mission " + MissionData.MissionToRun.ToString() + " Finished!";
                FacebookUnity.Description = "Zombies killed by Headshots: " + gameController.Headshots.ToString() + ". Try to beat me here! play.example/zombie";
                FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";

            }
            else
            {
                FacebookUnity.Name = "At last! Boss " + MissionData.MissionToRun.ToString() + " Killed!";
                FacebookUnity.Description = "Zombies killed by Headshots: " + gameController.Headshots.ToString() + ". Try to beat me here! play.example/zombie";
                FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
            }
        }
        else
        {
            FacebookUnity.Name = "Time for Relax!";
            FacebookUnity.Description = "I'm playing an awsome game full of World War II ZOMBIES. You can check it out here!  play.example/zombie";
            FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
        }
		
		Post();
		
		return 0.0f;
	}
	
	#endregion
	
	public void Post()
	{
		if (SharePopup.canShare) {
		    FacebookUnity.FromGame = true;
            var dict1 = new Dictionary<string, object>
            {
                {"contentURL", "https://share.example/games/zombie/"},
                {"title", FacebookUnity.Name },
                {"imageURL", "http://img.example/zombie.png"},
                {"caption", FacebookUnity.Caption},
                {"description", FacebookUnity.Description}
            };


            // Removing the handler before adding it keeps a single subscription however many times
            // Post runs.
            FacebookManager.shareDialogSucceededEvent -= ShareSucceeded;
            FacebookManager.shareDialogSucceededEvent += ShareSucceeded;


            Dictionary<string, object> p1 = new Dictionary<string, object>();
            p1.Add("platform", "fb");
            // Logs the button click, with platform fb, before the dialog opens.
            FacebookCombo.logEvent("social_button_clicked", p1);

		    FacebookCombo.showFacebookShareDialog(dict1);
        }
	}
	
#region Async Posting
	public void CompletionHandler (string msg, object obj)
	{
	}
#endregion

    /// <summary>
    /// Two overloads; the subscription binds whichever one matches the event's delegate type.
    /// Either one runs OnShareComplete only if a handler is attached.
    /// </summary>
    void ShareSucceeded(string msg)
    {
        if (SharePopup.OnShareComplete != null)
        {
            SharePopup.OnShareComplete();
        }
    }

    void ShareSucceeded(Dictionary<string, object> dis)
    {
        if (SharePopup.OnShareComplete != null)
        {
            SharePopup.OnShareComplete();
        }
    }

    void ShareFailed(P31Error error)
    {
    }

    /// <summary>
    /// The event is static, so without this removal it would keep calling a destroyed button.
    /// </summary>
    void OnDestroy()
    {
        FacebookManager.shareDialogSucceededEvent -= ShareSucceeded;
    }
}
