/*
 * Reload indicator. StartReload shows Ammo and Arrows and turns the arrows -10 degrees about z
 * each frame, tied to frame rate, until StopReload hides both. ReloadIn and ReloadOut alternate a
 * 1.7× scale pulse through iTween oncomplete callbacks, and only ReloadIn checks the flag.
 */
using UnityEngine;

public class ReloadAnim : MonoBehaviour
{
    public GameObject Ammo;
    public GameObject Arrows;
    bool reload;
    // Use this for initialization
    void Start()
    {
        Ammo.SetActive(false);
        Arrows.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (reload)
        {
            Arrows.transform.Rotate(0,0,-10);
        }
    }

    public void StartReload()
    {
        reload = true;
        Ammo.SetActive(true);
        Arrows.SetActive(true);
    }

    void ReloadIn()
    {
        if (reload)
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one*1.7f,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeInCubic, "oncomplete", "ReloadOut",
            "onupdatetarget", gameObject));
    }

    void ReloadOut()
    {
        
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeInCubic, "oncomplete", "ReloadIn",
            "onupdatetarget", gameObject));
      
    }

    public void StopReload()
    {
        reload = false;
        Ammo.SetActive(false);
        Arrows.SetActive(false);
    }
}
