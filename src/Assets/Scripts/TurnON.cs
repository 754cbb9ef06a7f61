/*
 * Deactivates its own object at Start, then reactivates it after Time seconds through a named
 * Invoke.
 */
using UnityEngine;

public class TurnON : MonoBehaviour {

	public float Time;
	// Use this for initialization
	void Start () {
        this.gameObject.SetActive(false);
		this.Invoke(TurnOn,Time);
	}
	
	void TurnOn()
	{
         this.gameObject.SetActive(true);
	}
}
