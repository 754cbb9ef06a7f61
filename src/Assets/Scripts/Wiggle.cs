/*
 * Moves the object once along a random direction in the x-y plane, following a sine over a random
 * time between Mintime and MaxTime, then stops moving.
 */
using UnityEngine;

public class Wiggle : MonoBehaviour {
	public float Mintime = 1;
	public float MaxTime = 2;
	public float forcepos = 3;
	float time = 5;
	Vector3 target;
	float temptime;
	float sintime;
	Vector3 startpos;
	Vector3 startrot;

	void Start () {
		time = Random.Range(Mintime,MaxTime);
		target = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),0);
		sintime = (Mathf.PI*2)/time;
		temptime = 0;
	}
	
	// Update is called once per frame

	void Update () {
		temptime+= UnityEngine.Time.deltaTime;
		
		if (temptime <= time)
		{
			// Each frame adds the sine offset to the current position, so displacements build up;
			// sintime fits one full period into time.
			transform.position =  new Vector3 ( transform.position.x + forcepos * Mathf.Sin(temptime* sintime)*target.x, transform.position.y + forcepos * Mathf.Sin(temptime * sintime) * target.y, transform.position.z);
			
			
		}
		else
		{
			
		}
	}
}
