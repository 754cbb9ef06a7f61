using System.Linq;
using UnityEngine;
using Xunit;

// Watching a video for a reward, and the ads shown at their placements.
public class VideoAdsTests : GameTest
{
	static Transform Menu { get { return Scenes.MenuHub.transform; } }

	[Fact]
	public void AWatchedVideoPaysOnceFromTheButtonAndFromANotEnoughPopup()
	{
		BootPastTutorial();
		Press(Menu.gameObject, "WatchVideo");
		// One entry means the button showed exactly one video.
		Assert.Equal(new[] { "18" }, Adunion4Unity.ShownVideoAds);
		// Gold and silver are checked only after two seconds of run time, not right after the
		// press.
		Run(2);
		Assert.Equal(12, Gold);
		Assert.Equal(5500, Silver);
		// The upper bar's label must follow the balance, not just the stored amount.
		Assert.Equal("12", Scenes.MenuHub.upperBarcontroller.GoldCoins.text);

		// 50 gold for a pack: not enough, and the popup's OK shows the video instead.
		Press(Menu.gameObject, "GoToShopButton");
		Tap(ShopController.instance.GetComponentsInChildren<ShopItem>().Single(i => i.ID == 0).gameObject);
		Assert.Equal("You don't have enough gold!", Popups.BuyItemGoldPopupDesc.text);
		Press(Popups.BuyItemGoldPopup, "OK");
		Run(2);
		// The list only grows, so a second video shows as a second entry.
		Assert.Equal(new[] { "18", "18" }, Adunion4Unity.ShownVideoAds);
		// Each video adds 2 gold and 1000 silver: 12 to 14 and 5500 to 6500.
		Assert.Equal(14, Gold);
		Assert.Equal(6500, Silver);
	}

	// The loader's two ads; banners over the shop, the mercenaries and the mission popup; a full-screen ad
	// for Play, one as the armory closes and one with the exit popup.
	[Fact]
	public void MenuPlacements()
	{
		BootPastTutorial();
		// The loader's two ads show at boot, so every later list starts with these two.
		Assert.Equal(new[] { "10", "11" }, Adunion4Unity.ShownFullScreenAds);

		Press(Menu.gameObject, "GoToShopButton");
		Assert.Equal(new[] { "8" }, Adunion4Unity.ShownBanners);
		Tap(Scenes.MenuHub.BackButton);
		// Close counts add up across panes: one per Back.
		Assert.Equal(1, Adunion4Unity.CloseBannerCount);
		Press(Menu.gameObject, "MercenaryButton");
		Assert.Equal(new[] { "8", "8" }, Adunion4Unity.ShownBanners);
		Tap(Scenes.MenuHub.BackButton);
		Assert.Equal(2, Adunion4Unity.CloseBannerCount);

		Tap(Pin(1).gameObject);
		Assert.Equal(new[] { "8", "8", "8" }, Adunion4Unity.ShownBanners);
		Press(Scenes.MenuHub.MissionPopup.GetComponent<MissionPopup>().Popup, "Play");
		Assert.Equal(3, Adunion4Unity.CloseBannerCount);
		Assert.Equal(new[] { "10", "11", "12" }, Adunion4Unity.ShownFullScreenAds);
		Run(1);
		Tap(Scenes.MenuHub.BackButton);
		Assert.Equal(new[] { "10", "11", "12", "13" }, Adunion4Unity.ShownFullScreenAds);

		// Back with no pane open: the exit popup and its ad.
		Run(1);
		Host.PressKey(KeyCode.Escape);
		Run(1);
		Assert.True(Popups.ExitPopup.activeSelf);
		// The exit popup's ad repeats an id already shown at boot, so ids are not unique in the
		// list.
		Assert.Equal(new[] { "10", "11", "12", "13", "10" }, Adunion4Unity.ShownFullScreenAds);
	}

	// In a mission: a full-screen ad on pause; the end screen's full-screen ad and banner, and its video on the way out.
	[Fact]
	public void MissionPlacements()
	{
		Loadout(1);
		GUIController hud = StartMission(1, GameModeEnum.KillMode, GameDifficultyEnum.Easy, 3).guicontroller;
		Host.Tap(hud.GameInterface.transform.Find("Pause").gameObject);
		Assert.Equal(new[] { "10" }, Adunion4Unity.ShownFullScreenAds);
		Press(hud.PauseButton, "Exit");
		Assert.True(Scenes.Mission.gameplayMissionStatus.gameObject.activeSelf);
		Assert.Equal(new[] { "10", "10" }, Adunion4Unity.ShownFullScreenAds);
		Assert.Equal(new[] { "8" }, Adunion4Unity.ShownBanners);

		// Capped at 30 taps so that a menu that never loads fails the assert below rather than
		// looping.
		for (int t = 0; t < 30 && Application.loadedLevelName != "Menu3.0"; t++)
			Tap(Scenes.Mission.gameplayMissionStatus.gameObject);
		Assert.Equal("Menu3.0", Application.loadedLevelName);
		Assert.Equal(1, Adunion4Unity.CloseBannerCount);
		Assert.Equal(new[] { "17" }, Adunion4Unity.ShownVideoAds);
	}
}
