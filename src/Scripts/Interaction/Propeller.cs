/*
 * Spins the object about its own z axis by rotatin degrees every frame.
 */
using UnityEngine;

public class Propeller : MonoBehaviour
{
    public float rotatin = 100;

	void Update ()
    {
        gameObject.transform.Rotate(0, 0, rotatin);
	}
}
