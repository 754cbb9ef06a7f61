using System.Linq;
using UnityEngine;
using Xunit;

// The shop job: items and boosts for gold, the bank's in-app purchases.
public class ShopTests : GameTest
{
	static ShopController Shop { get { return ShopController.instance; } }

	static GameObject Item(int id)
	{
		// Single throws when no item, or more than one, has the id.
		return Shop.GetComponentsInChildren<ShopItem>().Single(i => i.ID == id).gameObject;
	}

	static BoostItem[] Boosts { get { return Shop.GetComponentsInChildren<BoostItem>(); } }

	static GameObject Boost(BoostEnum boost)
	{
		return Boosts.Single(b => b.boost == boost).gameObject;
	}

	// At level 5: a pack and two boosts for gold, one of them infinite, which the armory then equips.
	[Fact]
	public void BuyItemsAndBoostsForGold()
	{
		DistributedPrefs.SetInt("PlayerLevel", 5);
		DistributedPrefs.SetInt("LvlShowPopup", 5);
		BootPastTutorial();
		// The store pays for 450 gold.
		Unibiller.CompletePurchaseForTest("gold450");
		// Starting gold is 10, so 10 + 450 = 460.
		Assert.Equal("460", Scenes.MenuHub.upperBarcontroller.GoldCoins.text);
		// Any store payment also removes the ads.
		Assert.True(Global.NoAds);

		Press(Scenes.MenuHub.gameObject, "GoToShopButton");
		Assert.True(Shop.ItemsMenu.activeInHierarchy);
		Assert.Equal("x5", Shop.shopItemController.GranadeAmount.text);
		Assert.Equal("x5", Shop.shopItemController.MedkitAmount.text);

		Tap(Item(2));
		Assert.Equal("33", Popups.BuyItemGoldPopupAmount.text);
		Press(Popups.BuyItemGoldPopup, "OK");
		// The pack costs 33 (460 − 33 = 427) and adds ten grenades: x5 becomes x15.
		Assert.Equal(427, Gold);
		Assert.Equal("x15", Shop.shopItemController.GranadeAmount.text);
		Assert.Equal("x5", Shop.shopItemController.MedkitAmount.text);

		Tap(Shop.BoostIco);
		Assert.Equal(8, Boosts.Length);
		Tap(Boost(BoostEnum.DOUBLE_CASH));
		Press(Popups.BuyItemGoldPopup, "OK");
		Assert.Equal("x2", Shop.boostItemController.DoubleCashAmount.text);
		Tap(Boost(BoostEnum.NO_RELOAD));
		Assert.Equal("300", Popups.BuyItemGoldPopupAmount.text);
		Press(Popups.BuyItemGoldPopup, "OK");
		// 427 − 10 for double cash − 300 for no-reload = 117.
		Assert.Equal(117, Gold);
		Assert.Equal("117", Scenes.MenuHub.upperBarcontroller.GoldCoins.text);
		// An infinite boost leaves the list once bought: 8 becomes 7.
		Assert.Equal(7, Boosts.Length);
		Assert.DoesNotContain(Boosts, b => b.boost == BoostEnum.NO_RELOAD);
		// The shortened list still scrolls (the finger put on a boost opens its buy popup too).
		Vector3 from = Camera.main.WorldToScreenPoint(Boost(BoostEnum.POWER_UP).transform.position);
		Host.Drag(from, from + new Vector3(0, 150, 0), 5);
		Run(1);
		// The drag also opened a buy popup; Cancel closes it without paying.
		Press(Popups.BuyItemGoldPopup, "Cancel");

		// The armory equips it: from the map's first pin, its popup's Play, a double tap on the boost.
		Tap(Scenes.MenuHub.BackButton);
		MissionArmory armory = OpenArmory();
		// This tap and the next make the double tap that equips the boost.
		Host.Tap(armory.transform.Find("RightBook/Boost1").gameObject);
		Tap(armory.transform.Find("RightBook/Boost1").gameObject);
		Assert.Equal("NO_RELOAD", armory.BoostSlots[0].BoostTexture.sprite.name);
		// Equipping costs nothing.
		Assert.Equal(117, Gold);
	}

