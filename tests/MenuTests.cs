using UnityEngine;
using Xunit;

// The menu hub: panes, back button and key, popups, exit popup; the options pane.
public class MenuTests : GameTest
{
	// A later start, past the tutorial.
	void BootPastTutorial()
	{
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.Save();
		Restart();
		Scenes.Boot(s => { });
		NoExceptions();
	}

	static void Tap(GameObject button)
	{
		Assert.True(button.activeInHierarchy, button.name + " is shown");
		Host.Tap(button);
		Run(1.5f);
	}

	static void Escape()
	{
		Host.PressKey(KeyCode.Escape);
		Run(1.5f);
	}

	static bool OnScreen(GameObject go)
	{
		return Mathf.Abs(go.transform.position.x) < 682;
	}

	[Fact]
	public void PanesOpenAndCloseWithBackAndEscapeAndTheExitPopupQuits()
	{
		BootPastTutorial();
		MenuController menu = Scenes.MenuHub;
		// The day's first start opens the daily reward pane: the back button shows instead of options.
		Assert.False(menu.OptionsButton.activeSelf);
		Tap(menu.BackButton);
		Assert.False(menu.BackButton.activeSelf);

		// Another pane's button hides the current pane first.
		Tap(menu.OptionsButton);
		Assert.True(OnScreen(menu.OptionsController));
		GameObject galleryFade = menu.GalleryController.GetComponent<GalleryController>().Fade;
		Tap(menu.transform.Find("GalleryButton").gameObject);
		Assert.False(OnScreen(menu.OptionsController));
		Assert.True(galleryFade.activeSelf);
		Escape();
		Assert.False(galleryFade.activeSelf);
		Assert.True(menu.OptionsButton.activeSelf);

		// No pane open: Escape shows the exit popup and an ad; Cancel closes it, OK quits.
		GameObject exit = menu.popupController.ExitPopup;
		int ads = Adunion4Unity.ShownFullScreenAds.Count;
		Escape();
		Assert.True(exit.activeSelf);
		Assert.Equal(ads + 1, Adunion4Unity.ShownFullScreenAds.Count);
		Tap(exit.transform.Find("Cancel").gameObject);
		Assert.False(exit.activeSelf);
		Tap(menu.OptionsButton);
		Tap(menu.BackButton);
		Assert.False(OnScreen(menu.OptionsController));
		Escape();
		Assert.True(exit.activeSelf);
		Tap(exit.transform.Find("OK").gameObject);
		Assert.True(Application.QuitCalled);
	}

	[Fact]
	public void OptionsChangeWhatTheyNameAndSurviveARestart()
	{
		PlayerPrefs.SetString("LastTakenDailyReward", System.DateTime.Now.Date.ToString());
		BootPastTutorial();
		MenuController menu = Scenes.MenuHub;
		Transform options = menu.OptionsController.transform;
		Tap(menu.OptionsButton);
		Assert.Equal("Music ON", options.Find("Music/Text").GetComponent<TextMesh>().text);

		Tap(options.Find("Music").gameObject);
		Tap(options.Find("Sound").gameObject);
		Tap(options.Find("Notification").gameObject);
		GameObject slider = options.Find("SensitivityBar/SensitivityButton").gameObject;
		Assert.Equal("4", options.Find("SensitivityBar/Value").GetComponent<TextMesh>().text);
		Vector2 at = Camera.main.WorldToScreenPoint(slider.transform.position);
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
		Assert.Equal(35f, options.Find("SensitivityBar/SensitivityButton").localPosition.x);
		Assert.Equal(0f, Scenes.MenuHub.transform.Find("Audio/MenuBG").GetComponent<AudioSource>().volume);
		Assert.Empty(MIVEFEN.Notifications.Internal.DeviceNotificationService.Scheduled);
	}

	[Fact]
	public void PopupButtonsRunTheirActionsAndEscapeClosesThePopupBeforeThePane()
	{
		PlayerPrefs.SetString("LastTakenDailyReward", System.DateTime.Now.Date.ToString());
		BootPastTutorial();
		MenuController menu = Scenes.MenuHub;
		PopupController popups = menu.popupController;
		Tap(menu.OptionsButton);
		int ok = 0, cancel = 0;

		popups.ShowBuyItemGoldPopup(50, () => ok++, () => cancel++);
		Escape();
		Assert.False(popups.BuyItemGoldPopup.activeSelf);
		Assert.True(OnScreen(menu.OptionsController));
		popups.ShowBuyItemNormalPopup(100, () => ok++, () => cancel++, "Buy?");
		Tap(popups.BuyItemNormalPopup.transform.Find("OK").gameObject);
		popups.ShowBuyItemGoldPopup(50, () => ok++, () => cancel++);
		Tap(popups.BuyItemGoldPopup.transform.Find("Cancel").gameObject);
		Assert.Equal((1, 1), (ok, cancel));
		popups.ShowInfoPopup("YOU NEED GUN!");
		Tap(popups.InfoPupup.transform.Find("OK").gameObject);
		Assert.False(popups.InfoPupup.activeSelf);

		// Not enough gold: OK plays a video that pays 2 gold and 1000 silver, and the upper bar follows.
		popups.ShowBuyItemNoEnoughtGoldPopup(50, () => ok++, null);
		Assert.Equal("You don't have enough gold!", popups.BuyItemGoldPopupDesc.text);
		Tap(popups.BuyItemGoldPopup.transform.Find("OK").gameObject);
		Assert.Equal(new[] { "18" }, Adunion4Unity.ShownVideoAds);
		Assert.Equal((5500, 12, 1), (Silver, Gold, ok));
		Assert.Equal("12", menu.upperBarcontroller.GoldCoins.text);
		Assert.Equal("5500", menu.upperBarcontroller.NormalCoins.text);

		Escape();
		Assert.False(OnScreen(menu.OptionsController));
	}
}
