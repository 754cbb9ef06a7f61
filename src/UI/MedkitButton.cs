/*
 * Uses a medkit on the player or on the hired mercenary and keeps the count text current. Clicked1
 * heals the player and HealMerc heals the mercenary. Outside the tutorial, both open the purchase
 * window and pause when no medkit is left, as does Clicked1 when locked. Start subscribes to
 * completed purchases to refresh the count and starts a half-second icon pulse.
 */
using UnityEngine;

public class MedkitButton : MonoBehaviour, IClickable
{
    public GameController gameController;
    public AudioSource[] CharacterSounds;
    public AudioSource Auido;
    public TextMesh Amount;
    public GameObject MedkitIco;
    public BuyItemHUDController buyItemHUDController;
    /// <summary>
    /// Static, so it is shared by every medkit button. Start sets it from the tutorial flag, which
    /// blocks player heals during the tutorial.
    /// </summary>
    public static bool locked = false;

    void Start()
    {
        Unibiller.onPurchaseComplete += UpdateMedkit;
        locked = MenuController.IsTutorial;

        Amount.text = "x" + Global.Medkit.ToString();
        PulseIn();
    }

    public void UpdateMedkit(PurchasableItem item)
    {
        if (Amount != null)
        {
            Amount.text = "x" + Global.Medkit.ToString();
        }
    }

    public float Clicked()
    {
        return 0;
    }

    public float Clicked1()
    {
        // Acts only during an active wave and while time runs.
        if (gameController.wavemanager.gameObject.activeSelf && Time.timeScale > 0)
        {
            if (Global.Medkit > 0 && locked==false)
            {
                // At full HP the medkit is kept and nothing happens.
                if (gameController.playercontroller.HP != gameController.playercontroller.HPMAX)
                {
                    gameController.playercontroller.MedKit();
                    Auido.Play();
                    gameController.hintsController.MedkitHintHide();
                    PlayCharacterSound();
                    Amount.text = "x" + Global.Medkit.ToString();

                    PulseIn();
                }
            }
            else
            {
                // Reached when out of medkits or when locked.
                if (!MenuController.IsTutorial)
                {
                    buyItemHUDController.gameObject.SetActive(true);
                    buyItemHUDController.UpdateAmount();
                    Time.timeScale = 0;
                }

            }
        }
        return 0;
    }

    /// <summary>
    /// Unlike Clicked1, this has no wave, pause, lock or HP check, and it hides the mercenary heal
    /// button after healing.
    /// </summary>
    public float HealMerc()
    {
        if (Global.Medkit > 0)
        {

            Auido.Play();
            gameController.MercenaryHired.Heal();
            gameController.HealMercenaryButton.SetActive(false);

            Amount.text = "x" + Global.Medkit.ToString();
            PulseIn();
        }
        else
        {
            if (!MenuController.IsTutorial)
            {
                buyItemHUDController.gameObject.SetActive(true);
                buyItemHUDController.UpdateAmount();
                Time.timeScale = 0;
            }
        }
        return 0;
    }
    #region Update Medkit

    public void MedkitUpdateAmount()
    {
        Amount.text = "x" + Global.Medkit.ToString();
    }

    #endregion Update Medkit

    #region Pulse

    public void PulseIn()
    {
        if (Global.Medkit == 0)
        {
            iTween.ScaleTo(MedkitIco, iTween.Hash("scale", Vector3.one * 1.3f, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "PulseOut", "onupdatetarget", gameObject));
        }
        // The icon grows only while the count is zero, while the Invoke keeps the cycle going
        // every half second.
        Invoke("PulseOut", 0.5f);
    }

    public void PulseOut()
    {
        iTween.ScaleTo(MedkitIco, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "PulseIn", "onupdatetarget", gameObject));
        Invoke("PulseIn", 0.5f);
    }

    #endregion Pulse

    #region PlayCharacterSound

    /// <summary>
    /// Picks one of the character sounds at random, with index 0 to Length minus 1.
    /// </summary>
    public void PlayCharacterSound()
    {
        if (CharacterSounds != null && CharacterSounds.Length > 0)
        {
            var index = UnityEngine.Random.Range(0, CharacterSounds.Length);

            CharacterSounds[index].Play();

        }
    }

    #endregion PlayCharacterSound
}
