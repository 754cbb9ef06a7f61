/*
 * Swings the object forever between 10 units left and 10 units right of its start position, taking
 * half a second each way, using iTween.
 */
using UnityEngine;

public class TutorialArrowLeft : MonoBehaviour
{
	Vector3 pos;

	int distance = 10;

	// Use this for initialization
	void Start ()
	{
		pos = transform.position;
		StartAnim();
	}

	private void StartAnim()
	{
		MoveIn();
	}

	private void MoveIn()
	{
		// Each tween's oncomplete names the next method, which chains MoveIn, MoveOut and
		// StartAnim into an endless loop.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(pos.x - distance, pos.y, pos.z), "time", .5f,
		                                           "easetype", iTween.EaseType.easeOutQuint, "oncomplete", "MoveOut"));
	}

	public void MoveOut()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(pos.x + distance, pos.y, pos.z), "time", .5f,
		                                           "easetype", iTween.EaseType.easeInQuint, "oncomplete", "StartAnim"));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
