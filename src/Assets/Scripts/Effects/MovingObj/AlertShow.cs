/*
 * Blinking alert. It turns transparent at start. Show plays one random sound and queues fades that
 * swing alpha between 1 and 0.4 every 0.4 s, with three bright peaks, before fading to 0 from 2.4
 * s.
 */
using System;
using UnityEngine;

public class AlertShow : MonoBehaviour
{
    public AudioSource[] Sounds;
	void Start () {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", 0.0f));
	}

    public void Show()
    {
        PlaySounds();
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "time", 0.3f));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.4f, "time", 0.3f, "delay", 0.4f));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "time", 0.3f, "delay", 0.8f));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.4f, "time", 0.3f, "delay", 1.2f));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "time", 0.3f, "delay", 1.6f));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.4f, "time", 0.3f, "delay", 2.0f));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", 0.3f, "delay", 2.4f));
    }

    /// <summary>
    /// Picks a uniform index below Sounds.Length. If that slot is unassigned it recurses to pick
    /// again until it finds an assigned source.
    /// </summary>
    void PlaySounds()
    {
        if (Sounds.Length > 0)
        {
            int rand = UnityEngine.Random.Range(0, Sounds.Length);
            if (Sounds[rand] != null)
            {
                Sounds[rand].Play();
            }
            else
            {
                PlaySounds();
            }
        }

    }

}
