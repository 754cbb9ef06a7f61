/*
 * Loops the object diagonally. MoveTo tweens it linearly by +1200 on local x and y over Time
 * seconds. Reset moves it back 1200 on each axis from wherever it stands and starts the tween
 * again.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
	public float Time = 20f;

	private void Start()
	{
		this.MoveTo();
	}

	private void MoveTo()
	{
		// The tween's oncomplete sends "Reset" to this object, which restarts the loop.
		Vector3 target = new Vector3(gameObject.transform.localPosition.x + 1200f, gameObject.transform.localPosition.y + 1200f, gameObject.transform.localPosition.z);
		iTween.MoveTo(gameObject, iTween.Hash(new object[]
		{
			"position",
			target,
			"islocal",
			true,
			"time",
			this.Time,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"Reset"
		}));
	}

	private void Reset()
	{
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - 1200f, gameObject.transform.localPosition.y - 1200f, gameObject.transform.localPosition.z);
		this.MoveTo();
	}

	private void Update()
	{
		// Stops the tween early once either axis passes 700. For example, a cloud starting at
		// (0,0) aims for (1200,1200); when it reaches x 701 it is sent back to -499 and a new
		// tween starts.
		if (gameObject.transform.localPosition.x > 700f || gameObject.transform.localPosition.y > 700f)
		{
			iTween.Stop(gameObject);
			this.Reset();
		}
	}
}
