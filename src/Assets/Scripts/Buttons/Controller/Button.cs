/*
 * Generic button that, on mouse release while Clicker.touchLock is off, advances the tutorial from
 * page 4 or 6, plays optional sounds, then invokes the named method on the target behaviour.
 */
using System;
using UnityEngine;

public class Button : MonoBehaviour
{
    public MonoBehaviour control;
    public String methodToCall;
    public AudioSource Click;

    //while PopupController.PlayCoins == true
    public bool coins;
    public AudioSource Coins;

    public GameObject PlayCoins;

    public void OnTouchUp()
    {
        // Page 4 becomes 5 here, so the page 6 check below cannot also fire on the same release.
        if (MenuController.IsTutorial && MenuController.TutorialPage == 4)
            MenuController.TutorialPage = 5;

        if (MenuController.IsTutorial && MenuController.TutorialPage == 6)
            MenuController.TutorialPage = 7;

        // The coin sound needs the coins flag, an assigned source and PopupController.PlayCoins
        // all true.
        if (coins && Coins != null && PopupController.PlayCoins) Coins.Play();
        if (Click != null) Click.Play();
        control.Invoke(methodToCall, 0);
    }



    private void OnMouseUp()
    {
        if (!Clicker.touchLock)
        {
            OnTouchUp();
        }
    }
}
