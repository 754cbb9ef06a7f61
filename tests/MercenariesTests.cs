using System.Linq;
using UnityEngine;
using Xunit;

// Mercenaries: unlock, upgrade, hire and free in the menu.
public class MercenariesTests : GameTest
{
	MercenaryController pane;
	PopupController popups;

	public MercenariesTests()
	{
		Scenes.Boot(s => { });
	}

	// A later start past the tutorial at `level` (its level-up popup seen), with `silver` more; the pane opened.
	void Menu(int level, int silver = 0)
	{
		DistributedPrefs.SetInt("TutorialDone", 1);
		DistributedPrefs.SetInt("PlayerLevel", level);
		DistributedPrefs.SetInt("LvlShowPopup", level);
		DistributedPrefs.Save();
		Unibiller.CreditBalance("NormalCoins", silver);
		Restart();
		Scenes.Boot(s => { });
		pane = Scenes.MenuHub.MercenaryController.GetComponent<MercenaryController>();
		popups = Scenes.MenuHub.popupController;
		Tap(Scenes.MenuHub.transform.Find("MercenaryButton").gameObject);
		Run(2);
	}

	void Tap(GameObject go)
	{
		Vector3 point = Camera.main.WorldToScreenPoint(go.GetComponent<Collider>().bounds.center);
		Assert.True(go.activeInHierarchy && point.x > 0 && point.x < Screen.width, go.name + " is not shown");
		Host.Tap(go);
		Run(1);
	}

	void Confirm(GameObject popup, string amount)
	{
		Assert.True(popup.activeSelf);
		Assert.Equal(amount, popup.GetComponentsInChildren<TextMesh>().First(t => t.name == "Amount").text);
		Tap(popup.transform.Find("OK").gameObject);
	}

	[Fact]
	public void UnlockUpgradeHireFree()
	{
		Menu(5, 5500);
		Assert.Equal("SARGE", pane.mercenaryDesc.Name.text);
		Assert.Equal("at Lv. 5", pane.UnlockLv.text);
		Assert.False(pane.MercenaryLocked.activeSelf);
		Assert.True(pane.Models[0].activeInHierarchy);

		Tap(pane.ButtonUnlock);
		Assert.Equal("Are you sure you want to \n unlock?", popups.BuyItemNormalPopupDesc.text);
		Confirm(popups.BuyItemNormalPopup, "5000");
		Assert.Equal(5000, Silver);
		Assert.Equal("5000", Scenes.MenuHub.upperBarcontroller.NormalCoins.text);
		Assert.False(pane.Mercenary1.Lock.activeSelf);
		Assert.False(pane.ButtonUnlock.activeSelf);

		// An upgrade: the survive bar grows from 8 to 9 of 20.
		Assert.Equal(0.24f, pane.mercenaryDesc.Survive.transform.localScale.x, 3);
		Tap(pane.ButtonUpgrade);
		Confirm(popups.BuyItemNormalPopup, "2500");
		Assert.Equal(2500, Silver);
		Assert.Equal(0.27f, pane.mercenaryDesc.Survive.transform.localScale.x, 3);
		Assert.Equal("5000", pane.UpgradePrice.text);

		Tap(pane.ButtonHire);
		Assert.Equal(1, PlayerPrefs.GetInt("MercenaryHired"));
		Assert.True(pane.ButtonFree.activeSelf);
		Tap(pane.ButtonFree);
		Assert.Equal(0, PlayerPrefs.GetInt("MercenaryHired"));
		Assert.True(pane.ButtonHire.activeSelf);
	}

	// Below level 5 the pane is locked; at 5, a mercenary of a higher level unlocks for gold only.
	[Fact]
	public void LockedBelowLevel5GoldUnlockWhileLevelLocked()
	{
		Menu(4);
		Assert.True(pane.MercenaryLocked.activeSelf);
		Assert.False(pane.mercenaryDesc.gameObject.activeSelf);
		Assert.False(pane.ButtonUnlock.activeSelf || pane.ButtonGoldUnlock.activeSelf);

		Menu(5);
		Tap(pane.Mercenary2.gameObject);
		Assert.Equal("DOC", pane.mercenaryDesc.Name.text);
		Assert.Equal("at Lv. 7", pane.UnlockLv.text);
		Assert.False(pane.ButtonUnlock.activeSelf);
		Tap(pane.ButtonGoldUnlock);
		Assert.Equal("You don't have enough gold!", popups.BuyItemGoldPopupDesc.text);
		Tap(popups.BuyItemGoldPopup.transform.Find("Cancel").gameObject);
		Assert.Equal(10, Gold);
		Unibiller.CreditBalance("GoldCoins", 15);
		Tap(pane.ButtonGoldUnlock);
		Confirm(popups.BuyItemGoldPopup, "25");
		Assert.Equal(0, Gold);
		Assert.True(MercenaryData.MercenaryIsBought(2));
		Assert.True(pane.ButtonHire.activeSelf);
	}
}
