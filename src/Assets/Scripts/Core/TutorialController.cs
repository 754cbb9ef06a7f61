/*
 * Holds static tutorial state flags and timers shared across the game, plus helpers for tutorial
 * events. EventStep acts only on step 22, and GetAttributes builds a one-entry attribute map of
 * elapsed time.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialController : MonoBehaviour {
    public static bool bool_time_to_pass_InGame = false;
    public static bool bool_time_to_pass_minus_directions_InGame;
    public static bool box_hit;
    public static bool with_medkit;
    public static bool with_grenade;
    public static float time_to_pass_InGame;
    public static float time_to_pass_minus_directions_InGame;

    void Start () {
	}

	void Update () {
    }

    

    /// <summary>
    /// Returns a new dictionary with "time_overall" set to the whole seconds since startup,
    /// truncated by the int cast. For example, 125.9 becomes "125".
    /// </summary>
    public static Dictionary<string, string> GetAttributes()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();

        dictionary.Add("time_overall", ((int)Time.realtimeSinceStartup).ToString());

        return dictionary;
    }

    /// <summary>
    /// Steps 1 to 21 and any unlisted step do nothing. Step 22 clears
    /// bool_time_to_pass_minus_directions_InGame.
    /// </summary>
    public static void EventStep(int step)
    {
        switch (step)
        {

            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:
                break;
            case 12:
                break;
            case 13:
                break;
            case 14:
                break;
            case 15:
                break;
            case 16:
                break;
            case 17:
                break;
            case 18:
                break;
            case 19:
                break;
            case 20:
                break;
            case 21:
                break; 
            case 22:
                bool_time_to_pass_minus_directions_InGame = false;
                break;
        }
    }

}
