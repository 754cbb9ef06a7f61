/*
 * Weapon is a serializable stat record for the inspector. Its private load, save and add-ammo
 * helpers persist stats in PlayerPrefs under keys of the form "Gun" + Name + stat name.
 * GunsMenuController pages through the weapons array two at a time. It shows each pair's textures
 * and names, and shows the chosen weapon in both two-gun slots. The choice is read from and saved
 * to PlayerPrefs under "ChoosenWeapon".
 */
using System;
using UnityEngine;

[Serializable]
public class Weapon
{
	public String Name;
	public String Description;
	
	
	public int Damage;
	public int ACC;
	public int CS;
	public int FireRate;
	public int Reload;
	public int Fatal;
	public int Overheat;
	public int Ammo;
	
	public Texture OneGunTexture;
	
	public int MinLV;
	public int LevelUpgrade;

	public Weapon()
	{
	
	}
	
	public Texture GetGunTexture()
	{
		return OneGunTexture;
	}
	
	public string GetGunName()
	{
		return Name;
	}
	
	private void SaveStats()
	{
		PlayerPrefs.SetInt("Gun"+Name+"Damage",Damage);
		PlayerPrefs.SetInt("Gun"+Name+"ACC",ACC);
		PlayerPrefs.SetInt("Gun"+Name+"FireRate",FireRate);
		PlayerPrefs.SetInt("Gun"+Name+"Reload",Reload);
		PlayerPrefs.SetInt("Gun"+Name+"Fatal",Fatal);
		PlayerPrefs.SetInt("Gun"+Name+"Overheat",Overheat);
		PlayerPrefs.SetInt("Gun"+Name+"CS",CS);
		PlayerPrefs.SetInt("Gun"+Name+"Ammo",Ammo);
	}
	
	/// <summary>
	/// Missing keys fall back to 5 for each rated stat, 30 for CS and 300 for Ammo.
	/// </summary>
	private void LoadStats()
	{
		Damage = PlayerPrefs.GetInt ("Gun" + Name + "Damage", 5);
		ACC = PlayerPrefs.GetInt ("Gun" + Name + "ACC", 5);
		FireRate = PlayerPrefs.GetInt ("Gun" + Name + "FireRate", 5);
		Reload = PlayerPrefs.GetInt ("Gun" + Name + "Reload", 5);
		Fatal = PlayerPrefs.GetInt ("Gun" + Name + "Fatal", 5);
		Overheat = PlayerPrefs.GetInt ("Gun" + Name + "Overheat", 5);
		CS = PlayerPrefs.GetInt ("Gun" + Name + "CS", 30);
		Ammo = PlayerPrefs.GetInt ("Gun" + Name + "Ammo", 300);
	}
	
	private void AddAmmo()
	{
		// Adds one CS worth of ammo and saves at once; for example, 300 + 30 = 330.
		Ammo = Ammo + CS;
		SaveStats();
	}
	
}


public class GunsMenuController : MonoBehaviour
{
	public GameObject PlaceHolder1;
	public GameObject PlaceHolder2;
	
	public GameObject TwoGunsPlaceHolder1;
	public GameObject TwoGunsPlaceHolder2;
	
	public Weapon[] weapons;
	
	public TextMesh Page;
	public TextMesh PlaceHolderName1;
	public TextMesh PlaceHolderName2;
	
	/// <summary>
	/// Zero-based page number; page p shows weapons 2p and 2p+1.
	/// </summary>
	public int Index = 0;
	private int ChoosenWeapon;
	// Use this for initialization
	void Start ()
	{
		// With no saved choice, GetInt returns 0, the first weapon.
		ChoosenWeapon = PlayerPrefs.GetInt("ChoosenWeapon");
		UpdateGuns();
	}
	
	
	public void NextPage()
	{
		// There are Length/2 pages, rounded down, so with 7 weapons the pages are 0..2 and the
		// weapon at index 6 is never shown.
		if(Index < weapons.Length/2 - 1)
		{
			Index = Index + 1;
			UpdateGuns();
		}
	}
	public void BackPage()
	{
		if(Index > 0)
		{
			Index = Index - 1;
			UpdateGuns();
		}
	}
	
	private void UpdateGuns()
	{
		// Shows a one-based label, for example "2/3" when Index is 1 with six weapons.
		Page.text = (Index+1).ToString()+"/"+(weapons.Length/2).ToString();
		PlaceHolder1.renderer.material.mainTexture = weapons[Index*2].GetGunTexture();
		PlaceHolder2.renderer.material.mainTexture = weapons[Index*2+1].GetGunTexture();
		
		PlaceHolderName1.text = weapons[Index*2].GetGunName();
		PlaceHolderName2.text = weapons[Index*2+1].GetGunName();
		TwoGunsPlaceHolder1.renderer.material.mainTexture =	weapons[ChoosenWeapon].GetGunTexture();
		TwoGunsPlaceHolder2.renderer.material.mainTexture =	weapons[ChoosenWeapon].GetGunTexture();
	}
	public void SwitchWeapon(int i)
	{
		// i is the slot on the current page, 0 or 1. Example: Index 1 and i = 1 chooses weapon 3.
		// Save writes the choice out immediately.
		int chosen = Index*2+i;
		PlayerPrefs.SetInt("ChoosenWeapon",chosen);
		PlayerPrefs.Save();
		ChoosenWeapon = chosen;
		UpdateGuns();
	}
}
