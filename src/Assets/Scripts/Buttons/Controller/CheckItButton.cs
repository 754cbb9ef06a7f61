/*
 * Click handler that calls the level-up object's CheckIt method and returns 0.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class CheckItButton : MonoBehaviour, IClickable
{
    public LevelUP levelUP;

    #region IClickable Members

    public float Clicked()
    {
        levelUP.CheckIt();
        return 0;
    }

    #endregion
}
