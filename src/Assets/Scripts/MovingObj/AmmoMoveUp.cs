/*
 * Floating ammo indicator on the right screen edge. It starts at (380,270,-4) adjusted by
 * UIFloatingElement and glides to the adjusted (380,380,-4) over 2 s. It fades to 0.8 alpha, then
 * out from 0.4 s, and is destroyed at 1 s.
 */
using UnityEngine;

public class AmmoMoveUp : MonoBehaviour
{
    void Start()
    {
        gameObject.transform.localPosition = UIFloatingElement.AdjustPosition(new Vector3(380, 270, -4), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative);
        Ammo();
    }

    void Ammo()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(380, 380, -4), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative),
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
