/*
 * Switches a three-tab panel between weapons, bombs and armors. Every switch first hides all six
 * book pages and puts every tab button in its dark state. It then shows the chosen pane's two
 * pages and swaps that tab's button to light, so exactly one pane and one highlighted tab are
 * visible. Start applies the value set in the inspector, and SwitchEnum applies later changes.
 */
using UnityEngine;

public class WeaponsController : MonoBehaviour
{
	public GameObject BookRGun;
	public GameObject BookLGun;
	public GameObject BookRBombs;
	public GameObject BookLBombs;
	public GameObject BookRArmor;
	public GameObject BookLArmor;
	public WeaponsPaneEnum PaneEnum;
	public GameObject WeaponsButtonDark;
	public GameObject WeaponsButtonLight;
	public GameObject BombsButtonDark;
	public GameObject BombsButtonLight;
	public GameObject ArmorsButtonDark;
	public GameObject ArmorsButtonLight;
	
	// Use this for initialization
	void Start ()
	{
		UpdateEnum();
	}
	
	private void UpdateEnum()
	{
		// The reset has to run before the switch, since each case only turns its own objects on.
		OffAll();
		switch(PaneEnum)
		{
			case WeaponsPaneEnum.Weapons:
				BookRGun.SetActive(true); 
				BookLGun.SetActive(true);
				WeaponsButtonDark.SetActive(false);
				WeaponsButtonLight.SetActive(true);
				break;
			case WeaponsPaneEnum.Bombs:
				BookRBombs.SetActive(true);
				BookLBombs.SetActive(true);
				BombsButtonDark.SetActive(false);
				BombsButtonLight.SetActive(true);
				break;
			case WeaponsPaneEnum.Armors:
			BookRArmor.SetActive(true);
				BookLArmor.SetActive(true);
				ArmorsButtonDark.SetActive(false);
				ArmorsButtonLight.SetActive(true);
				break;
		}
	}
	
	/// <summary>
	/// Stores the new pane so that a later refresh keeps it, then redraws.
	/// </summary>
	public void SwitchEnum(WeaponsPaneEnum paneenum)
	{
		PaneEnum = paneenum;
		UpdateEnum();
	}
	
	private void OffAll()
	{
		BookRGun.SetActive(false); 
		BookLGun.SetActive(false);
		BookRBombs.SetActive(false);
		BookLBombs.SetActive(false);
		BookRArmor.SetActive(false);
		BookLArmor.SetActive(false);
		
		WeaponsButtonDark.SetActive(true);
		WeaponsButtonLight.SetActive(false);
		BombsButtonDark.SetActive(true);
		BombsButtonLight.SetActive(false);
		ArmorsButtonDark.SetActive(true);
		ArmorsButtonLight.SetActive(false);
	}
	
}
