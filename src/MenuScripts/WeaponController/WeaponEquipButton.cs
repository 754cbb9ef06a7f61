/*
 * On click, sets the tutorial page to 9 while the tutorial runs, then calls EquipWeapon on the
 * controller.
 */
using UnityEngine;

public class WeaponEquipButton : MonoBehaviour, IClickable
{

	public WeaponController weaponController;
	#region IClickable implementation
	public float Clicked ()
	{
			if(MenuController.IsTutorial)
			{
				MenuController.TutorialPage = 9;
			}
		weaponController.EquipWeapon();
		return 0;
	}
	#endregion
	
}
