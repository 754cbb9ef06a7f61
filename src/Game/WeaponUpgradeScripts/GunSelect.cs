/*
 * Builds a grid of gun stamps, one per gun, and dims the stamp of the gun equipped in the slot
 * MissionArmory is focused on. Choosing a different gun sends its ID to MissionArmory.SetGun.
 * Close hides the grid and clears the global back action.
 */
using UnityEngine;
/// <summary>
/// Inspector entry pairing an ID with a sprite. Init reads gunsInfo by position, not by this ID.
/// </summary>
[System.Serializable]
public class Gun
{
	public int ID;

	public Sprite GunTexture;



}

public class GunSelect : MonoBehaviour {

	public MissionArmory missionArmory;

	public GameObject GunPrefab;

	public GunChoosenStamp[] Guns;
	public Gun[] gunsInfo;

	private int equippedGun;
	void Start () 
	{
		Init ();
	}
	
	void Update () 
	{	
		
	}

	public void UpdateGunSelect()
	{
		// The equipped stamp fades to 0.3 alpha over 0.2 seconds, and every other stamp returns to
		// full alpha.
		if (missionArmory.weaponFocus == WeaponEnum.Secondary)
		{
			 equippedGun = GunData.GetSecondaryWeapon();
			for(int i=0;i<this.Guns.Length;i++)
			{
				if(Guns[i].GunNum == equippedGun)
				{
					iTween.FadeTo(Guns[i].gameObject,iTween.Hash("alpha",0.3f,"time",0.2f));
				}
				else
				{
					iTween.FadeTo(Guns[i].gameObject,iTween.Hash("alpha",1f,"time",0.2f));
				}
			}
		}
		else
		{
			 equippedGun = GunData.GetPrimaryWeapon();
			for(int i=0;i<this.Guns.Length;i++)
			{
				if(Guns[i].GunNum == equippedGun)
				{
					iTween.FadeTo(Guns[i].gameObject,iTween.Hash("alpha",0.3f,"time",0.2f));
				}
				else
				{
					iTween.FadeTo(Guns[i].gameObject,iTween.Hash("alpha",1f,"time",0.2f));
				}
			}

			}
	}

	private void Init()
	{
		Guns = new GunChoosenStamp[GunData.GetGunCount()];
		for (int i =0 ; i < GunData.GetGunCount () ; i++) 
		{
			// Three columns 300 apart and rows 150 apart, starting at (-300, 300), one unit in
			// front of this object. Gun index 4 lands at i%3 = 1 and i/3 = 1, giving (0, 150).
			GameObject tmp = (GameObject)Instantiate(GunPrefab,new Vector3((-300+(i%3)*300),300-((i/3)*150),gameObject.transform.position.z-1),gameObject.transform.rotation);
			tmp.transform.parent = gameObject.transform;
			GunChoosenStamp tmpStamp;
			tmpStamp = tmp.GetComponent<GunChoosenStamp>();
			Guns[i] = tmpStamp;
			tmpStamp.gunselect = this;
			// Stamps carry 1-based gun numbers, matching GunData and the equipped IDs.
			tmpStamp.GunNum = i+1;
			tmpStamp.GunName.text = GunData.GetGunName(i+1);

			// gunsInfo needs at least GetGunCount entries, in gun order.
			tmpStamp.GunTexture.sprite = gunsInfo[i].GunTexture;
			tmpStamp.Init();

		}
	
	}

	public void GunChoosen(int ID)
	{
		// equippedGun is only set in UpdateGunSelect, so this compares against the slot as of the
		// last refresh.
		if (ID != equippedGun) {
						missionArmory.SetGun (ID);
				} 
	}

	public void Close()
	{
		Clicker.lockTime = 0.5f;
		this.gameObject.SetActive (false);
		Global.BackAction = null;
	}
}
