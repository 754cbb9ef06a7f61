/*
 * When clicked, opens the shop and slides this object to (0, -790, 0) over 0.6 s with cubic
 * ease-out, then returns 0.
 */
using UnityEngine;

public class ShopFirstPurchaseBonus : MonoBehaviour, IClickable {

	public ShopController shopController;

	public float Clicked()
	{
		shopController.Show();
		iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(0, -790 , 0), "time", 0.6f, "easetype", iTween.EaseType.easeOutCubic));
		return 0;
	}

}
