/*
 * Mercenary menu button with a persisted new-content icon: Start shows the icon according to a
 * PlayerPrefs flag, and a click clears the flag, hides the icon and opens the mercenary pane.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MercenaryButton : MonoBehaviour, IClickable
{
    public MenuController menuController;

    public GameObject NewIco;

    /// <summary>
    /// Stored as 1 or 0 under MercenaryShowNewIco and saved on every set; a missing key reads as
    /// false.
    /// </summary>
    public static bool ShowNewIco
    {
        get
        {
            return PlayerPrefs.GetInt("MercenaryShowNewIco", 0) == 1;
        }
        set
        {
            if (value == true)
                PlayerPrefs.SetInt("MercenaryShowNewIco", 1);
            else
                PlayerPrefs.SetInt("MercenaryShowNewIco", 0);
            PlayerPrefs.Save();
        }
    }

    void Start()
    {
        if (NewIco != null)
        {
            NewIco.SetActive(ShowNewIco);
        }
    }
    #region IClickable implementation



    public float Clicked()
    {
        ShowNewIco = false;
        if (NewIco != null)
	        NewIco.SetActive(ShowNewIco);
        menuController.ShowMercenaryPane();
        return 0;
    }

    #endregion
}
