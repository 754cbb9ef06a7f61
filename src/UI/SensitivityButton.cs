/*
 * A draggable knob that sets Global.Sensitivity from 0 to 19, displayed as 1 to 20. Dragging moves
 * the knob and recomputes the sensitivity, and releasing snaps the knob to the stored value's
 * exact spot.
 */
using UnityEngine;

public class SensitivityButton : MonoBehaviour
{
    public int MinX;
    public int MaxX;
    public TextMesh SensitivityText;

    private int Range=19;

    private Vector3 StartPosition;

	// Use this for initialization
	void Start ()
    {
        SetPosition();
	
        SensitivityText.text = (Global.Sensitivity+1).ToString ();
	}

    private void SetPosition()
    {
        // Maps sensitivity onto the track: with MinX 0 and MaxX 190, sensitivity 5 sits at x 50.
        transform.localPosition = new Vector3(Mathf.Clamp(Global.Sensitivity * (MaxX - MinX) / Range + MinX, MinX, MaxX), transform.localPosition.y, transform.localPosition.z);
    }

	void OnMouseDown()
    {
        if (!Clicker.touchLock)
        {
            StartPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition);
        }
    }

    void OnMouseUp()
    {
        if (!Clicker.touchLock)
        {
            SetPosition();
            // Tutorial page 20 advances to 21 once the knob is released.
            if (MenuController.IsTutorial && MenuController.TutorialPage == 20)
            {
                MenuController.TutorialPage = 21;
            }
        }
    }

    void OnMouseDrag()
    {
        if (!Clicker.touchLock)
        {

            // Screen movement is scaled by 1024, so a drag across the full screen width moves the
            // knob 1024 units, clamped to the track.
            transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x + ((Camera.main.ScreenToViewportPoint(Input.mousePosition).x - StartPosition.x) * 1024), MinX, MaxX), transform.localPosition.y, transform.localPosition.z);

            StartPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition);

            // Truncates: x 55 on that track gives 5.5, which is stored as 5.
            Global.Sensitivity = (int)((transform.localPosition.x - MinX) * Range / (MaxX - MinX));
            SensitivityText.text = (Global.Sensitivity + 1).ToString();
        }
    }

}
