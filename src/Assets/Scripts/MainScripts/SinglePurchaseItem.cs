/*
 * Shop entry for one in-app purchase. It shows the gold and silver its ID grants, keeps the price
 * label matched to the store's localized price, and starts a Unibill purchase when clicked. The
 * purchase callbacks are subscribed on each click and removed on the first completion or failure,
 * or when the entry is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class SinglePurchaseItem : MonoBehaviour, IClickable {
	
	public string ID;
	public string IAPKey;
	public string IAPValue;

	public TextMesh Price;
	public TextMesh Gold;
	public TextMesh Silver;

	private PurchasableItem item;

	private static Dictionary<string, int> kv;

	// Use this for initialization
	void Start () {
		if(ShopController.BackupShop){
			// In the backup shop, the entry's ID is taken from IAPValue instead.
			ID = IAPValue;
		}

		if(Gold != null){
			Gold.text = PurchaseData.GetRealGold(ID).ToString();
		}

		if(Silver != null){
			Silver.text = PurchaseData.GetRealSilver(ID).ToString();
		}

		if(ID != string.Empty){
			for(int i = 0; i < Unibiller.AllPurchasableItems.Length; i++){
				if(Unibiller.AllPurchasableItems[i].Id == PurchaseData.GetIAPID(ID)){
					item = Unibiller.AllPurchasableItems[i];
				}
			}
		}

		if(ID != string.Empty){
			// Whatever the loop above found, this lookup by the same IAP id sets the final item.
			item = Unibiller.GetPurchasableItemById(PurchaseData.GetIAPID(ID));
		}
	}

	void Update () {
		// The label is rewritten only when a localized price exists and differs, so it keeps its
		// default text until the store supplies a price.
		if(item != null && item.localizedPriceString != null && Price.text != item.localizedPriceString){
			Price.text = item.localizedPriceString;
		}
	}

	public float Clicked(){
		if(ID != string.Empty){
			for(int i = 0; i < Unibiller.AllPurchasableItems.Length; i++){
				if(Unibiller.AllPurchasableItems[i].Id == PurchaseData.GetIAPID(ID)){
					// A click buys the first store item whose Id matches. With an empty ID or no
					// match, nothing is subscribed and 0 is returned.
					Unibiller.onPurchaseComplete += onPurchaseComplete;
					Unibiller.onPurchaseFailed += onPurchaseFailed;
					Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[i], string.Empty);
					return 0f;
				}
			}
		}
		return 0f;
	}

	private void onPurchaseComplete(PurchasableItem purchasableItem){
		string ID = PurchaseData.GetIDByIAPID(purchasableItem.Id);

		switch(ID){
		case "MEGADOUBLEPACK":
			break;
		case "GIGADOUBLEPACK":
			break;
		case "SUPERDOUBLEPACK":
			break;
		}

		Unibiller.onPurchaseComplete -= onPurchaseComplete;
		Unibiller.onPurchaseFailed -= onPurchaseFailed;
	}

	private void onPurchaseFailed(Unibill.PurchaseFailedEvent purchaseFailedEvent){
		Unibiller.onPurchaseComplete -= onPurchaseComplete;
		Unibiller.onPurchaseFailed -= onPurchaseFailed;
	}

	void OnDestroy(){
		Unibiller.onPurchaseComplete -= onPurchaseComplete;
		Unibiller.onPurchaseFailed -= onPurchaseFailed;
	}

}
