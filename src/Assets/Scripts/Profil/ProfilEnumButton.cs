/*
 * Clicking switches the linked ProfilController to this button's profilEnum tab and returns 0.5f.
 */
using UnityEngine;

public class ProfilEnumButton : MonoBehaviour, IClickable {

    public ProfilController profilController;
    public ProfilEnum profilEnum;

    public float Clicked()
    {
        profilController.SwitchEnum(profilEnum);
        return 0.5f;
    }
}
