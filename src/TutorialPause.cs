/*
 * A component whose Start and Update methods have empty bodies.
 */
using UnityEngine;

public class TutorialPause : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
