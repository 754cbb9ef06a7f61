using UnityEngine;

public class PointForPlane : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The marker is used only for its position, so it stays hidden in play.
		gameObject.renderer.enabled = false;
	}

}
