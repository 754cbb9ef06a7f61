/*
 * Contract for objects that can be told to play an animation.
 */
using UnityEngine;

public interface IAnimation {

    void Play();
}
