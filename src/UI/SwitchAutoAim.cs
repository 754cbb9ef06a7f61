/*
 * Toggles between the auto-aim and normal viewfinders on click. The button is fully opaque when
 * auto-aim is on and half transparent when it is off. Auto-aim starts on, and Start applies that
 * state so the scene matches the flag.
 */
using UnityEngine;

public class SwitchAutoAim : MonoBehaviour, IClickable
{
    public GameController gameController;
    bool AutoAimIsOn = true;

    void Start()
    {
        UpdateAutoAim();
    }

    void UpdateAutoAim()
    {
        // Exactly one of the two viewfinders is active at a time.
        gameController.autoAimViewFinder.gameObject.SetActive(AutoAimIsOn);
        gameController.NormalViewFinder.SetActive(!AutoAimIsOn);
        if (AutoAimIsOn)
        {
            iTween.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        else
        {
            iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }


    }

    public float Clicked()
    {
        AutoAimIsOn = !AutoAimIsOn;

        UpdateAutoAim();
        return 0;
    }
}
