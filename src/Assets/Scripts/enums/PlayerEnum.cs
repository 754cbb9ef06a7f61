/*
 * Player states: NotReadyToShot (0), ReadyToShot (1) and Dying (2).
 */
using UnityEngine;

public enum PlayerEnum
{
    NotReadyToShot, ReadyToShot, Dying
}
