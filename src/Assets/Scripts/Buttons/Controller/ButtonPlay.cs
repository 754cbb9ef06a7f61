/*
 * Click handler that shows the map and bar, hides Hide, then eases MoveTo to a left-adjusted local
 * position over Time after Delay, and returns Time.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class ButtonPlay : MonoBehaviour,IClickable {

    public GameObject Hide;
    public GameObject ShowMap;
    public GameObject ShowBar;
    public GameObject MoveTo;

    public float Delay;

    public float Time = 1f;
    public Vector3 position = new Vector3(-220f, 10f, 600);


    #region IClickable Members

    public float Clicked()
    {
        ShowMap.SetActive(true);
        ShowBar.SetActive(true);
        Hide.SetActive(false);
        // The position goes through UIFloatingElement.AdjustPosition with left side and relative
        // type before the tween applies it locally.
        iTween.MoveTo(MoveTo, iTween.Hash("position", UIFloatingElement.AdjustPosition(position, UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "isLocal", true, "time", Time, "easetype", iTween.EaseType.easeOutCubic, "delay", Delay));

        return Time;
    }

    #endregion

}
