/*
 * Pulses an icon between 1.7× and normal scale, 0.3 s each way, by chaining iTween oncomplete
 * callbacks. Only PulseIn checks the flag, so after StopPulse the icon still shrinks back to
 * normal before stopping.
 */
using UnityEngine;

public class IconPulse : MonoBehaviour
{
    
    bool pulse;

    public void StartPulse()
    {
        pulse = true;
        PulseIn();
    }

    void PulseIn()
    {
        if (pulse)
            iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.7f,
                "time", 0.3f,
                "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut",
                "onupdatetarget", gameObject));
    }

    void PulseOut()
    {

        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseIn",
            "onupdatetarget", gameObject));

    }

    public void StopPulse()
    {
        pulse = false;
    }
}