	[Fact]
	public void NotEnoughGoldOrALevelLockChargesNothing()
	{
		BootPastTutorial();
		Press(Scenes.MenuHub.gameObject, "GoToShopButton");
		Tap(Item(0));
		Assert.Equal("You don't have enough gold!", Popups.BuyItemGoldPopupDesc.text);
		// The item costs 50 and only 10 gold is held, so nothing is charged.
		Assert.Equal("50", Popups.BuyItemGoldPopupAmount.text);
		Press(Popups.BuyItemGoldPopup, "Cancel");
		Assert.False(Popups.BuyItemGoldPopup.activeSelf);

		Tap(Shop.BoostIco);
		Tap(Boost(BoostEnum.ARMOR_PIERCING_BULLET));
		Assert.True(Popups.InfoPupup.activeSelf);
		Assert.Equal("This extra item is \n unlocked at Level 6.\nYour Level is now 1.", Popups.InfoPopupDesc.text);
		Assert.Equal(10, Gold);
		Assert.Equal("x5", Shop.shopItemController.GranadeAmount.text);
	}

	// A small flick on the bank's list glides it, then it steps to the nearest product 0.08 of a product a frame
	// (the first step shows with the second), never faster.
	[Fact]
	public void BankListSettlesAfterAFlick()
	{
		BootPastTutorial();
		Press(Scenes.MenuHub.gameObject, "GoToShopButton");
		Tap(Shop.BankIco);
		Shop.BankMenu.SetActive(true);
		Transform first = BankItemsController.instance.GetComponentsInChildren<BankItem>()[0].transform;
		Vector2 at = Camera.main.WorldToScreenPoint(first.position);
		// 14 pixels in zero frames counts as a flick, not a slow drag.
		Host.Drag(at, at + new Vector2(0, 14), 0);
		float y = first.localPosition.y, fastest = 0;
		for (int i = 0; i < 60; i++)
		{
			Run(Host.FrameTime);
			fastest = Mathf.Max(fastest, Mathf.Abs(first.localPosition.y - y));
			y = first.localPosition.y;
		}
		// The list settles two products along: 160 + 2 × 165 = 490, to one decimal.
		Assert.Equal(160f + 2 * 165f, y, 1);
		// One step is 0.08 × 165 = 13.2; two can show in the same frame, giving 26.4 plus 0.1 of
		// slack.
		Assert.True(fastest <= 2 * 0.08f * 165 + 0.1f, "moved " + fastest + " in a frame");
	}

	[Fact]
	public void BankPurchaseNeedsInternetAnUnpaidOneCreditsNothingAPaidGunIsBought()
	{
		BootPastTutorial();
		// The bank lies in the shop, hidden when it opens; its tab shows nothing in this build, so the test shows the list itself.
		Press(Scenes.MenuHub.gameObject, "GoToShopButton");
		Assert.False(Shop.BankMenu.activeSelf);
		Tap(Shop.BankIco);
		// The tab alone leaves the list hidden, so it is shown by hand.
		Shop.BankMenu.SetActive(true);
		BankItem[] products = BankItemsController.instance.GetComponentsInChildren<BankItem>();
		Assert.Equal(new[] { "GOLD1400", "SILVER700000" }, products.Where(p => p.MostPopular.activeSelf).Select(p => p.PutchaseID));
		Assert.Equal(new[] { "GOLD7200", "SILVER3600000" }, products.Where(p => p.BigSale.activeSelf).Select(p => p.PutchaseID));
		GameObject gold75 = products[0].gameObject;
		Application.internetReachability = NetworkReachability.NotReachable;
		Tap(gold75);
		Assert.Equal("No internet connection.", Popups.InfoPopupDesc.text);
		Assert.Empty(Unibiller.InitiatedPurchases);

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Tap(gold75);
		Assert.Equal(new[] { "gold75" }, Unibiller.InitiatedPurchases);
		// Starting a purchase credits nothing; gold and ads change only when the store completes
		// it.
		Assert.Equal(10, Gold);
		Assert.False(Global.NoAds);

		// The store pays for a special offer's gun: the gun is bought, no currency comes with it.
		Unibiller.CompletePurchaseForTest("weapon13");
		Run(0.1f);
		Assert.Equal(1, DistributedPrefs.GetInt("Gun13IsBought", 0));
		// Gold and silver stay at their starting 10 and 4500.
		Assert.Equal(new[] { 10, 4500 }, new[] { Gold, Silver });
		Assert.True(Global.NoAds);
	}
}
