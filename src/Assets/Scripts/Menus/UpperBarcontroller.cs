/*
 * A top bar that shows the normal and gold coin balances from Unibiller and the player's level.
 */
using UnityEngine;

public class UpperBarcontroller : MonoBehaviour {

    public TextMesh NormalCoins;
    public TextMesh GoldCoins;
    public TextMesh Lvl;

    public static UpperBarcontroller instance;

	// Use this for initialization
	void Start () {
        // The most recently started bar becomes the static instance used by UpdateUpperBarStats;
        // before any bar has started, that call does nothing.
        instance = this;
        UpdateStats();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void UpdateUpperBarStats()
    {
        if (instance != null)
            instance.UpdateStats();
    }

    public void UpdateStats()
    {
        // Each text field is optional, and null ones are skipped.
        if (NormalCoins != null)
            NormalCoins.text = Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()).ToString();
        if (GoldCoins != null)
            GoldCoins.text = Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()).ToString();

        if (Lvl != null)
            Lvl.text = Global.Lvl.ToString();
    }
}
