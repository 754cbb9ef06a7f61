/*
 * After timetostop seconds, sets Time.timeScale every frame to curve evaluated at the seconds
 * elapsed since then.
 */
using UnityEngine;

public class TimeStopScript : MonoBehaviour
{
    public AnimationCurve curve;
    public float timetostop;
    bool timebool;
    public float timeinstop;
    // Use this for initialization
    void Start()
    {
        Invoke("StopTime", timetostop);
    }

    void StopTime()
    {
        timebool = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (timebool)
        {
            // Unscaled time keeps the curve moving even when it has set timeScale to 0.
            timeinstop+=Time.unscaledDeltaTime;
            Time.timeScale = curve.Evaluate(timeinstop);

        }
    }
}
