/*
 * Click handler that deactivates every object in Hide and then activates every object in Show, so
 * an object listed in both ends up active.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class SimpleButton : MonoBehaviour, IClickable
{
    public GameObject[] Hide;
    public GameObject[] Show;

    #region IClickable Members

    public float Clicked()
    {
        foreach (var go in Hide)
        {
            go.SetActive(false);
        }

        foreach (var go in Show)
        {
            go.SetActive(true);
        }

        return 0;
    }

    #endregion
}
