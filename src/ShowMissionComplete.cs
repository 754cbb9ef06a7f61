/*
 * Slides this object to (0, 0, -14) over one second with iTween, using an ease-out cubic curve.
 */
using UnityEngine;

public class ShowMissionComplete : MonoBehaviour {
    public void Show()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash(new object[] { "position", new Vector3(0, 0, -14), "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic }));
    }
}
