/*
 * Builds one shop tile that shows an in-app purchase price and forwards touch input to its
 * BankItemsController. The controller fills PutchaseID and the display fields, then calls Init,
 * which looks up the matching PurchasableItem through Unibiller. Update keeps the Cost label in
 * sync with the store's localized price. OnMouseUp passes this tile's PutchaseID, so a short tap
 * on the tile can buy it.
 */
using UnityEngine;

public class BankItem : MonoBehaviour {

    public BankItemsController bankItemController;

    public int ID;

    private float time;

    public SpriteRenderer MoneyPlaceHolder;

    public TextMesh RealCurrency;
    public TextMesh FakeCurrency;
    public TextMesh Cost;

    public GameObject BigSale;
    public GameObject MostPopular;
    public GameObject BgColored;

    public string PutchaseID;
    private PurchasableItem Purchase;

	void Start () 
    {
	}
	
    public void Init()
    {
        Purchase = Unibiller.GetPurchasableItemById(PurchaseData.GetIAPID(PutchaseID));
    }

	void Update () 
    {
        // The price is polled every frame, and the label is written only when the text differs.
        // While the lookup has not found an item, Init is retried each frame until Unibiller
        // returns one.
        if (Cost != null && Purchase != null && Purchase.localizedPriceString != null)
        {
            if (Cost.text != Purchase.localizedPriceString)
            {
                Cost.text = Purchase.localizedPriceString;
            }
        }
        else if (Purchase == null)
        {
            Init();
        }
	}


    void OnMouseDown () 
    {
        if(!Clicker.touchLock)
        {
            bankItemController.OnTouchDown1();
        }
    }

    void OnMouseDrag () 
    {
        if(!Clicker.touchLock)
        {
            bankItemController.OnTouchDrag1();
        }
    }

    void OnMouseUp () 
    {
        if(!Clicker.touchLock)
        {
            bankItemController.OnTouchUp1(PutchaseID);
        }
    }

    public void Buy () 
    {
        bankItemController.Buy(PutchaseID);
    }
}
