using UnityEngine;

// Sharing a won mission: the end screen's share popup (its reward, Facebook, Twitter, close) and the "Fake" scene,
// the last end screen shown again when the game is opened from a Facebook post.
public static partial class Scenes
{
	// On the end screen, closed until the screen opens it.
	static void Share(GameController game)
	{
		SharePopup popup = game.sharePopup = Add<SharePopup>("SharePopup", game.gameplayMissionStatus.transform, false);
		Transform root = popup.transform;
		popup.GoldAmount = Text("GoldAmount", root);
		popup.SilverAmount = Text("SilverAmount", root);
		popup.goldIcon = Obj("GoldIcon", root);
		popup.silverIcon = Obj("SilverIcon", root);
		Button<FacebookButton>("Facebook", root, new Vector3(-150, -100, 0)).gameController = game;
		Button<TwitterUnity>("Twitter", root, new Vector3(150, -100, 0)).gameController = game;
		Button<CloseSharePopup>("Close", root, new Vector3(300, 200, 0)).sharePopup = popup;
		Add<TwitterAppsManager>("TwitterAppsManager");
	}

	static void Fake()
	{
		FakeScript fake = Add<FakeScript>("MissionStatus");
		Transform root = fake.transform;
		fake.BlueFade = Obj("BlueFade", root, false);
		fake.RedFade = Obj("RedFade", root, false);
		fake.REWARD = Obj("REWARD", root, false);
		fake.RewardSilverCoins = Text("RewardSilver", root);
		fake.RewardGoldCoins = Text("RewardGold", root);
		fake.Kills = Text("Kills", root);
		fake.Headshots = Text("Headshots", root);
		fake.CriticalHits = Text("CriticalHits", root);
		fake.Lv = Text("Lv", root);
		fake.Exp = Text("Exp", root);
		fake.Armor = Text("Armor", root);
		fake.LvlBar = Obj("LvlBar", root);
		fake.HpBar = Obj("HpBar", root);
		fake.ArmorBar = Obj("ArmorBar", root);
		// The rank stamps, clear until the rank won fades them in.
		fake.Rank2 = RankStamp("Rank2", root);
		fake.Rank3 = RankStamp("Rank3", root);
		fake.Rank4 = RankStamp("Rank4", root);
		fake.Rank5 = RankStamp("Rank5", root);
	}

	static GameObject RankStamp(string name, Transform parent)
	{
		SpriteRenderer stamp = Add<SpriteRenderer>(name, parent);
		stamp.color = new Color(1, 1, 1, 0);
		return stamp.gameObject;
	}
}
