/*
 * Plays Sound after SoundDelay and loads Scene after Delay; the skip button is shown only when the
 * stored TutorialDone value is non-zero.
 */
using UnityEngine;

public class StartScene : MonoBehaviour {
    public string Scene;
    public float Delay;
    public GameObject SkipButton;
    public AudioSource Sound;
    public float SoundDelay;
	// Use this for initialization
	void Start () {
        Sound.PlayDelayed(SoundDelay);
        if (DistributedPrefs.GetInt("TutorialDone", 0) == 0)
        {
            SkipButton.SetActive(false);
        }
        else
        {
            SkipButton.SetActive(true);
        }
        Invoke("RunScene", Delay);
	}

    void RunScene()
    {
        Application.LoadLevel(Scene);
    }
    public void Skip()
    {

        // Cancelling the pending RunScene stops the scene from being loaded a second time.
        CancelInvoke("RunScene");
        Application.LoadLevel(Scene);
    }
}
