/*
 * Each frame turns this object to face the target, skipping frames where both positions coincide,
 * since a zero look direction gives no usable rotation.
 */
using UnityEngine;

public class CameraLooksAtTarget : MonoBehaviour
{
    public GameObject target;
	 

	// Update is called once per frame
	void Update () {
        Vector3 direction = target.transform.position - transform.position;
        if (direction != Vector3.zero)
        {
            Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
            transform.rotation = rotation;
        }
	}
}
