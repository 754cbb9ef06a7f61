/*
 * Shakes the object's rotation around the Euler angles captured at Start. After a random wait,
 * StartShake runs the Shake coroutine, which swings the angles along a random direction with a
 * decaying sine for a random duration. It then restores the angles and schedules the next shake.
 */
using UnityEngine;
using System.Collections;

public class ShakeIt : MonoBehaviour
{
	
	private Vector3 rot;
	private Vector3 direction;
	public float minTimeToShake = 4.0f;
	public float maxTimeToShake = 8.0f;
	public float minForce = 2.0f;
	public float maxForce = 5.0f;
	public float minDuration = 5.0f;
	public float maxDuration = 10.0f;
	public float SinFrequency = 3.0f;
	public float szybkoscchamowania = 2.0f;
	
	// Use this for initialization
	void Start ()
	{
		rot = transform.eulerAngles;
		this.Invoke("StartShake", UnityEngine.Random.Range(minTimeToShake,maxTimeToShake));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void StartShake()
	{
		// Starting the coroutine by name lets StopCoroutine("Shake") stop it.
		this.StartCoroutine("Shake");
	}
	
	public IEnumerator HandIdle()
	{
		yield return null;
		while (true)
		{
			yield return null;
		}
	}
	
	public IEnumerator Shake()
	{
		direction = new Vector3(UnityEngine.Random.Range(-1f,1f), UnityEngine.Random.Range(-1f,1f), UnityEngine.Random.Range(-1f,1f));
		float force = UnityEngine.Random.Range(minForce,maxForce);
		float duration = UnityEngine.Random.Range(minDuration,maxDuration);
		float time = 0;
		while (time <= duration)
		{
			time += Time.deltaTime;
			float temp = Force(time,force,duration);
			transform.eulerAngles = new Vector3(rot.x + direction.x * temp, rot.y + direction.y * temp, rot.z + direction.z * temp);
			yield return null;
		}
		
		transform.eulerAngles = rot;
		this.Invoke("StartShake", UnityEngine.Random.Range(minTimeToShake,maxTimeToShake));
	}
	
	float Force(float time, float force, float duration)
	{
		// The amplitude shrinks as (1 - time/duration) raised to szybkoscchamowania and reaches 0
		// at duration; halfway through with exponent 2, it is force * 0.25.
		return (force * Mathf.Sin(time * SinFrequency) * (Mathf.Pow(((1-time/duration)),szybkoscchamowania)));
	}
	
}
