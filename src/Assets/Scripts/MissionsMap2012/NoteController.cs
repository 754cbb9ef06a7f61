/*
 * Sways an object around its z axis from gyro input, using a one-frame coroutine that restarts
 * itself without end. pinforce, chosen at random within ±0.3 for each object, varies how strongly
 * it responds.
 */
using UnityEngine;
using System.Collections;

public class NoteController : MonoBehaviour {

    private float target = 0f;
    private float current;
    private float pinforce;
    
	// Use this for initialization
	void Start () {
        pinforce = UnityEngine.Random.Range(-0.3f, 0.3f);
        this.StartCoroutine(CastMove);	
	}
	
	// Update is called once per frame
	void Update () {

	}

    IEnumerator CastMove()
    {
        if (gameObject.transform.eulerAngles.z > 180f)
            current = gameObject.transform.eulerAngles.z - 360f;
        else
            current = gameObject.transform.eulerAngles.z;

        // At 10° with zero input and target 0, target becomes -0.111 and is clamped to -0.1. It is
        // then scaled by 1.2 for a pinforce of 0.2 and halved to -0.06, which turns the note -5.4°
        // back toward 0.
        target += GyroControl.Instance.currentInput - current / 90f;
        target = Mathf.Clamp(target, -0.1f, 0.1f);
        target += pinforce * target;
        target /= 2f; 
        gameObject.transform.eulerAngles = new Vector3(0f, 0f, gameObject.transform.eulerAngles.z + 90f*target);

        yield return 0; 
        this.StartCoroutine(CastMove);
    }
}
