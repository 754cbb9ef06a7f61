/*
 * Four aspect ratio values, followed by RatioUnset at value 4.
 */
using UnityEngine;

public enum ScreenRatio
{
    Ratio43,
    Ratio32,
    Ratio1610,
    Ratio169,
    RatioUnset
}
