/*
 * Drives the profile pane, which has a profile tab and an achievements tab. Show slides both book
 * halves into view, turns on the fade, refreshes the stats texts and level bar from Global, and
 * reapplies the current tab. Hide slides the halves out. Tab buttons call SwitchEnum, which stores
 * the tab and reruns EnumUpdate. While enabled, the pane listens to ProfilButton.ShowNewIcoAction
 * to mirror the new-item marker.
 */
using UnityEngine;

public class ProfilController : MonoBehaviour, IPane {

    public MenuController menuController;

    public GameObject LeftBook;
    public GameObject RightBook;

    public GameObject Profil;

    public GameObject Achievements;
    public GameObject ProfilIco;
    public GameObject AchievementsIco;

    public GameObject LvlBar;

    public TextMesh Lv;
    public TextMesh Exp;
    public TextMesh Missions;
    public TextMesh MissionsS;
    public TextMesh MissionsA;
    public TextMesh MissionsB;
    public TextMesh MissionsC;
    public TextMesh MissionsD;
    public TextMesh Kills;
    public TextMesh Headshots;
    public TextMesh CriticalHits;

    public GameObject Fade;

    public GameObject NewIco;

    public ProfilEnum profilEnum;

    public AudioSource ShowHideAudio;

    void Start ()
    {
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the static event from calling this
    /// pane while it is disabled.
    /// </summary>
    void OnEnable() {
        ProfilButton.ShowNewIcoAction += ShowNewIcoAction;
    }

    void OnDisable() {
        ProfilButton.ShowNewIcoAction -= ShowNewIcoAction;
    }

    private void ShowNewIcoAction() {
        NewIco.SetActive (ProfilButton.ShowNewIco);
    }

    public void SwitchEnum(ProfilEnum profilenum)
    {
        profilEnum = profilenum;
        EnumUpdate();
    }

    private void EnumUpdate()
    {
        // Resets the profile icon before the switch, so a profilEnum value matching neither case
        // leaves both panels hidden.
        iTween.ScaleTo(ProfilIco, iTween.Hash("scale", Vector3.one, "time", 1f));
        iTween.FadeTo(ProfilIco, iTween.Hash("alpha", 1f, "time", 0.5f));

        Profil.SetActive(false);
        Achievements.SetActive(false);

        // The chosen tab's icon grows to 1.25× at full alpha, and the other icon returns to 1× at
        // half alpha.
        switch (profilEnum) {
            case ProfilEnum.PROFIL:
                Profil.SetActive(true);
                iTween.ScaleTo(ProfilIco, iTween.Hash("scale", Vector3.one * 1.25f, "time", 1f));
                iTween.FadeTo(ProfilIco, iTween.Hash("alpha",1f, "time", 0.5f));
                iTween.ScaleTo(AchievementsIco, iTween.Hash("scale", Vector3.one, "time", 1f));
                iTween.FadeTo(AchievementsIco, iTween.Hash("alpha",0.5f, "time", 0.5f));
                break;
            case ProfilEnum.ACHIEVEMENTS:
                Achievements.SetActive(true);
                iTween.ScaleTo(ProfilIco, iTween.Hash("scale", Vector3.one, "time", 1f));
                iTween.FadeTo(ProfilIco, iTween.Hash("alpha", 0.5f, "time", 0.5f));
                iTween.ScaleTo(AchievementsIco, iTween.Hash("scale", Vector3.one * 1.25f, "time", 1f));
                iTween.FadeTo(AchievementsIco, iTween.Hash("alpha",1f, "time", 0.5f));
                break;
        }
    }

    private void UpdateStats()
    {
        Lv.text = "Lv. " + Global.Lvl;
        // Shows progress within the current level as current/needed. For example, with
        // ExpForNextLv 100, ExpToLvlUp 250 and Exp 180, the current value is 100 − 70 = 30, which
        // gives "30/100".
        Exp.text = (Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp)) + "/" + Global.ExpForNextLv();
        if (Global.Lvl == 1) {
            // At level 1, raw Exp is the progress value. The bar's x scale is the fraction, and
            // its x position runs from -63 at 0 to 71 at 1.
            LvlBar.transform.localPosition = new Vector3(-63 + Global.Exp * 1f/Global.ExpForNextLv() * 134, 6, -1);
            LvlBar.transform.localScale = new Vector3(Global.Exp * 1f/Global.ExpForNextLv(), 1, 1);
        }
        else
        {
            // With the same example numbers, the fraction 0.3 gives scale 0.3 and x = -63 + 0.3 ×
            // 134 = -22.8.
            LvlBar.transform.localPosition = new Vector3(-63 + (Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp)) * 1f/Global.ExpForNextLv() * 134, 6, -1);
            LvlBar.transform.localScale = new Vector3((Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp)) * 1f/Global.ExpForNextLv(), 1, 1);
        }
        Missions.text = Global.MissionDone.ToString();
        MissionsS.text = Global.MissionSDone.ToString();
        MissionsA.text = Global.MissionADone.ToString();
        MissionsB.text = Global.MissionBDone.ToString();
        MissionsC.text = Global.MissionCDone.ToString();
        MissionsD.text = Global.MissionDDone.ToString();
        Kills.text = Global.ZombieKilledTotal.ToString();
        Headshots.text = Global.Headshots.ToString();
        CriticalHits.text = Global.CriticalHits.ToString();
    }

    public float Show()
    {
        ShowHideAudio.Play();
        // UIFloatingElement adjusts each target for its screen side. Both moves take 1 s, and the
        // method returns 0 straight away.
        iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-280, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(0, 0, 0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));

        Fade.SetActive(true);
        UpdateStats();

        EnumUpdate();
        NewIco.SetActive(ProfilButton.ShowNewIco);
        return 0;
    }

    public float Hide()
    {
        ShowHideAudio.Play();
        // Moves both halves to off-screen targets at -550 and 800.
        iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-550, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(800, 0, 0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));

        Fade.SetActive(false);
        return 0;
    }
}
