/*
 * Flies the object along a path of points and drops weighted random boxes at marked points. Start
 * captures the starting transform and turns Points into keyframes at cumulative times. StartPlane
 * starts the flight clock and passes each drop time on. Update then samples the curves against the
 * captured start each frame, so Start must have run before StartPlane.
 */
using System;
using UnityEngine;

public class Plane : MonoBehaviour {

	public AnimationCurve PlaneX;
	public AnimationCurve PlaneY;
	public AnimationCurve PlaneZ;
	public AnimationCurve PlaneXR;
	public AnimationCurve PlaneYR;
	public AnimationCurve PlaneZR;
	
	public PointsToPlane[] Points;

	[SerializeField]
	public float Speed = 10;

	public BoxesToDrop[] Boxes;

	/// <summary>
	/// Sum of all Boxes probabilities, filled once by BoxesInit; each DropBox roll falls within it.
	/// </summary>
	private float TotalBoxesProbability;

	// Use this for initialization
	void Start () {

		BoxesInit();

		originalPosition = gameObject.transform.position;
		originalRotation = gameObject.transform.localRotation;

		float time = 0;


		// Keys sit at cumulative times: TimeToPoint values of 2 then 3 give keys at 2 and 5. Each
		// position key holds the start position minus the point's position, so Update, which
		// subtracts it from the start position, lands on the point at its key time.
		for(int i=0; i<Points.Length; i++)
		{
			Keyframe keyFrame = new Keyframe();

			keyFrame.time = time + Points[i].TimeToPoint;
			keyFrame.value  = gameObject.transform.position.x - Points[i].Point.transform.position.x;
			PlaneX.AddKey(keyFrame);
			PlaneX.SmoothTangents(i, 0);

			keyFrame.time = time + Points[i].TimeToPoint;
			keyFrame.value  = gameObject.transform.position.y - Points[i].Point.transform.position.y;
			PlaneY.AddKey(keyFrame);
			PlaneY.SmoothTangents(i, 0);

			keyFrame.time = time + Points[i].TimeToPoint;
			keyFrame.value  = gameObject.transform.position.z - Points[i].Point.transform.position.z;
			PlaneZ.AddKey(keyFrame);
			PlaneZ.SmoothTangents(i, 0);
			
			
			
			keyFrame.time = time + Points[i].TimeToPoint;
			// Rotation curves hold the difference to the next point. The last point has no next
			// point, so it gets 0.
			if((i+1) != Points.Length)
			{
				keyFrame.value  = (Points[i].Point.transform.position.x - Points[i+1].Point.transform.position.x);
			}
			else
				keyFrame.value = 0;
			PlaneXR.AddKey(keyFrame);
			PlaneXR.SmoothTangents(i, 0);

			keyFrame.time = time + Points[i].TimeToPoint;
			if((i+1) != Points.Length)
			{
				keyFrame.value  = (Points[i].Point.transform.position.y - Points[i+1].Point.transform.position.y);
			}
			else
				keyFrame.value = 0;
			PlaneYR.AddKey(keyFrame);
			PlaneYR.SmoothTangents(i, 0);

			keyFrame.time = time + Points[i].TimeToPoint;
			if((i+1) != Points.Length)
			{
				keyFrame.value  = (Points[i].Point.transform.position.z - Points[i+1].Point.transform.position.z);
			}
			else
				keyFrame.value = 0;
			PlaneZR.AddKey(keyFrame);
			PlaneZR.SmoothTangents(i, 0);
			
			time += Points[i].TimeToPoint;
		}

	}

	private Vector3 originalPosition;

	private Quaternion originalRotation;

	public void StartPlane()
	{
		TimeInAir = 0;
		Flying = true;

		float time = 0;

		for (int i = 0; i < Points.Length; i++)
		{
			if (Points[i].DropBox)
			{
				// Gets each drop point's cumulative arrival time, which is the same time its
				// position keys use.
				this.Invoke(DropBox, time + Points[i].TimeToPoint);
			}
			time += Points[i].TimeToPoint;
		}
	}

	private float TimeInAir;

	private bool Flying;

	void Update () 
	{
		// Does nothing until StartPlane sets Flying; TimeInAir restarts at 0 on each StartPlane.
		if (Flying)
		{
			TimeInAir += Time.deltaTime;
			gameObject.transform.position = new Vector3(originalPosition.x - PlaneX.Evaluate(TimeInAir), originalPosition.y - PlaneY.Evaluate(TimeInAir), originalPosition.z - PlaneZ.Evaluate(TimeInAir));
			// Only the rotation's x component is offset, by the PlaneYR value divided by 100.
			gameObject.transform.localRotation = new Quaternion(originalRotation.x+PlaneYR.Evaluate(TimeInAir)/100, originalRotation.y, originalRotation.z, originalRotation.w);
		}
	}

	private void BoxesInit()
	{
		for (int i = 0; i < Boxes.Length; i++)
		{
			TotalBoxesProbability += Boxes[i].Probability;
		}
	}

	private void DropBox()
	{
		// Weighted pick. With probabilities 1 and 3 the roll lies between 0 and 4. A roll of 2.5
		// is not below 1, so it becomes 1.5, which is below 3 and picks the second box.
		float RandomBox = UnityEngine.Random.Range(0, TotalBoxesProbability);

		for (int i = 0; i < Boxes.Length; i++)
		{
			if(RandomBox < Boxes[i].Probability)
			{
				Instantiate(Boxes[i].Box, gameObject.transform.position, new Quaternion());
				break;
			}
			RandomBox-=Boxes[i].Probability;
		}
	}
}

/// <summary>
/// One path point: its target object, the seconds to reach it from the previous point, and whether
/// a box drops there.
/// </summary>
[Serializable]
public class PointsToPlane
{
	public GameObject Point;
	public float TimeToPoint;
	public iTween.EaseType EaseType;
	public bool DropBox = false;
}

/// <summary>
/// A box prefab and its relative weight in the DropBox pick.
/// </summary>
[Serializable]
public class BoxesToDrop
{
	public GameObject Box;
	public float Probability;
}
