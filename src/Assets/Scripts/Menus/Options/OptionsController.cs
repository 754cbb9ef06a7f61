/*
 * An options panel that slides in from the left to x -330 or out to x -550 over 0.5 s, with both
 * positions adjusted by UIFloatingElement.
 */
using UnityEngine;

public class OptionsController: MonoBehaviour, IPane
{
    public AudioSource ShowHideSound;

    void Start()
    {
        // The panel starts hidden, which also plays the show/hide sound once at start.
        Hide();
    }

    public float Show()
    {
        ShowHideSound.Play();
        iTween.MoveTo(gameObject, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-330, 0f, 0f) , UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
        // Returns the tween duration.
        return 0.5f;
    }

    public float Hide()
    {
        ShowHideSound.Play();
        iTween.MoveTo(gameObject, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-550, 0f, 0f) , UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
        return 0.5f;
    }
}
