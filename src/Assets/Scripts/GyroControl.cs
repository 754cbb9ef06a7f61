/*
 * Turns device tilt into one steering value, currentInput, kept within -1 to 1. A lazily created
 * singleton checks whether the device has a gyroscope or only an accelerometer and runs a
 * per-frame coroutine for that sensor; with neither, no coroutine starts and currentInput stays 0.
 */
using UnityEngine;
using System.Collections;

public class GyroControl : MonoBehaviour
{
	private static GyroControl instance;
	public static GyroControl Instance { 
		get {
			if (instance == null) {
				Create ();
			}
			return instance;
		}
	}

	private Gyroscope gyro;
	private bool deviceHasGyro;

	private bool deviceHasAccel;
	private readonly float accelerometerUpdateInterval = 1.0f / 60.0f;
	private float lowPassKernelWidthInSeconds = 0.015f;
	private float lowPassFilterFactor;
	private Vector3 filteredAccelValue;

	public float currentInput;

	private bool logState = true;

	private static void Create() {
		instance = CreationHelper.SpawnScriptInstance<GyroControl>(null);
		instance.Init();
		instance.StartGyro();
	}

	public void Init()
	{
		if (deviceHasGyro = SystemInfo.supportsGyroscope)
		{
			gyro = Input.gyro;
			// About 30 updates per second; the gyro stays off until GetGyroState enables it.
			gyro.updateInterval = 0.033333335f;
			gyro.enabled = false;
			
			if (logState)
			{
			}
		}
		else
		{
			if (deviceHasAccel = SystemInfo.supportsAccelerometer)
			{
				lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;	
				
				if (logState)
				{
				}
			}
			else
			{				
			}
		}
	}
	
	public void StartGyro()
	{
		if (deviceHasGyro)
		{
			this.RestartCoroutine(GetGyroState);
		}
		else if (deviceHasAccel)
		{
			this.RestartCoroutine(GetAccelState);
		}
	}
	
	public void StopGyro()
	{
		StopAllCoroutines();

		if (deviceHasGyro)
		{
			gyro.enabled = false;
		}
	}
	
	IEnumerator GetGyroState()
	{
		gyro.enabled = true;

		bool gravity = false;

		while (true)
		{
			if (!gravity)
			{
				// Gravity reads as zero until the sensor has data; until then userAcceleration.x
				// drives the input, and once gravity is seen it is used from then on.
				if (gyro.gravity.x!=0 || gyro.gravity.y!=0 || gyro.gravity.z!=0)
				{
					gravity = true;
				}
			}

			if (gravity)
			{
				// Clamping to ±0.8 and dividing by 0.8 reaches full input at 0.8: a gravity.x of
				// 0.4 gives 0.5, and 0.9 gives 1.
				currentInput = Mathf.Clamp(gyro.gravity.x, -0.8f, 0.8f) / 0.8f;
			}
			else
			{
				currentInput = Mathf.Clamp(gyro.userAcceleration.x, -0.8f, 0.8f) / 0.8f;
			}


			yield return null;
		}
	}
	
	IEnumerator GetAccelState()
	{
		Vector3 filteredAccelValue = Input.acceleration;

		yield return null;

		while (true)
		{
			// Each frame moves the smoothed value toward the new reading by lowPassFilterFactor
			// before x is clamped.
			filteredAccelValue = Vector3.Lerp(filteredAccelValue, Input.acceleration, lowPassFilterFactor);	
			currentInput = Mathf.Clamp(filteredAccelValue.x, -1, 1);
			yield return null;
		}
	}
}
