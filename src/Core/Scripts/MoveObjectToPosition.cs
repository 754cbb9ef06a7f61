/*
 * Moves ObjectToMove from StartPosition to EndPosition with iTween after startTimeDelay. The move
 * starts at Start when PlayOnStart is set, or when ForceStart is called, and can loop.
 */
using UnityEngine;

public class MoveObjectToPosition : MonoBehaviour {

    public GameObject ObjectToMove;
    public GameObject StartPosition;
    public GameObject EndPosition;
    public float startTimeDelay = 0.0f;
    public bool IsLoop = false;
    public float timeBetweenLoop = 0.0f;
    public iTween.EaseType EaseType;
    public float time = 3.0f;
    public bool PlayOnStart = true;

    void Start()
    {
        if (PlayOnStart)
        {
            Invoke("Move", startTimeDelay);
        }
    }
    public void ForceStart()
    {
        Invoke("Move", startTimeDelay);
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    void Move()
    {
        // Both markers are read on every run, so moving them changes the next loop.
        ObjectToMove.transform.position = StartPosition.transform.position;
        iTween.MoveTo(ObjectToMove, iTween.Hash("position", EndPosition.transform.position, "time", time, "easetype", EaseType));
        if (IsLoop)
            Invoke("Move", time + timeBetweenLoop);
    }

}
