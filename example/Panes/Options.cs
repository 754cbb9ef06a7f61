/*
 * Builds the options pane under the menu. Music and sound buttons each get a text and a No marker,
 * and the notification button gets a No marker. A sensitivity slider sits in a bar with its value
 * text. The pane also adds the menu's AudioController, which holds only the menu background music
 * source.
 */
using UnityEngine;

// The options pane (slides in from the left): music, sound and notification toggles and the look sensitivity slider;
// the menu's music and a sound source that follow the toggles.
public static partial class Scenes
{
	static GameObject OptionsPane(MenuController menu)
	{
		OptionsController options = Add<OptionsController>("Options", menu.transform);
		Transform root = options.transform;
		root.position = new Vector3(-720, 0, 0);
		options.ShowHideSound = Add<AudioSource>("ShowHideSound", root);
		// The show and hide sound object also carries a SoundAudioSource.
		options.ShowHideSound.gameObject.AddComponent<SoundAudioSource>();

		MusicButton music = Button<MusicButton>("Music", root, new Vector3(-720, 150, -1));
		music.Text = Text("Text", music.transform);
		music.No = Obj("No", music.transform);
		SoundButton sound = Button<SoundButton>("Sound", root, new Vector3(-720, 50, -1));
		sound.Text = Text("Text", sound.transform);
		sound.No = Obj("No", sound.transform);
		NotificationButton notification = Button<NotificationButton>("Notification", root, new Vector3(-720, -50, -1));
		notification.No = Obj("No", notification.transform);

		Transform bar = Obj("SensitivityBar", root).transform;
		bar.position = new Vector3(-720, -150, -1);
		SensitivityButton slider = Button<SensitivityButton>("SensitivityButton", bar, new Vector3(-720, -150, -2));
		// The slider's x range is symmetric and 190 wide, from -95 to 95.
		slider.MinX = -95;
		slider.MaxX = 95;
		slider.SensitivityText = Text("Value", bar);

		AudioController audio = Add<AudioController>("Audio", menu.transform);
		audio.MenuBG = Add<AudioSource>("MenuBG", audio.transform);
		// Musics and Sounds start as empty arrays rather than null.
		audio.Musics = new AudioSource[0];
		audio.Sounds = new AudioSource[0];
		return options.gameObject;
	}
}
