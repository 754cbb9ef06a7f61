/*
 * Buys ammo for the active gun and flags the buy button when ammo runs low. Update compares the
 * active gun's AmmoTotal with its CS: it shows the button and starts a scale pulse when ammo falls
 * below, and hides the button once it no longer does. The pulse flag keeps this from restarting
 * every frame. BuyAmmoAction makes the purchase, while Clicked does nothing.
 */
using UnityEngine;

public class BuyAmmo : MonoBehaviour, IClickable
{
    public GUIController guiController;
    public GameObject PrefabAmmoCost;
    public GameObject ButtonBuyAmmo;
    public AudioSource BuyAmmoAudio;
    /// <summary>
    /// True while the button is shown and pulsing; PulseIn checks it, so StopPulse ends the loop.
    /// </summary>
    private bool pulse;

    public float Clicked()
    {
        return 0;
    }

    public void BuyAmmoAction()
    {
        // A purchase runs only while time runs, the game is not paused and bullets are not
        // infinite.
        if (Time.timeScale > 0 && !GameController.isPause)
        {
            if (guiController.gamecontroller.playercontroller.INFINITE_BULLETS == false)
            {
                if (guiController.gamecontroller.playercontroller.weaponenum == WeaponEnum.Primary)
                {
                    // Compares the coin balance with the active gun's CsCost. The popup text shows
                    // GunData's ammo cost for that gun, and guiController.BuyAmmo carries out the
                    // purchase.
                    if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= guiController.gamecontroller.playercontroller.PrimaryGun.CsCost)
                    {
                        BuyAmmoAudio.Play();

                        GameObject cost = (GameObject)Instantiate(PrefabAmmoCost);
                        cost.GetComponent<TextMesh>().text = "-" + GunData.GetGunAmmoCost(guiController.gamecontroller.playercontroller.PrimaryGun.ID);

                        guiController.BuyAmmo();
                        GameController.AmmoPacksBought++;
                    }
                    else
                    {
                        // With too few coins, the silver purchase window opens instead.
                        GameController.instance.buySilverHUDController.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= guiController.gamecontroller.playercontroller.SecondaryGun.CsCost)
                    {
                        BuyAmmoAudio.Play();

                        GameObject cost = (GameObject)Instantiate(PrefabAmmoCost);
                        cost.GetComponent<TextMesh>().text = "-" + GunData.GetGunAmmoCost(guiController.gamecontroller.playercontroller.SecondaryGun.ID);

                        guiController.BuyAmmo();
                        GameController.AmmoPacksBought++;
                    }
                    else
                    {
                        GameController.instance.buySilverHUDController.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    void Update()
    {
        if (guiController.gamecontroller.playercontroller.weaponenum == WeaponEnum.Primary)
        {
            // For example, AmmoTotal 4 with CS 10 shows the button; once AmmoTotal is back to 10
            // or more, the button hides.
            if (guiController.gamecontroller.playercontroller.PrimaryGun.AmmoTotal < guiController.gamecontroller.playercontroller.PrimaryGun.CS && GameController.instance.playercontroller.INFINITE_BULLETS == false)
            {
                if (pulse == false)
                {
                    pulse = true;
                    ButtonBuyAmmo.SetActive(true);
                    StartPulse();
                }
            }
            else if (pulse == true)
            {
                ButtonBuyAmmo.SetActive(false);
                pulse = false;
                StopPulse();
            }
        }
        else
        {
            if (guiController.gamecontroller.playercontroller.SecondaryGun.AmmoTotal < guiController.gamecontroller.playercontroller.SecondaryGun.CS && GameController.instance.playercontroller.INFINITE_BULLETS == false)
            {
                if (pulse == false)
                {
                    ButtonBuyAmmo.SetActive(true);
                    pulse = true;
                    StartPulse();
                }
            }
            else if (pulse == true)
            {
                ButtonBuyAmmo.SetActive(false);
                pulse = false;
                StopPulse();
            }
        }

    }

    public void StartPulse()
    {
        pulse = true;
        PulseIn();
    }

    /// <summary>
    /// Scales to 1.05 over 0.4 s, then PulseOut returns the scale to 1 and calls back here. After
    /// StopPulse, the running tween still finishes and the scale ends at 1.
    /// </summary>
    private void PulseIn()
    {
        if (pulse)
            iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.05f, "time", 0.4f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "PulseOut", "onupdatetarget", gameObject));
    }

    private void PulseOut()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.4f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "PulseIn", "onupdatetarget", gameObject));
    }

    public void StopPulse()
    {
        pulse = false;
    }
}
