/*
 * Contract for objects that get shot and receive the damage amount.
 */
using UnityEngine;

public interface IShootingDown {

    void Shot(float dmg);
}
