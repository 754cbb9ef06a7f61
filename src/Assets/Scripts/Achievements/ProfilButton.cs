/*
 * Shows a badge on the profile button while any achievement reward is unclaimed. The flag is saved
 * in PlayerPrefs, and setting it invokes the static ShowNewIcoAction. Every enabled button
 * subscribes to that action, so all buttons update together.
 */
using UnityEngine;
using System;

public class ProfilButton : MonoBehaviour, IClickable {

    public MenuController menuController;
    public GameObject NewIco;

    public static bool ShowNewIco
    {
        get
        {
            return PlayerPrefs.GetInt("ProfilShowNewIco", 0) == 1;
        }
        set
        {
            if (value)
                PlayerPrefs.SetInt("ProfilShowNewIco", 1);
            else
                PlayerPrefs.SetInt("ProfilShowNewIco", 0);
            PlayerPrefs.Save();
            if (ShowNewIcoAction != null)
                ShowNewIcoAction();
        }
    }

    public static Action ShowNewIcoAction;

	// Use this for initialization
	void Start () {
        // The flag is recomputed at start; the setter saves it and notifies listeners.
        ShowNewIco = AchievementData.AnyAchievementToTake();
        if (NewIco != null)
            NewIco.SetActive(ShowNewIco);
	}

    public float Clicked()
    {
        NewIco.SetActive(ShowNewIco);
        menuController.ShowProfilPane();
        return 0f;
    }

    void OnEnable()
    {
        ShowNewIcoAction += ShowIconAction;
    }

    void OnDisable()
    {
        ShowNewIcoAction -= ShowIconAction;
    }

    private void ShowIconAction()
    {
        if (NewIco != null)
            NewIco.SetActive(ShowNewIco);
    }
	
}
