using System.Linq;
using UnityEngine;
using Xunit;

// Watching a video for a reward, and the ads shown at their placements.
public class VideoAdsTests : GameTest
{
	static Transform Menu { get { return Scenes.MenuHub.transform; } }

	void BootToMenu()
	{
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.Save();
		PlayerPrefs.SetString("LastTakenDailyReward", System.DateTime.Now.Date.ToString());
		Scenes.Boot(s => { });
		NoExceptions();
	}

	static void Tap(GameObject go)
	{
		Host.Tap(go);
		Run(1);
	}

	[Fact]
	public void AWatchedVideoPaysOnceFromTheButtonAndFromANotEnoughPopup()
	{
		BootToMenu();
		Tap(Menu.Find("WatchVideo").gameObject);
		Assert.Equal(new[] { "18" }, Adunion4Unity.ShownVideoAds);
		Run(2);
		Assert.Equal(12, Gold);
		Assert.Equal(5500, Silver);
		Assert.Equal("12", Scenes.MenuHub.upperBarcontroller.GoldCoins.text);

		// 50 gold for a pack: not enough, and the popup's OK shows the video instead.
		Tap(Menu.Find("GoToShopButton").gameObject);
		Tap(ShopController.instance.GetComponentsInChildren<ShopItem>().Single(i => i.ID == 0).gameObject);
		PopupController popups = Scenes.MenuHub.popupController;
		Assert.Equal("You don't have enough gold!", popups.BuyItemGoldPopupDesc.text);
		Tap(popups.BuyItemGoldPopup.transform.Find("OK").gameObject);
		Run(2);
		Assert.Equal(new[] { "18", "18" }, Adunion4Unity.ShownVideoAds);
		Assert.Equal(14, Gold);
		Assert.Equal(6500, Silver);
	}

	[Fact]
	public void MenuPlacements()
	{
		BootToMenu();
		Assert.Equal(new[] { "10", "11" }, Adunion4Unity.ShownFullScreenAds);

		Tap(Menu.Find("GoToShopButton").gameObject);
		Assert.Equal(new[] { "8" }, Adunion4Unity.ShownBanners);
		Run(1);
		Host.PressKey(KeyCode.Escape);
		Run(1.5f);
		Assert.Equal(1, Adunion4Unity.CloseBannerCount);

		// Back with no pane open: the exit popup and its ad.
		Host.PressKey(KeyCode.Escape);
		Run(1);
		Assert.True(Scenes.MenuHub.popupController.ExitPopup.activeSelf);
		Assert.Equal(new[] { "10", "11", "10" }, Adunion4Unity.ShownFullScreenAds);
	}
}
