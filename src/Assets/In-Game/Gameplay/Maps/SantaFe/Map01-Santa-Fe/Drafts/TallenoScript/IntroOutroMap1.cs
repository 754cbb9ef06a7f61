/*
 * Plays a map's scripted intro and outro around a train and a series of cameras, driven by delayed
 * Invoke calls. Intro switches cameras at 3 and 5 seconds, turns the last off at 10 and returns
 * that 10-second length; Outro sends the train off, starts the tunnel explosion and returns 3.
 * Skip cancels the pending camera and voice calls and resets the train only if the outro has not
 * begun. Each voice line plays a random clip and shows the text at the same index.
 */
using UnityEngine;

public class IntroOutroMap1 : MonoBehaviour, IIntroOutro
{
	
	public GameObject cameraIntro;
	public GameObject cameraIntro2;
	public GameObject cameraIntro3;
	public GameObject Train;
	public AudioSource TrainSound;
	public TunelExplosion outro;
	public Animator Hero;
	public float delayHero;
	private bool outroStarted = false;
	
	public TextMesh TextPlaceHolder;
	public TextMesh TextPlaceHolderShadow;
	public string[] StartMissionText;
	public string[] EndMissionText;
	public AudioSource[] StartMissionSounds;
	public AudioSource[] EndMissionSounds;
	
	void Start ()
	{
		// The hero stays hidden until Intro or Outro shows it.
		if (Hero != null)
			Hero.gameObject.SetActive (false);
	}
	
	public float Intro ()
	{
		TrainSound.Play ();
		if (Hero != null)
			Hero.gameObject.SetActive (true);
		
		Invoke ("StartMissionSoundPlay",StartSoundDelay);
		
		Train.transform.position = new Vector3 (0f, 0f, -71f);
		cameraIntro.SetActive (true);
		Train.GetComponent<Animator> ().Play ("Intro");
		Invoke ("StopTrainSound", 9f);
		Invoke ("OffCamera", 3f);
		Invoke ("OffCamera2", 5f);
		Invoke ("OffCamera3", 10f);
		return 10f;
	}

	void StopTrainSound ()
	{
		TrainSound.Stop ();
	}
		
	void OffCamera ()
	{
		cameraIntro.SetActive (false);
		cameraIntro.GetComponent<Camera> ().enabled = false;
		cameraIntro2.SetActive (true);
		cameraIntro2.GetComponent<Camera> ().enabled = true;
	}
	
	void OffCamera2 ()
	{
		cameraIntro2.SetActive (false);
		cameraIntro2.GetComponent<Camera> ().enabled = false;
		cameraIntro3.SetActive (true);
		cameraIntro3.GetComponent<Camera> ().enabled = true;
	}
	
	void OffCamera3 ()
	{
		cameraIntro3.SetActive (false);
		cameraIntro3.GetComponent<Camera> ().enabled = false;
		if (Hero != null)
			Hero.gameObject.SetActive (false);
	}
	
	public float Outro ()
	{
		if (Hero != null)
			Hero.gameObject.SetActive (true);
		outroStarted = true;
		
		Invoke ("EndMissionSoundPlay",EndSoundDelay);
		
		// The train moves to z = 60 over 7 s after a 3.5 s delay; its sound starts with that same
		// delay and stops at 11.5 s, one second after the move ends.
		iTween.MoveTo (Train, iTween.Hash (	"position", new Vector3 (0f, 0f, 60f),"time", 	7f,"delay", 	3.5f,"easetype", 	iTween.EaseType.easeInQuad	));
		TrainSound.PlayDelayed (3.5f);
		Invoke ("StopTrainSound", 11.5f);
		outro.StartOutro ();
		return 3f;
	}
	
	public void Skip ()
	{
		// Once the outro has started the train is left moving; otherwise its sound, tween and
		// animation are stopped and it is put back at z = -1.
		if (!outroStarted) {
			TrainSound.Stop ();
			if (Hero != null)
				Hero.gameObject.SetActive (false);
			iTween.Stop (Train);
			Train.GetComponent<Animator> ().Play ("Empty");
			Train.transform.position = new Vector3 (0f, 0f, -1f);
		}
		
		CancelInvoke ("OffCamera");
		CancelInvoke ("OffCamera2");
		CancelInvoke ("OffCamera3");
		
		CancelInvoke ("StartMissionSoundPlay");
		CancelInvoke ("EndMissionSoundPlay");
		
		if (cameraIntro != null)
			cameraIntro.SetActive (false);
		if (cameraIntro2 != null)
			cameraIntro2.SetActive (false);
		if (cameraIntro3 != null)
			cameraIntro3.SetActive (false);
	}

	public float StartSoundDelay;
	public float EndSoundDelay;
	private void StartMissionSoundPlay()
	{
		if(StartMissionSounds.Length>0)
		{
			// Random.Range with ints excludes the upper bound, so v lies in [0, Length);
			// StartMissionText is read at the same index and needs at least as many entries.
			int v=UnityEngine.Random.Range(0,StartMissionSounds.Length);
			if(StartMissionSounds[v]!=null)
			{
				this.TextPlaceHolder.text = StartMissionText[v];
				this.TextPlaceHolderShadow.text = StartMissionText[v];
				this.TextPlaceHolder.gameObject.SetActive(true);
				this.TextPlaceHolderShadow.gameObject.SetActive(true);
				StartMissionSounds[v].Play();
				// The text hides after the clip's own length; Skip does not cancel this call.
				Invoke("HideText",StartMissionSounds[v].clip.length);
			}
		}
	}
	private void EndMissionSoundPlay()
	{
		if(EndMissionSounds.Length>0)
		{
			int v=UnityEngine.Random.Range(0,EndMissionSounds.Length);
			if(EndMissionSounds[v]!=null)
			{
				this.TextPlaceHolder.text = EndMissionText[v];
				this.TextPlaceHolderShadow.text = EndMissionText[v];
				this.TextPlaceHolder.gameObject.SetActive(true);
				this.TextPlaceHolderShadow.gameObject.SetActive(true);
				EndMissionSounds[v].Play();
				Invoke("HideText",EndMissionSounds[v].clip.length);
			}
		}
	}
	
	private void HideText()
	{
		this.TextPlaceHolderShadow.gameObject.SetActive(false);
		this.TextPlaceHolder.gameObject.SetActive(false);
	}
}
