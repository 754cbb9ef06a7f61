/*
 * Plays a tunnel explosion when StartOutro is called: the camera shake starts at once, and two
 * seconds later fire and smoke play while the big stones are swapped for the small ones.
 */
using UnityEngine;
using System.Collections;

public class TunelExplosion : MonoBehaviour {

    public GameObject BigStones;
    public GameObject SmallStones;
    public ParticleSystem Fire;
    public ParticleSystem Smoke;
    public Animator CameraShake;

    public void StartOutro()
    {
        StartCoroutine(ExplodeTunnel());
    }

    IEnumerator ExplodeTunnel()
    {
        CameraShake.gameObject.SetActive(true);
        CameraShake.enabled = true;
        yield return new WaitForSeconds(2f);
        Fire.Play();
        Smoke.Play();
        BigStones.SetActive(false);
        SmallStones.SetActive(true);
        yield return null;
    }
}
