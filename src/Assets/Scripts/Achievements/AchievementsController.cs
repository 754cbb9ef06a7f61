/*
 * Switches the achievements screen between its three category lists. The focused category's
 * AchievementsSwipe object is activated and the other two are deactivated. The focused category
 * button fades to opaque over 0.2 s while the others fade to half transparent. The controller also
 * holds the icon sprites that AchievementsSwipe.Init assigns to each row by its position within
 * the category.
 */
using UnityEngine;

public class AchievementsController : MonoBehaviour {

    public AchievementsEnum achievementsEnum;
    public AchievementsSwipe Kills, Weapons, Boosts;
    public GameObject KillsButton, WeaponsButton, BoostsButton;

    /// <summary>
    /// This defaults to WEAPONS, the enum's first value, so Start opens that tab; only
    /// SetAchievementsEnum changes it.
    /// </summary>
    AchievementsEnum achievementsEnumFocus;

    /// <summary>
    /// Each array is indexed by a row's position within its category and needs at least as many
    /// sprites as that category has achievements.
    /// </summary>
    public Sprite[] AchievementsSpritesWeapons;
    public Sprite[] AchievementsSpritesKills;
    public Sprite[] AchievementsSpritesBoosts;
    
	// Use this for initialization
	void Start () {
        UpdateAchievements();
	}

    public void SetAchievementsEnum(AchievementsEnum achievementsEnum)
    {
        achievementsEnumFocus = achievementsEnum;
        UpdateAchievements();
    }

    public void UpdateAchievements()
    {
        switch (achievementsEnumFocus)
        {
            case AchievementsEnum.KILLS:
                Kills.gameObject.SetActive(true);
                Weapons.gameObject.SetActive(false);
                Boosts.gameObject.SetActive(false);
                iTween.FadeTo(KillsButton, iTween.Hash("alpha", 1f, "time", 0.2f));
                iTween.FadeTo(WeaponsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
                iTween.FadeTo(BoostsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
                break;
            case AchievementsEnum.WEAPONS:
                Kills.gameObject.SetActive(false);
                Weapons.gameObject.SetActive(true);
                Boosts.gameObject.SetActive(false);
                iTween.FadeTo(KillsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
                iTween.FadeTo(WeaponsButton, iTween.Hash("alpha", 1f, "time", 0.2f));
                iTween.FadeTo(BoostsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
                break;
            case AchievementsEnum.BOOSTS:
                Kills.gameObject.SetActive(false);
                Weapons.gameObject.SetActive(false);
                Boosts.gameObject.SetActive(true);
                iTween.FadeTo(KillsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
                iTween.FadeTo(WeaponsButton, iTween.Hash("alpha", 0.5f, "time", 0.2f));
                iTween.FadeTo(BoostsButton, iTween.Hash("alpha", 1f, "time", 0.2f));
                break;
        }
    }
}
