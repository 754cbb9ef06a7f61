/*
 * Detail view for one gun. UpdateDesc fills in the sprite, name, description and column-9 value
 * from GunData. UpdateStars shows one background per available upgrade and one filled star per
 * bought level.
 */
using UnityEngine;

public class GunDesc : MonoBehaviour {

	public SpriteRenderer GunPlaceHolder;
	public TextMesh Name;
	public TextMesh Desc;
	public GameObject[] StarsBg;
	public GameObject[] Stars;
	public TextMesh CS;

	void Start () 
	{

	}

	void Update () {

	}

	public void UpdateDesc(int ID,Sprite sprite)
	{
		GunPlaceHolder.sprite = sprite;
		Name.text = GunData.GetGunName (ID);
		Desc.text = GunData.GetGunDesc (ID);
		UpdateStars (ID);
		CS.text = GunData.GetGunCS (ID).ToString ();

        
	}

	public void UpdateStars(int ID)
	{
		// Everything is hidden first so stars from a previously shown gun do not remain. Stars
		// needs at least as many entries as StarsBg.
		for (int i=0; i<StarsBg.Length; i++) {
			Stars[i].SetActive(false);
			StarsBg[i].SetActive(false);
		}

		for (int i=1; i<=GunData.GetGunUpgradeCount(ID);i++) {
			StarsBg[i-1].SetActive(true);
		}
		for (int i=0; i<GunData.GetGunUpgradeLv(ID);i++) {
			Stars[i].SetActive(true);
		}
	}
}
