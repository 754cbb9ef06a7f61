/*
 * Closing the shop resets timeScale to 1, resuming game time, and hides the shop object.
 */
using UnityEngine;

public class CloseShop : MonoBehaviour, IClickable {
    public GameObject Shop;
    public float Clicked()
    {
        Time.timeScale = 1;
        Shop.SetActive(false);
        return 0;
    }
}
