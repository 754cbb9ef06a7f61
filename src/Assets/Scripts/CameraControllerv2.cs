/*
 * Shows cameras one after another: Start hides every camera and schedules one SwitchCamera call
 * per entry, and each call shows the next camera in array order and hides the previous one.
 */
using UnityEngine;
using System;

public class CameraControllerv2 : MonoBehaviour
{
	public CameraWithTime[] CameraWithTime;
	private int index = 0;
	
	void Start ()
	{
		for (int i = 0; i < this.CameraWithTime.Length; i++)
		{
			CameraWithTime[i].camera.gameObject.SetActive(false);
		}
		
		for (int i = 0; i < this.CameraWithTime.Length; i++)
		{
			// Each time counts from Start, not from the previous switch, and the k-th call to fire
			// shows element k.
			this.Invoke("SwitchCamera", CameraWithTime[i].time);
		}
	}
	
	private void SwitchCamera()
	{
		
		if (index > 0)
		{
			CameraWithTime[index-1].camera.gameObject.SetActive(false);
		}
		CameraWithTime[index].camera.gameObject.SetActive(true);
		index++;	
	}
	
}




[System.Serializable]
public class CameraWithTime
{
	public Camera camera;
	public float time;
}
