/*
 * Pulses the object's scale forever between 1.5 and 1.1. Each 0.7 s iTween scale calls the
 * opposite method when it completes.
 */
using UnityEngine;

public class PulseNote : MonoBehaviour {

    void Start()
    {
        PulseIn();
    }

    private void PulseIn()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.7f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "onupdatetarget", gameObject));
    }

    private void PulseOut()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.1f, "time", 0.7f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseIn", "onupdatetarget", gameObject));
    }
}
