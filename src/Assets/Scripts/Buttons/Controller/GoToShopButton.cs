/*
 * Click handler that, when note is set, raises ShopController.ShowFPB, then opens the shop with an
 * empty argument unless the tutorial is running.
 */
using System;
using UnityEngine;

public class GoToShopButton : MonoBehaviour, IClickable
{
    public MenuController menuController;
    public bool note;
	#region IClickable Members
	
	public float Clicked()
	{
        if (note)
            ShopController.ShowFPB = true;
        if (!MenuController.IsTutorial)
            menuController.ShowShop(String.Empty);
        return 0;
	}

    #endregion
}
