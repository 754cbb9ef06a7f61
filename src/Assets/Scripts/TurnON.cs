using UnityEngine;

public class TurnON : MonoBehaviour {

	public float Time;
	// Use this for initialization
	void Start () {
        this.gameObject.SetActive(false);
		this.Invoke(new MonoBehExtensions.Task( TurnOn),Time);
	}
	
	void TurnOn()
	{
         this.gameObject.SetActive(true);
	}
}
