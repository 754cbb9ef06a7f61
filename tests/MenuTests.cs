using UnityEngine;
using Xunit;

// The menu hub: panes, back button and key, popups, exit popup; the options pane.
public class MenuTests : GameTest
{
	static void Escape()
	{
		Host.PressKey(KeyCode.Escape);
		// 1.5 s lets a pane or popup finish moving before the next check.
		Run(1.5f);
	}

	static bool OnScreen(GameObject go)
	{
		// A pane counts as shown while its x lies within 682 of the centre.
		return Mathf.Abs(go.transform.position.x) < 682;
	}

	[Fact]
	public void PanesOpenAndCloseWithBackAndEscapeAndTheExitPopupQuits()
	{
		// With the day's reward not taken, the start opens the daily reward pane.
		BootPastTutorial(rewardTaken: false);
		MenuController menu = Scenes.MenuHub;
		// The day's first start opens the daily reward pane: the back button shows instead of options.
		Assert.False(menu.OptionsButton.activeSelf);
		Tap(menu.BackButton);
		Assert.False(menu.BackButton.activeSelf);

		// Another pane's button hides the current pane first.
		Tap(menu.OptionsButton);
		Assert.True(OnScreen(menu.OptionsController));
		GameObject galleryFade = menu.GalleryController.GetComponent<GalleryController>().Fade;
		Press(menu.gameObject, "GalleryButton", 2);
		Assert.False(OnScreen(menu.OptionsController));
		Assert.True(galleryFade.activeSelf);
		Escape();
		Assert.False(galleryFade.activeSelf);
		Assert.True(menu.OptionsButton.activeSelf);

		// No pane open: Escape shows the exit popup and an ad; Cancel closes it, OK quits.
		GameObject exit = menu.popupController.ExitPopup;
		// Counted first, so only this Escape's ad is checked.
		int ads = Adunion4Unity.ShownFullScreenAds.Count;
		Escape();
		Assert.True(exit.activeSelf);
		Assert.Equal(ads + 1, Adunion4Unity.ShownFullScreenAds.Count);
		Press(exit, "Cancel");
		Assert.False(exit.activeSelf);
		// Opening a pane and backing out leaves none open, so the next Escape shows the exit popup
		// again.
		Tap(menu.OptionsButton);
		Tap(menu.BackButton);
		Assert.False(OnScreen(menu.OptionsController));
		Escape();
		Assert.True(exit.activeSelf);
		Press(exit, "OK");
		Assert.True(Application.QuitCalled);
	}

	[Fact]
	public void OptionsChangeWhatTheyNameAndSurviveARestart()
	{
		BootPastTutorial();
		MenuController menu = Scenes.MenuHub;
		Transform options = menu.OptionsController.transform;
		Tap(menu.OptionsButton);
		Assert.Equal("Music ON", options.Find("Music/Text").GetComponent<TextMesh>().text);

		Press(options.gameObject, "Music");
		Press(options.gameObject, "Sound");
		Press(options.gameObject, "Notification");
		GameObject slider = options.Find("SensitivityBar/SensitivityButton").gameObject;
		Assert.Equal("4", options.Find("SensitivityBar/Value").GetComponent<TextMesh>().text);
		Vector2 at = Camera.main.WorldToScreenPoint(slider.transform.position);
		// A drag of 128 pixels to the right over 10 frames moves the value from 4 to 14.
		Host.Drag(at, at + new Vector2(128, 0), 10);
		Run(1f);
		Assert.Equal("14", options.Find("SensitivityBar/Value").GetComponent<TextMesh>().text);
		Assert.Equal(0f, Scenes.MenuHub.transform.Find("Audio/MenuBG").GetComponent<AudioSource>().volume);
		Assert.Equal(0f, options.Find("ShowHideSound").GetComponent<AudioSource>().volume);

		// A later start shows and applies the same choices, and schedules no notification.
		BootPastTutorial();
		options = Scenes.MenuHub.OptionsController.transform;
		Assert.Equal("Music OFF", options.Find("Music/Text").GetComponent<TextMesh>().text);
		Assert.Equal("Sound OFF", options.Find("Sound/Text").GetComponent<TextMesh>().text);
		Assert.True(options.Find("Notification/No").gameObject.activeSelf);
		Assert.Equal("14", options.Find("SensitivityBar/Value").GetComponent<TextMesh>().text);
		// The restored value also puts the handle back, at local x 35.
		Assert.Equal(35f, options.Find("SensitivityBar/SensitivityButton").localPosition.x);
		Assert.Equal(0f, Scenes.MenuHub.transform.Find("Audio/MenuBG").GetComponent<AudioSource>().volume);
		Assert.Empty(MIVEFEN.Notifications.Internal.DeviceNotificationService.Scheduled);
	}

	// The menu loaded again (as the end screen's exit does): the music toggle reaches the new menu's music only,
	// not the destroyed one's.
	[Fact]
	public void MusicToggleAfterTheMenuIsLoadedAgainReachesOnlyTheNewMenu()
	{
		BootPastTutorial();
		Application.LoadLevel("Menu3.0");
		Run(1);
		Tap(Scenes.MenuHub.OptionsButton);
		Press(Scenes.MenuHub.OptionsController, "Music");
		Assert.Equal(0f, Scenes.MenuHub.transform.Find("Audio/MenuBG").GetComponent<AudioSource>().volume);
		// The cast makes the comparison use Unity's null check, which is true for a destroyed
		// component where a plain reference check is not.
		Assert.All(Global.ChangeMusicVolume.GetInvocationList(), handler => Assert.True((Object)handler.Target != null));
	}

	[Fact]
	public void PopupButtonsRunTheirActionsAndEscapeClosesThePopupBeforeThePane()
	{
		BootPastTutorial();
		MenuController menu = Scenes.MenuHub;
		PopupController popups = Popups;
		Tap(menu.OptionsButton);
		int ok = 0, cancel = 0;

		popups.ShowBuyItemGoldPopup(50, () => ok++, () => cancel++);
		// Escape closes the popup only; the pane behind it stays.
		Escape();
		Assert.False(popups.BuyItemGoldPopup.activeSelf);
		Assert.True(OnScreen(menu.OptionsController));
		popups.ShowBuyItemNormalPopup(100, () => ok++, () => cancel++, "Buy?");
		Press(popups.BuyItemNormalPopup, "OK");
		popups.ShowBuyItemGoldPopup(50, () => ok++, () => cancel++);
		Press(popups.BuyItemGoldPopup, "Cancel");
		// Escape ran neither callback: ok counts the normal popup's OK, cancel the gold popup's
		// Cancel.
		Assert.Equal((1, 1), (ok, cancel));
		popups.ShowInfoPopup("YOU NEED GUN!");
		Press(popups.InfoPupup, "OK");
		Assert.False(popups.InfoPupup.activeSelf);

		// With no popup left, this Escape closes the pane.
		Escape();
		Assert.False(OnScreen(menu.OptionsController));
	}
}
