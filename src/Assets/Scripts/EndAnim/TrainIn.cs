/*
 * Slides the Train object to the world origin over twelve seconds, easing in and out.
 */
using UnityEngine;

public class TrainIn : MonoBehaviour, IAnimation {

    public GameObject Train;

    public void Play()
    {
        iTween.MoveTo(Train, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 12f, "easetype", iTween.EaseType.easeInOutSine));
    }
}
