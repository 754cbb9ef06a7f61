/*
 * Routes startup on Awake. A Facebook-flagged start opens the Fake scene, or the menu with
 * isInGame cleared when FromGame is false. Any other start loads the intro.
 */
using UnityEngine;

public class QuickLoader : MonoBehaviour 
{

    void Awake()
    {
        if (FacebookUnity.RunFromFaceBook)
        {
            if (FacebookUnity.FromGame)
            {
                Application.LoadLevel("Fake");
            }
            else
            {
                GameController.isInGame = false;
                Application.LoadLevel("Menu3.0");
            }
        }
        else
        {
            Application.LoadLevel("Intro_level1");
        }
    }
}
