/*
 * Shares a fixed promotional post. It stores the name, caption and description in FacebookUnity,
 * marks FromGame false, logs a custom event and opens the Facebook share dialog through Prime31's
 * FacebookCombo.
 */
using UnityEngine;

using System.Collections.Generic;
using Prime31;

public class PostFacebookButton : MonoBehaviour, IClickable
{
    public float Clicked()
    {
		
        
        FacebookUnity.Name="Time for Relax!";
        FacebookUnity.Description = "I'm playing an awsome game full of World War II ZOMBIES. You can check it out here!";
        FacebookUnity.Caption="Zombie Call (Zensazo Entertainment)";
        // If the app is later started with RunFromFaceBook set, QuickLoader then opens the menu
        // instead of the Fake summary scene.
        FacebookUnity.FromGame=false;
		
        var options = new Dictionary<string, object>() 
		       {
            {"link","http://bit.ly/1w89DO0"}, 
            {"name", FacebookUnity.Name},
            {"picture","http://bit.ly/12MLdOb"}, 
            {"caption", FacebookUnity.Caption },
            {"description", FacebookUnity.Description }
				};
		
        // Explicitly send a custom log event.
        var parameters = new Dictionary<string, object>();
        parameters.Add("platform", "fb"); //Where the social wave was happened (sharing)
        FacebookCombo.logEvent("social_button_clicked", parameters);

	    FacebookCombo.showFacebookShareDialog(options);
		

        return 0f;
    }
}
