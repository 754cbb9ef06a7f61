using UnityEngine;

public class BulletController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		MovingBullet();
	}
	
	void CheckCollision(){
	
	
	}
	
	void MovingBullet(){
		Vector3 forward=transform.forward;
		forward.Normalize();
		// Moves against transform.forward at 50 units per second.
		transform.Translate(forward*Time.deltaTime*-50f,Space.World);
		
	}
}
