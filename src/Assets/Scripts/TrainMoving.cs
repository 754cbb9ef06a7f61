/*
 * Holds two iTween moves for this object, each going to its own position over its own time with
 * its own ease type.
 */
using UnityEngine;

public class TrainMoving : MonoBehaviour {
	
	public Vector3 TrainInPosition = Vector3.zero;
	public float TrainInTime;
	public iTween.EaseType TrainInEaseType;
	public Vector3 TrainOutPosition = Vector3.zero;
	public float TrainOutTime;
	public iTween.EaseType TrainOutEaseType;
	// Use this for initialization
	void Start () 
	{
	}

	void MoveIn()
	{
        // MoveTo tweens from wherever the object currently is.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", TrainInPosition, "time", TrainInTime, "easetype", TrainInEaseType));
	}

	void MoveOut()
	{
        iTween.MoveTo(this.gameObject, iTween.Hash("position", TrainOutPosition, "time", TrainOutTime, "easetype", TrainOutEaseType));
	}
}
