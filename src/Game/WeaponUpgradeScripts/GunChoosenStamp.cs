/*
 * Grid cell for one gun in the selection list. Init dims the sprite to half alpha and shows the
 * lock icon unless GunData reports the gun as bought. A click forwards GunNum to GunSelect only
 * when the gun is unlocked.
 */
using UnityEngine;

public class GunChoosenStamp : MonoBehaviour ,IClickable{

	public GunSelect gunselect;
	public int GunNum;
	public TextMesh GunName;
	public SpriteRenderer GunTexture;
	public GameObject LockIco;
	public GameObject UnlockIco;
	/// <summary>
	/// Stays locked until Init runs, so clicks before then are ignored.
	/// </summary>
	public bool Lock=true;


	void Start () 
	{
	}
	
	public void Init()
	{

	if (GunData.GunIsBought (GunNum)) {
			Lock = false; 
				} else {
			Lock = true;
				}
		if (Lock) {
			GunTexture.renderer.material.SetColor("_Color",new Color(1,1,1,0.5f));
			LockIco.SetActive(true);
			UnlockIco.SetActive(false);
		} else 
				{
			GunTexture.renderer.material.SetColor("_Color",new Color(1,1,1,1));
			LockIco.SetActive(false);
			UnlockIco.SetActive(true);
				}
	}

	public float Clicked()
	{
		if (!Lock) {
			gunselect.GunChoosen (GunNum);		
				}
		return 0f;
	}
}
