/*
 * Click handler that asks the LevelUP object to close itself, returning 0.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class CloseLevelUpPopup : MonoBehaviour, IClickable
{
    public LevelUP levelUP;

    #region IClickable Members

    public float Clicked()
    {
        levelUP.Close();
        return 0;
    }

    #endregion
}
