/*
 * Holds a shop row's sprites, amount labels and cost label, and forwards mouse down, drag and up
 * to its ShopItemController, passing its ID on release. While Clicker.touchLock is set, all three
 * events are ignored, so the list neither scrolls nor buys.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {

	public ShopItemController shopItemController;
	public int ID;
	public SpriteRenderer ShopItemPlaceHolderFirst;
	public SpriteRenderer ShopItemPlaceHolderSecond;
	public TextMesh ShopItemAmountFirst;
	public TextMesh ShopItemAmountSecond;
	public GameObject FirstGameObject;
	public GameObject SecondGameObject;
	public TextMesh Cost;
	private float time;
	public GameObject ColorBg;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Init()
	{

	}

	void OnMouseDown()
	{
		if(!Clicker.touchLock)
		{
			shopItemController.OnTouchDown1();
		}
	}
	
	void OnMouseDrag()
	{
		if(!Clicker.touchLock)
		{
			shopItemController.OnTouchDrag1();
		}
	}
	
	void OnMouseUp()
	{
		if(!Clicker.touchLock)
		{
			shopItemController.OnTouchUp1(ID);
		}
	}

	public void Buy()
	{

	}

}
