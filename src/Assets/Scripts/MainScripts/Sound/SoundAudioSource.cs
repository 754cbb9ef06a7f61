/*
 * Sets an AudioSource's volume from the global music or sound toggle and follows later toggle
 * changes through Global events. Only music sources start playing on their own.
 */
using UnityEngine;

public class SoundAudioSource : MonoBehaviour
{

	private AudioSource audio;
	
	public bool Music;
	
	public float maxVolume = 1f;

	
	void Start ()
	{
		audio = gameObject.GetComponent<AudioSource>();
		audio.volume = 0f;
		UpdateAudio();
		if(Music)
		{
			Global.ChangeMusicVolume += UpdateMusic;
		}else{
			Global.ChangeSoundVolume += UpdateSound;
		}

		if(Music)
		{
			audio.Play ();
		}
	}

	void OnDestroy()
	{
		Global.ChangeMusicVolume -= UpdateMusic;
		Global.ChangeSoundVolume -= UpdateSound;
	}

	void UpdateAudio()
	{
		if(Music)
		{
			audio.volume = Global.MusicVolume ? maxVolume : 0f;
		}
		else
		{
			// Sound effects play at half of maxVolume, so 0.8 gives 0.4, while music uses the full
			// maxVolume.
			audio.volume = Global.SoundVolume ? maxVolume * .5f : 0f;
		}
	}

	void UpdateMusic()
	{
		if(audio != null)
		{
			audio.volume = Global.MusicVolume ? maxVolume : 0f;
		}
	}

	void UpdateSound()
	{
		if(audio != null)
		{
			audio.volume = Global.SoundVolume ? maxVolume * .5f : 0f;
		}
	}

}
