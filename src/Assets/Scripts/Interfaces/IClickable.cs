/*
 * Contract for clickable objects; Clicked hands a float back to the caller.
 */
using UnityEngine;

public interface IClickable {
    float Clicked();
}
