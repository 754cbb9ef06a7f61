/*
 * On click, advances tutorial page 7 to 8, plays the sound if one is assigned, then calls
 * AmmoWeapon on the weapon controller; returns 0.
 */
using UnityEngine;

public class WeaponAmmoButton : MonoBehaviour, IClickable
{
	public WeaponController weaponController;
	public AudioSource BuyAmmo;
	#region IClickable implementation
	public float Clicked ()
	{
		if(MenuController.IsTutorial && MenuController.TutorialPage == 7) 
		{
			MenuController.TutorialPage = 8;
		}
		if(BuyAmmo != null)
			BuyAmmo.Play();
		weaponController.AmmoWeapon();
		return 0;
	}
	#endregion
}
