/*
 * On click, forwards to UnlockGoldWeapon on the assigned weapon controller and returns 0.
 */
using UnityEngine;

public class WeaponGoldUnlockButton : MonoBehaviour, IClickable
{
	public WeaponController weaponController;
	#region IClickable implementation
	public float Clicked ()
	{
		weaponController.UnlockGoldWeapon();
		return 0;
	}
	#endregion
	
}
