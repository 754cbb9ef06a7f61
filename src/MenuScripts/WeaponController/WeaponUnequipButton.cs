/*
 * On click, forwards to UnequipWeapon on the assigned weapon controller and returns 0.
 */
using UnityEngine;

public class WeaponUnequipButton : MonoBehaviour, IClickable
{
	public WeaponController weaponController;
	#region IClickable implementation
	public float Clicked ()
	{
		
		weaponController.UnequipWeapon();
		return 0;
	}
	#endregion
}
