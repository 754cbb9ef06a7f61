using System;
using UnityEngine;
using Math = System.Math;

public class SwitchSceneButton : MonoBehaviour,IClickable {
    public int SceneNumber;

    #region IClickable Members

    public float Clicked()
    {
        return 0;
    }

    #endregion

}
