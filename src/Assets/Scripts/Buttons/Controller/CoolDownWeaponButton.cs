/*
 * Cool-down button: a click asks the weapon controller to cool the weapon, and UpdateCoolDown
 * makes the button pulse while the focused gun's overheat ratio is at least half. The pulse is a
 * loop of two scale tweens that start each other on completion.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class CoolDownWeaponButton : MonoBehaviour, IClickable
{
    public WeaponController weaponController;
    bool pulse;


    #region IClickable Members

    public float Clicked()
    {
        weaponController.CoolDownWeapon();
        return 0;
    }

    public void UpdateCoolDown()
    {
        // Example: GetGunOVERHEATED 30 over GetGunOVERHEAT 60 gives 0.5, which starts the pulse;
        // the 1f forces floating-point division.
        if (GunData.GetGunOVERHEATED(WeaponController.IDFocus) * 1f / GunData.GetGunOVERHEAT(WeaponController.IDFocus, 0) >= 0.5f)
            StartPulse();
        else
            StopPulse();
    }

    private void StartPulse()
    {
        pulse = true;
        PulseIn();
    }

    private void StopPulse()
    {
        // The running tweens still finish, ending at normal scale, and PulseIn then declines to
        // start another.
        pulse = false;
    }

    private void PulseIn()
    {
        if (pulse)
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "onupdatetarget", gameObject));
    }

    private void PulseOut()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseIn", "onupdatetarget", gameObject));
    }
    #endregion
}
