using UnityEngine;

/// <summary>
/// Only holds the Center and Border references; it has no behaviour of its own.
/// </summary>
public class MisssionButtonAnimator : MonoBehaviour {

    public GameObject Center;
    public GameObject Border;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
