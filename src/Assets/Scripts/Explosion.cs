/*
 * On spawn, pushes every rigidbody whose collider overlaps the radius away from this point with
 * force power and an upward modifier of 3.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public float radius = 5.0f;
    public float power = 10.0f;

    

	// Use this for initialization
	void Start ()
	{
	    Vector3 explosionPos = transform.position;
	    Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
	    foreach (var hit in colliders)
	    {
	        if (hit && hit.rigidbody)
	            hit.rigidbody.AddExplosionForce(power, explosionPos, radius, 3.0f);
	    }
	}
	
}
