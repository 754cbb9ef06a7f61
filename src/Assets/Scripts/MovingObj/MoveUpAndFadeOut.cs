/*
 * Same rise and fade as RewardText but without label fields. It moves from local (0,50,0) toward
 * (0,350,0), reaches alpha 0.8 then fades to 0 from 0.4 s, and is destroyed at 1 s.
 */
using UnityEngine;

public class MoveUpAndFadeOut : MonoBehaviour
{
    void Start()
    {
        MoveUp();
    }

    void MoveUp()
    {
        gameObject.transform.localPosition = new Vector3(0,50,0);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0,350,0),
                                              "time", 2.0f,
                                              "easetype", iTween.EaseType.easeOutQuad));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.8f, "time", 0.3f));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", 0.3f, "delay", 0.4f));
        Invoke("End", 1.0f);
    }

    void End()
    {
        Destroy(gameObject);
    }
}
