/*
 * Builds a static end-of-game summary from values saved in FacebookUnity and Global. Start fires
 * FacebookUnity.PostStory, clears RunFromFaceBook and installs a share handler that credits
 * mission share coins. It then fills the fades, reward texts and rank icons, plus the HP,
 * experience and armor bars. Nothing updates after Start, so the screen shows the saved values as
 * they were at load.
 */
using UnityEngine;

public class FakeScript : MonoBehaviour {

    //GameOver
    public GameObject BlueFade;
    public GameObject RedFade;

    public GameObject LvlBar;
    public IconPulse ExpIco;
    public TextMesh Lv;
    public TextMesh Exp;

    public TextMesh Rank;
    public GameObject RankSeal;

    public TextMesh Kills;

    public TextMesh Headshots;
    public TextMesh CriticalHits;

    public GameObject TapToExit;

    public TextMesh Hp;
    public GameObject HpBar;

    public TextMesh Armor;
    public GameObject ArmorBar;

    public TextMesh RewardSilverCoins;
    public TextMesh RewardGoldCoins;
    public TextMesh Bonus;

    public GameObject REWARD;

    public Material Rank3Material;
    public Material Rank4Material;

    public GameObject Rank2;
    public GameObject Rank3;
    public GameObject Rank4;
    public GameObject Rank5;

    public GameObject Rank2ShineMaterial;
    public GameObject Rank3ShineMaterial;
    public GameObject Rank4ShineMaterial;
    public GameObject Rank5ShineMaterial;
    public GameObject Rank51ShineMaterial;

    float HPLeft;
    float ArmorLeft;
    int HpSaved;
    int ArmorSaved;
        
        
	// Use this for initialization
	void Start () {

        if (FacebookUnity.PostStory != null) FacebookUnity.PostStory();
        FacebookUnity.RunFromFaceBook = false;

        // Replaces any handler already in SharePopup.OnShareComplete. The handler nulls itself
        // after one run, so the share reward is credited once per assignment.
        SharePopup.OnShareComplete = () =>
        {
            // The mission number comes from the saved FacebookUnity.Mission, and the boss flag
            // picks which table prices the share.
            if (FacebookUnity.BossMission)
            {
                Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), BossMissionsData.GetMissionShareGold(FacebookUnity.Mission));
                Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), BossMissionsData.GetMissionShareNormal(FacebookUnity.Mission));
            }
            else
            {
                Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), MissionData.GetMissionShareGold(FacebookUnity.Mission));
                Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), MissionData.GetMissionShareNormal(FacebookUnity.Mission));
            }

            SharePopup.OnShareComplete = null;
            SharePopupMenu.canShare = false;
        };

        GameplayMissionStatus.CanExitToMenu = true;


            BlueFade.SetActive(FacebookUnity.WinLastSesion);
            RedFade.SetActive(!FacebookUnity.WinLastSesion);
           
            REWARD.SetActive(FacebookUnity.WinLastSesion);
            RewardSilverCoins.text = FacebookUnity.RewardNormal.ToString();
            RewardGoldCoins.text = FacebookUnity.RewardGold.ToString();

            // Each rank above 1 reveals its own icon and every lower one by fading them to full
            // alpha with zero duration; for example, rank 3 shows Rank2 and Rank3. Values outside
            // 1 to 5 show no icon.
            switch (FacebookUnity.MissionRank)
            {
                case 1: break;

                case 2: iTween.FadeTo(Rank2, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear)); break;
                case 3: iTween.FadeTo(Rank2, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
                    iTween.FadeTo(Rank3, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear)); break;
                case 4: iTween.FadeTo(Rank2, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
                    iTween.FadeTo(Rank3, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
                    iTween.FadeTo(Rank4, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear)); break;


                case 5: iTween.FadeTo(Rank2, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
                    iTween.FadeTo(Rank3, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
                    iTween.FadeTo(Rank4, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
                    iTween.FadeTo(Rank5, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));

                    break;
            }

            // Bars are left-anchored. Scale is the fraction, and x is -34 plus the fraction times
            // 134, so HpSaved 50 gives scale 0.5 and x 33.
            HpBar.transform.localPosition = new Vector3(-34f + FacebookUnity.HpSaved / 100f * 134f, 6f, -1f);
            HpBar.transform.localScale = new Vector3(FacebookUnity.HpSaved / 100f, 1.7f, 1f);

            Kills.text = FacebookUnity.Kills.ToString();
            Headshots.text = FacebookUnity.Headshots.ToString();
            CriticalHits.text = FacebookUnity.CriticalHits.ToString();

            Lv.text = "Lv. " + Global.Lvl.ToString();
            // Shows experience earned within the current level: ExpForNextLv minus what remains
            // (ExpToLvlUp minus Exp). For example, 100 needed, ExpToLvlUp 250 and Exp 200 give 100
            // - 50, shown as 50/100.
            Exp.text = (Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp)).ToString() + "/" + Global.ExpForNextLv().ToString();

            // At level 1, Exp is used directly as progress; at higher levels the bar uses the same
            // within-level value as the text.
            if (Global.Lvl == 1)
            {
                // Multiplying by 1f makes the division floating point, so a partial level gives a
                // fraction rather than an integer quotient.
                LvlBar.transform.localPosition = new Vector3(-34f + Global.Exp * 1f / Global.ExpForNextLv() * 134f, 9f, -1f);
                LvlBar.transform.localScale = new Vector3(Global.Exp * 1f / Global.ExpForNextLv(), 1f, 1f);
            }
            else
            {
                LvlBar.transform.localPosition = new Vector3(-34f + ((Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp))) * 1f / Global.ExpForNextLv() * 134f, 9f, -1f);
                LvlBar.transform.localScale = new Vector3(((Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp))) * 1f / Global.ExpForNextLv(), 1f, 1f);
            }

            Armor.text = Global.Armor.ToString() + "/" + Global.ArmorMAX.ToString();
            ArmorBar.transform.localPosition = new Vector3(-34f + (1f * Global.Armor / Global.ArmorMAX) * 134f, 6f, -1f);
            ArmorBar.transform.localScale = new Vector3((1f * Global.Armor / Global.ArmorMAX), 1f, 1f);


	}
	

}
