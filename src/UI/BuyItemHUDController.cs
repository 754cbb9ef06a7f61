/*
 * Refreshes the purchase window's grenade and medkit counts from Global and has both HUD buttons
 * refresh theirs, so all of them show matching numbers.
 */
using UnityEngine;

public class BuyItemHUDController : MonoBehaviour
{
    public TextMesh GrenadeAmount;
    public TextMesh MedkitAmount;
    public GrenadeButton grenadeButton;
    public MedkitButton medkitButton;

    public void UpdateAmount()
    {
       
        GrenadeAmount.text = "x " + Global.Grenade.ToString();
        MedkitAmount.text = "x " + Global.Medkit.ToString();
        medkitButton.MedkitUpdateAmount();
        grenadeButton.UpdateGrenadeAmount();
        
    }
}
