/*
 * Shows the Unibill balance of one currency, looked up by the enum value's name, and refreshes it
 * every frame and after each completed purchase.
 */
using UnityEngine;

public class WriteCurrency : MonoBehaviour
{
	public CurrencyEnum currency;
	
	public TextMesh currencytext;
	
	void Start()
	{
		Unibiller.onPurchaseComplete += UpdateCurrency;
		
		UpdateCurrency(null);
	}
	
	void Update()
	{
		if(currencytext != null)
		{
			currencytext.text = Unibiller.GetCurrencyBalance(currency.ToString()).ToString();
		}
	}

	public void UpdateCurrency(PurchasableItem purchasableItem)
	{
		if(currencytext != null)
		{
			currencytext.text = Unibiller.GetCurrencyBalance(currency.ToString()).ToString();
		}
	}

}
