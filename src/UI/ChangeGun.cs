/*
 * Switches between the primary and secondary gun through guiController on click. Start hides the
 * button unless GunData reports both a primary and a secondary weapon above 0.
 */
using UnityEngine;

public class ChangeGun : MonoBehaviour, IClickable
{
	public GUIController guiController;
	
	void Start ()
    {
        if (GunData.GetPrimaryWeapon() > 0 && GunData.GetSecondaryWeapon() > 0)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}

    public float Clicked()
    {
        guiController.ChangeGun();
        return 0;
    }
}
