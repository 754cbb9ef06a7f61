/*
 * Shows one of three purchase objects, chosen by the mission number, and records in PlayerPrefs
 * which one was shown. TurnOn maps index 0–2 to Purchase1–3, activates it, sets the matching key
 * to 1 and saves.
 */
using UnityEngine;

public class PurchaseController : MonoBehaviour {
    public GameObject Purchase1, Purchase2, Purchase3;

    void Start () {
        // The three offers cycle with the mission number: mission 4 gives 4 % 3 = 1, which shows
        // Purchase2.
        TurnOn(MissionData.MissionToRun % 3);
	}

    void Init ()
    {
        var temp = Random.Range(0, 3);
        if (PlayerPrefs.GetInt("Purchase" + (temp % 3+1).ToString(), 0) != 1)
        {
            TurnOn(temp % 3);
        }
        else if (PlayerPrefs.GetInt("Purchase" + ((temp + 1) % 3+1).ToString(), 0) != 1)
        {
            TurnOn((temp + 1) % 3);
        }
        else if (PlayerPrefs.GetInt("Purchase" + ((temp + 2) % 3+1).ToString(), 0) != 1)
        {
            TurnOn((temp + 2) % 3);
        }
        else
        {
            Clear();
            Init();
        }
    }

    /// <summary>
    /// An index outside 0–2 matches no case, so nothing is shown, though PlayerPrefs is still
    /// saved.
    /// </summary>
    void TurnOn (int i)
    {
        switch (i)
        {
            case 0:
                PlayerPrefs.SetInt("Purchase1", 1);
                Purchase1.SetActive(true);
                break;
            case 1:
                PlayerPrefs.SetInt("Purchase2", 1);
                Purchase2.SetActive(true);
                break;
            case 2:
                PlayerPrefs.SetInt("Purchase3", 1);
                Purchase3.SetActive(true);
                break;
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Resets all three shown-markers to 0 and saves them.
    /// </summary>
    void Clear()
    {
        PlayerPrefs.SetInt("Purchase1", 0);
        PlayerPrefs.SetInt("Purchase2", 0);
        PlayerPrefs.SetInt("Purchase3", 0);
        PlayerPrefs.Save();
    }
}
