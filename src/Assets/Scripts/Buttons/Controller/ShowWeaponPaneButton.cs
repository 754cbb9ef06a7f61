/*
 * Weapon menu button with a persisted new-content icon: Start shows the icon from a PlayerPrefs
 * flag, and a click clears the flag, hides the icon, opens the weapon pane and returns 1.
 */
using UnityEngine;

public class ShowWeaponPaneButton : MonoBehaviour, IClickable
{
    public MenuController menuController;
    public GameObject NewIco;

    /// <summary>
    /// Stored as 1 or 0 under WeaponShowNewIco, saved on each set, false when absent.
    /// </summary>
    public static bool ShowNewIco
    {
        get
        {
            return PlayerPrefs.GetInt("WeaponShowNewIco", 0) == 1;
        }
        set
        {
            if (value == true)
                PlayerPrefs.SetInt("WeaponShowNewIco", 1);
            else
                PlayerPrefs.SetInt("WeaponShowNewIco", 0);
            PlayerPrefs.Save();
        }
    }

    void Start()
    {
        NewIco.SetActive(ShowNewIco);
    }

    #region IClickable implementation

    public float Clicked()
    {
        ShowNewIco = false;
        NewIco.SetActive(ShowNewIco);
        menuController.ShowWeaponPane();
        return 1;
    }

    #endregion
}
