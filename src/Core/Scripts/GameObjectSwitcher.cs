/*
 * Shows GameObjects one at a time, each for its Time entry. After the last one, the first is shown
 * again and switching stops.
 */
using UnityEngine;

public class GameObjectSwitcher : MonoBehaviour {

    public GameObject[] GameObjects;
    public float[] Time;
    public int index = 0;
    private float[] RealTime;
	// Use this for initialization
	void Start () {
        // Nothing is scheduled unless GameObjects and Time have the same length.
        if (GameObjects.Length == Time.Length)
        {
            RealTime = new float[Time.Length];
            float total = 0;
            for (int i = 0; i < Time.Length; i++)
            {
                total += Time[i];
                RealTime[i] = total;
                if (i > 0)
                    GameObjects[i].SetActive(false);
            }

            Invoke("SwitchCamera", RealTime[0]);
        }
	}

    private void SwitchCamera()
    {
        GameObjects[index].SetActive(false);
        index++;
        if (index == GameObjects.Length)
        {
            index = 0;
            GameObjects[index].SetActive(true);
            return;
        }
        GameObjects[index].SetActive(true);

        if (index < GameObjects.Length)
        {

            // Example with Time {2, 3, 4}: object 1 appears at 2 s, object 2 at 5 s, and object 0
            // returns at 9 s with no further switch.
            Invoke("SwitchCamera", Time[index]);
        }
    }
}
