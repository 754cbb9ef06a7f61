/*
 * Text that flashes. Start makes it transparent at once, and Show fades it in over 0.1 s, then
 * fades it back out over 0.5 s after a 0.5 s delay.
 */
using UnityEngine;

public class CountingObj : MonoBehaviour
{

    public TextMesh text;
	void Start () {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", 0.0f, "easetype", iTween.EaseType.easeInCubic ));
	}
	
	// Update is called once per frame
    void Update()
    {
	
	}

    public void Show()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "time", 0.1f, "easetype", iTween.EaseType.easeInCubic));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInCubic));
    }

}
