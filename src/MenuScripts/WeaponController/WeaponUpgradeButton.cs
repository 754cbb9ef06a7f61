/*
 * On click, sets the tutorial page to 6 during the tutorial, then calls UpgradeWeapon on the
 * controller.
 */
using UnityEngine;

public class WeaponUpgradeButton : MonoBehaviour, IClickable
{
	public WeaponController weaponController;
	#region IClickable implementation
	public float Clicked ()
	{
		
			if(MenuController.IsTutorial)
			{
				MenuController.TutorialPage = 6;
			}
		weaponController.UpgradeWeapon();
		return 0;
	}
	#endregion
	
}
