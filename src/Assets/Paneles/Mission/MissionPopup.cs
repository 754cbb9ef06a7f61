/*
 * Shows the mission briefing popup. SetInfo fills in the title, condition, rewards and difficulty
 * skulls and stores the description. Show then slides the popup in and types that description out
 * one character at a time. Hide slides it away and deactivates the object a second later, and Play
 * moves on to the armory panel.
 */
using UnityEngine;
using System.Collections;

public class MissionPopup : MonoBehaviour, IPane {
	public MenuController controller;

	public GameObject Popup;
	public GameObject fade;
	public TextMesh Name;
	public TextMesh Desc;
	public TextMesh ConditionToWin;
	public TextMesh NormalCoins;
	public TextMesh GoldCoins;
	public GameObject EasySkull;
	public GameObject MediumSkull;
	public GameObject HardSkull;

	public MissionArmory Armory;

	public AudioSource TypeWriterAudio;
	public AudioSource ShowHideAudio;

	private string description = string.Empty;

	public void SetInfo(string name, string desc, string condition, int normalcoins, int goldcoins, GameDifficultyEnum diff, int ID, int IDTxt) {
		Name.text = "Mission: " + name;
		description = desc;
		ConditionToWin.text = condition;
		NormalCoins.text = "x"+normalcoins;
		GoldCoins.text = "x"+goldcoins;
		EasySkull.SetActive(false);
		MediumSkull.SetActive(false);
		HardSkull.SetActive(false);
		// The skulls add up: Hard shows three, Medium two, Easy one, and any other value shows
		// none.
		switch (diff) {
			case GameDifficultyEnum.Hard:
				HardSkull.SetActive(true);
				MediumSkull.SetActive(true);
				EasySkull.SetActive(true);
				break;
			case GameDifficultyEnum.Medium:
				MediumSkull.SetActive(true);
				EasySkull.SetActive(true);
				break;
			case GameDifficultyEnum.Easy:
				EasySkull.SetActive(true);
	            break;
		}
	}

	public float Show() {
		Debug.Log("+++ showbanner mission");
		Adunion4Unity.Instance.ShowBanner("8");
		if(MenuController.IsTutorial) {
			MenuController.TutorialPage = 12;
		}
		iTween.MoveTo(Popup, iTween.Hash("position", new Vector3(0, 0f, 0f), "time", 1f));
		// Cancels the delayed deactivation left by a recent Hide, so reopening within a second
		// does not switch the popup off again.
		CancelInvoke("OffGameObject");
		gameObject.SetActive(true);
		// Stops any typing still running so the description starts again from its first character.
		StopCoroutine("TypeWriter");
		StartCoroutine("TypeWriter");
		ShowHideAudio.Play();
		return 1f;
	}
	
	public float Hide() {
		Debug.Log("+++ closebanner mission");
		Adunion4Unity.Instance.CloseBanner();
		iTween.MoveTo(Popup, iTween.Hash("position", new Vector3(0, -1000f, 0f), "time", 1f));
		StopCoroutine("TypeWriter");
		Invoke ("OffGameObject", 1f);
		TypeWriterAudio.Stop();
		ShowHideAudio.Play();
		// Returns 0.5 although the tween and the delayed deactivation both take 1 second.
		return 0.5f;
	}
	
	void OffGameObject() {
		gameObject.SetActive(false);
	}
	
	IEnumerator TypeWriter() {
		// With sound off the audio is only muted, so typing keeps the same pace.
		if(!Global.SoundVolume) {
			TypeWriterAudio.volume = 0f;
		} else {
			TypeWriterAudio.volume = 1f;
		}
		TypeWriterAudio.Play();
		Desc.text = string.Empty;
		char[] temp = description.ToCharArray();
		for (int i = 0; i <= temp.Length-1; i++) {
			// A '/' in the description becomes a line break.
			if(temp[i] == '/') {
				Desc.text += '\n';
			} else {
				Desc.text += temp[i];
			}
			// Typing waits 0.1 seconds after a space and one frame after any other character, so
			// "ab cd" takes four frames plus 0.1 seconds.
			if(temp[i] == ' ') {
				yield return new WaitForSeconds(0.1f);
			} else {
				yield return null;
			}
		}
		TypeWriterAudio.Stop();
	}

	public void Play() {
		controller.ShowMissionArmory();
		Adunion4Unity.Instance.ShowFullScreenAd( "12" );
	}

	public void X() {
		controller.HideCurrent();
	}
}
