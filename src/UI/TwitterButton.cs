/*
 * Clicking does nothing but return 0.
 */
using UnityEngine;

public class TwitterButton : MonoBehaviour, IClickable
{

    #region IClickable implementation

    public float Clicked()
    {
        return 0;
    }
    #endregion
}
