using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The slot machine: three wheels, a paid spin each and one free spin per wheel per day.
public class SlotsTests : GameTest
{
	static Transform Slots { get { return Scenes.MenuHub.SlotController.transform; } }
	static GameObject Badge { get { return Scenes.MenuHub.transform.Find("SlotButton").GetComponent<SlotButton>().NewIco; } }

	void BootToSlots()
	{
		BootPastTutorial();
		Press(Scenes.MenuHub.gameObject, "SlotButton");
	}

	// Spins a wheel with its button, waits for the wheel to stop and gives the item shown in its window.
	static RewardItem Spin(string button, int weel)
	{
		// The button names carry the wheel number, for example "FreeSpin1".
		Press(Slots.gameObject, button + weel);
		Run(5);
		// The item closest to y = 0 is taken as the one in the window.
		return Slots.Find("Drum" + weel).GetComponentsInChildren<RewardItem>().OrderBy(i => Mathf.Abs(i.transform.position.y)).First();
	}

	static string Kind(RewardItem item)
	{
		// The kind is the first word of the sprite name.
		return item.texture.sprite.name.Split(' ')[0];
	}

	// What the player owns of an item kind a wheel shows.
	static int Owned(string kind)
	{
		switch (kind)
		{
			case "CASH": return Silver;
			case "GOLD": return Gold;
			case "GRANADE": return Global.Grenade;
			case "MEDKIT": return Global.Medkit;
		}
		BoostEnum boost = (BoostEnum)Enum.Parse(typeof(BoostEnum), kind);
		// This split follows the enum order: boosts up to ARMOR_PIERCING_BULLET are read from one
		// store, the rest from the other.
		return boost <= BoostEnum.ARMOR_PIERCING_BULLET ? Global.GetBoostAmountICloude(boost) : Global.GetBoostAmount(boost);
	}

	[Fact]
	public void AFreeAndAPaidSpinPayWhatTheWheelShows()
	{
		BootToSlots();
		Assert.True(Slots.gameObject.activeSelf);
		Assert.True(Badge.activeSelf);

		RewardItem shown = Spin("FreeSpin", 1);
		Assert.Equal("CASH", Kind(shown));
		// 4500 is the silver held after the tutorial is skipped.
		Assert.Equal(4500 + int.Parse(shown.Amount.text), Silver);
		Assert.Equal(Silver.ToString(), Scenes.MenuHub.upperBarcontroller.NormalCoins.text);
		Assert.False(Slots.Find("FreeSpin1").gameObject.activeSelf);
		// The badge stays on while other wheels still have a free spin.
		Assert.True(Badge.activeSelf);

		shown = Spin("Spin", 2);
		Assert.Equal("GOLD", Kind(shown));
		// A paid spin costs 5 of the starting 10 gold.
		Assert.Equal(10 - 5 + int.Parse(shown.Amount.text), Gold);

		// Later today: the first wheel's free spin is gone, the others still wait.
		BootToSlots();
		Assert.False(Slots.Find("FreeSpin1").gameObject.activeSelf);
		Assert.True(Slots.Find("FreeSpin2").gameObject.activeSelf);
		Spin("FreeSpin", 2);
		Spin("FreeSpin", 3);
		Assert.False(Badge.activeSelf);
	}

	[Fact]
	public void APrizeAddsToWhatIsOwnedAndASpinNeedsItsGold()
	{
		string[] kinds = { "GRANADE", "MEDKIT", "INFINITE_BULLETS", "NO_RELOAD", "ARMOR_PIERCING_BULLET", "POWER_UP", "FIRE_RATE_UP", "DOUBLE_CASH", "DOUBLE_EXPERIENCE", "DOUBLE_FATAL" };
		foreach (string kind in kinds.Skip(5))
			Global.AddBoostAmount((BoostEnum)Enum.Parse(typeof(BoostEnum), kind), 10);
		BootToSlots();
		// This draw shows an armor-piercing boost, grenades, then (the gold spent) a double-fatal boost.
		UnityEngine.Random.seed = 56;
		bool boostWon = false, noGold = false;
		for (int spin = 0; spin < 12 && !boostWon; spin++)
		{
			if (Gold < 5)
			{
				Press(Slots.gameObject, "Spin3");
				Assert.Equal("You don't have enough gold!", Popups.BuyItemGoldPopupDesc.text);
				Assert.False(Slots.Find("Drum3").GetComponent<DrumController>().spinBlocked);
				Run(5); // the spin button's touch lock
				Press(Popups.BuyItemGoldPopup, "Cancel");
				// A bought 75 gold lets the spins go on.
				Unibiller.CompletePurchaseForTest("gold75");
				noGold = true;
			}
			int gold = Gold;
			var owned = kinds.ToDictionary(k => k, Owned);
			RewardItem shown = Spin("Spin", 3);
			string won = Kind(shown);
			int amount = int.Parse(shown.Amount.text);
			Assert.Equal(gold - 5, Gold);
			// An amount of −1 is expected to read back as −1, not added to what is owned.
			Assert.Equal(amount == -1 ? -1 : owned[won] + amount, Owned(won));
			// Only kinds from POWER_UP on end the loop; the armor-piercing prize does not.
			boostWon = Array.IndexOf(kinds, won) >= 5;
		}
		// The seed must lead to both a boost prize and the out-of-gold branch.
		Assert.True(boostWon && noGold);
	}
}
