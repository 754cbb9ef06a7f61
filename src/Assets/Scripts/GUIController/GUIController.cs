/*
 * Drives the in-game HUD from the GameController. Each frame it rewrites the mission requirement
 * text for the current game mode. It also offers blood flash effects and button handlers that
 * forward reload, ammo purchase and gun switching to the controllers.
 */
using UnityEngine;

public class GUIController : MonoBehaviour 
{
    public GameController gamecontroller;
    public GameObject GameInterface, skull, time, OverHeatGo;
    public TextMesh Ammo,HP,Armor,GameRequirement, AmmoInfi;
    public GameObject InfiniAmmo;
    public GameObject HPBar, ArmorBar, BloodL, BloodR, Viewfinder, OverheatBar;

    public GameObject InGameShop;
    public ViewFinder viewFinder;
    public SpriteRenderer GunPlaceHolder;
    public GameObject PauseButton;
    public ReloadAnim reloadAnim;
    public AlertShow alertShow;
    public BuyAmmo BuyAmmoButton;

    public GameObject Bonus;
    public TextMesh BonusText;

    public GameObject SkipOverheat;

	void Update () 
	{
        UpdateRequirement();
	}


    /// <summary>
    /// The text is rebuilt every frame, so it follows the live counters. For example, 3 kills out
    /// of 10 shows "3/10", and 12.8 seconds left shows "12s" because the cast truncates. Modes not
    /// listed here leave the text untouched.
    /// </summary>
    void UpdateRequirement()
    {
        switch (MissionData.GameModeToRun)
        {
            case GameModeEnum.KillMode:
                {
                    GameRequirement.text = "" + gamecontroller.EnemyKilled + "/" + gamecontroller.EnemyToKill;
                }break;

            case GameModeEnum.SurviveMode:
                {
                    GameRequirement.text = "" + (int)gamecontroller.TimeToSurvive + "s";
                }break;

            case GameModeEnum.KillBoss:
                {
                    GameRequirement.text = ": BOSS";
                }break;
        }


    }

    void SetGunTexture()
    {

    }

    /// <summary>
    /// The overlay reaches full alpha in 0.2 s, and a fade-out is scheduled 0.3 s later, so it
    /// holds for about 0.1 s before fading back to 0 over another 0.2 s.
    /// </summary>
    public void BloodEffectL()
    {
        iTween.FadeTo(BloodL, iTween.Hash("alpha", 1f, "time", 0.2f));
        this.Invoke(BloodEffectLOut, 0.3f);
    }
    void BloodEffectLOut()
    {
        iTween.FadeTo(BloodL, iTween.Hash("alpha", 0f, "time", 0.2f));
    }
    public void BloodEffectR()
    {
        iTween.FadeTo(BloodR, iTween.Hash("alpha", 1f, "time", 0.2f));
        this.Invoke(BloodEffectROut, 0.3f);
    }
    void BloodEffectROut()
    {
        iTween.FadeTo(BloodR, iTween.Hash("alpha", 0f, "time", 0.2f));
    }

    public void Reload()
    {
        // A zero time scale is treated as paused, and the reload request is ignored while it
        // lasts.
        if (Time.timeScale != 0)
        {
            
            gamecontroller.Reload();
        }
    }

    public void BuyAmmo()
    {
        gamecontroller.BuyAmmo();
    }

    public void ChangeGun()
    {
        gamecontroller.playercontroller.GunSwipe();
    }
}
