using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    public float time;

    

	// Update is called once per frame
    void Update()
    {


        // Counts down scaled time, so the countdown halts while timeScale is 0.
        time -= Time.deltaTime;
        if (time <= 0)
        {
            DestroyObject(gameObject);
        }
	}
}
