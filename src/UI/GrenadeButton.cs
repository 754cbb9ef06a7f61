/*
 * Throws a grenade from the HUD and keeps its count and icon up to date. Clicked1 does the work:
 * it enforces a cooldown kept by Update, advances the tutorial, and throws when grenades remain,
 * otherwise opening the purchase window and pausing. Start subscribes to completed purchases to
 * refresh the count and starts a half-second icon pulse that grows the icon only while the count
 * is zero.
 */
using UnityEngine;

public class GrenadeButton : MonoBehaviour, IClickable
{
    #region Public Variables

    public GameController gameController;
    public AudioSource[] CharacterSounds;
    public AudioSource Audio;
    public TextMesh Amount;
    public GameObject GranadeIco;
    public BuyItemHUDController buyItemHUDController;
    public GameObject GrenadePlaceHolder;
    public GameObject GrenadeFXPrefab;
    #endregion

    #region Private Variables

    /// <summary>
    /// Cooldown in scaled seconds. Update counts it down and a throw sets it to 1, so it does not
    /// run down while the game is paused.
    /// </summary>
    private float time;
    /// <summary>
    /// Makes the tutorial step below fire only once per button.
    /// </summary>
    private bool sensitivetut = false;

    #endregion

    #region Functions

    #region Start Function

    void Start()
    {
        Unibiller.onPurchaseComplete += UpdateGrenade;
        PulseIn();

        Amount.text = "x" + Global.Grenade;
    }

    #region UpdateGrenade

    public void UpdateGrenade(PurchasableItem item)
    {
        if (Amount != null)
        {
            Amount.text = "x" + Global.Grenade;
        }
    }

    #endregion Update Grenade

    #endregion Start Function

    void Update()
    {
        time -= Time.deltaTime;
    }

    void NextTutorialPage()
    {
        MenuController.TutorialPage = 19;
        Time.timeScale = 0;
    }

    public float Clicked1()
    {
        // Needs the cooldown spent and the wave manager active.
        if ((time < 0) && (gameController.wavemanager.gameObject.activeSelf))
        {
            // In the tutorial, time resumes and 1.5 s later NextTutorialPage moves to page 19 and
            // pauses again. Because timeScale is set to 1 first, the timeScale check below passes
            // even if the game was paused.
            if (MenuController.IsTutorial == true && DistributedPrefs.GetInt("GrenadeHint") == 1)
            {
                Time.timeScale = 1;
                if (!sensitivetut)
                {
                    sensitivetut = true;
                    Invoke("NextTutorialPage", 1.5f);
                }
            }
            if (DistributedPrefs.GetInt("GrenadeHint") != 0 && Time.timeScale > 0)
            {
                if (Global.Grenade > 0)
                {
                    // Starts the one-second cooldown.
                    time = 1;
                    gameController.hintsController.GrenadeHintHide();
                    gameController.playercontroller.Grenade();
                    Audio.Play();
                    PlayCharacterSound();
                    Instantiate(GrenadeFXPrefab, GrenadePlaceHolder.transform.position, GrenadePlaceHolder.transform.rotation);
                    // Read after the throw, so it shows the count the player controller left.
                    Amount.text = "x" + Global.Grenade;
                    PulseIn();
                }
                else
                {
                    // Outside the tutorial, an empty stock opens the purchase window with fresh
                    // counts and pauses the game.
                    if (!MenuController.IsTutorial)
                    {
                        buyItemHUDController.gameObject.SetActive(true);
                        buyItemHUDController.UpdateAmount();
                        Time.timeScale = 0;
                    }
                }

            }
        }
        
        return 0;
    }

    public float Clicked()
    {
        return 0;
    }

    #region Others
    #region Update GrenadeAmount

    public void UpdateGrenadeAmount()
    {
        Amount.text = "x" + Global.Grenade;
    }

    #endregion Update GrenadeAmount

    #region Pulse

    public void PulseIn()
    {
        if (Global.Grenade == 0)
        {
            iTween.ScaleTo(GranadeIco, iTween.Hash("scale", Vector3.one * 1.3f, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "PulseOut", "onupdatetarget", gameObject));
        }
        // The Invoke keeps the half-second cycle running even when no growth tween starts, so the
        // icon resumes pulsing as soon as the count reaches zero.
        Invoke("PulseOut", 0.5f);
    }

    public void PulseOut()
    {
        iTween.ScaleTo(GranadeIco, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "PulseIn", "onupdatetarget", gameObject));
        Invoke("PulseIn", 0.5f);
    }

    #endregion Pulse

    #region PlayCharacterSound

    public void PlayCharacterSound()
    {
        if (CharacterSounds != null && CharacterSounds.Length > 0)
        {
            // Range with int bounds excludes the upper bound, so three sounds give index 0, 1 or
            // 2.
            var index = UnityEngine.Random.Range(0, CharacterSounds.Length);

            CharacterSounds[index].Play();

        }
    }

    #endregion PlayCharacterSound

    #endregion Others

    #endregion Functions
}
