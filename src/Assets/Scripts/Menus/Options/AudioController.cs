/*
 * Applies the global music and sound on/off flags to the menu track and the listed sources, both
 * at start and each time Global.ChangeMusicVolume fires.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

    public AudioSource MenuBG;
    public AudioSource[] Musics;
    public AudioSource[] Sounds;

    void Start()
    {
        if (MenuBG != null)
            MenuBG.Play();
        // The handler is subscribed here and removed in OnDestroy, so a destroyed controller is no
        // longer called.
        Global.ChangeMusicVolume += UpdateAudioVolume;
        UpdateAudioVolume();
    }

    public void UpdateAudioVolume()
    {
        if (MenuBG != null)
            if (Global.MusicVolume)
                MenuBG.volume = 100f;
            else
                MenuBG.volume = 0f;

        for (int i=0; i<Musics.Length; i++)
        {
            if (Global.MusicVolume)
                Musics[i].volume = 100f;
            else
                Musics[i].volume = 0f;
        }

        // Sounds follow SoundVolume, while MenuBG and Musics follow MusicVolume.
        for (int i = 0; i < Sounds.Length; i++)
        {
            if (Global.SoundVolume)
                Sounds[i].volume = 100f;
            else
                Sounds[i].volume = 0f;
        }
    }

    void OnDestroy()
    {
        Global.ChangeMusicVolume -= UpdateAudioVolume;
    }
}
