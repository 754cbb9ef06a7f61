/*
 * Click handler that eases MoveTo to a left-adjusted local position, then after Time seconds
 * activates Show and deactivates Hide, returning that same Time.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class ButtonBackMap : MonoBehaviour,IClickable {

    public GameObject Hide;
    public GameObject Show;
    public GameObject MoveTo;

    public float Delay;

    public float Time = 1f;
    /// <summary>
    /// Target before UIFloatingElement adjusts it for the left side in relative mode.
    /// </summary>
    public Vector3 position = new Vector3(-520f, 10f, 600);


    #region IClickable Members

    public float Clicked()
    {
        iTween.MoveTo(MoveTo, iTween.Hash("position", UIFloatingElement.AdjustPosition(position, UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "isLocal", true, "time", Time, "easetype", iTween.EaseType.easeOutCubic, "delay", Delay));
        this.Invoke(Switch, Time);
        return Time;
    }

    private void Switch()
    {
        Show.SetActive(true);
        Hide.SetActive(false);
    }

    #endregion

}
