/*
 * Clickable that charges Gold coins from the Unibiller GoldCoins balance to spin the drum and
 * refresh the upper bar. When the balance is short, it offers a popup leading to the shop.
 */
using UnityEngine;

public class SpinButton : MonoBehaviour , IClickable
{	
	public DrumController drumController;
	public UpperBarcontroller upperBarcontroller;
	public PopupController popupController;
	public int Gold;
	public TextMesh Price;

	void Start () 
	{	
		Price.text = "Spin cost: " + Gold.ToString();
	}


	
	public float Clicked()
	{

		// With enough gold but a blocked drum, nothing is charged and no spin happens.
		if (Unibiller.GetCurrencyBalance (CurrencyEnum.GoldCoins.ToString ()) >= Gold) {
						if (drumController.spinBlocked == false) {
								// The debit comes before Spin and UpdateStats, so the upper bar
								// shows the reduced balance.
								Unibiller.DebitBalance (CurrencyEnum.GoldCoins.ToString (), Gold);
								drumController.Spin ();
								upperBarcontroller.UpdateStats ();

						}
				} else {
			popupController.ShowBuyItemNoEnoughtGoldPopup(Gold, ()=>{popupController.GoToShop();}, null);
				}



		return 5f;
	}
}
