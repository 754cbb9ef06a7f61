/*
 * Click handler that activates ShowWepon, deactivates Hide and returns Time, which defaults to 1.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class ButtonChooseWeapons : MonoBehaviour,IClickable {

    public GameObject Hide;
    public GameObject ShowWepon;
    public GameObject MoveTo;
    public GameObject MoveTo2;

    public float Delay;

    public float Time = 1f;
    public Vector3 position = new Vector3(-220f, 10f, 600);
    public Vector3 position2 = new Vector3(-220f, 10f, 600);


    #region IClickable Members

    public float Clicked()
    {
        ShowWepon.SetActive(true);
        Hide.SetActive(false);
        return Time;
    }

    #endregion
}
