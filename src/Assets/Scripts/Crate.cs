/*
 * A shootable supply crate. One hit spawns a floating label with the reward amount and item
 * sprite, grants the reward, refreshes the buy-item HUD counts, spawns the optional explosion
 * effect and destroys the crate. CrateController sets Reward, itemEnum, sprite and gameController
 * right after instantiating it.
 */
using UnityEngine;

public class Crate : MonoBehaviour, IShootingDown
{
    public GameController gameController;
    public ItemEnum itemEnum;
    public int Reward;
    public Sprite sprite;
    public GameObject ExplodeFXPrefab;
    public GameObject RewardTextPrefab;

    /// <summary>
    /// dmg is not read, so one hit of any strength opens the crate.
    /// </summary>
    public void Shot(float dmg)
    {
        GameObject RewardText = (GameObject)Instantiate(RewardTextPrefab);

        RewardText _RewardText = RewardText.GetComponent<RewardText>();
        _RewardText.textMesh.text = "+" + Reward.ToString();
        _RewardText.spriteRenderer.sprite = sprite;
        // The reward is credited before the HUD update so the HUD reads the new totals.
        AddReward();

        gameController.buyItemHUDController.UpdateAmount();


        if (ExplodeFXPrefab != null)
        {
            Instantiate(ExplodeFXPrefab, gameObject.transform.position,
                        gameObject.transform.rotation);
        }
        DestroyObject(gameObject);
    }

    /// <summary>
    /// Routes Reward to where it is stored. Cash and gold become Unibiller currency credits,
    /// grenades and medkits add to counters on Global, and each boost item adds Reward to its
    /// matching BoostEnum through Global.AddBoostAmount. An itemEnum with no case here grants
    /// nothing.
    /// </summary>
    void AddReward()
    {
       
        switch (itemEnum)
        {
            case ItemEnum.CASH:
                Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), Reward);
                break;

            case ItemEnum.GOLD:
                Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), Reward);
                break;

            case ItemEnum.GRANADE:
                Global.Grenade += Reward;
                break;

            case ItemEnum.MEDKIT:
                Global.Medkit += Reward;
                break;

            case ItemEnum.INFINITE_BULLETS:
                
                Global.AddBoostAmount(BoostEnum.INFINITE_BULLETS, Reward);
                break;

            case ItemEnum.NO_RELOAD:
                Global.AddBoostAmount(BoostEnum.NO_RELOAD, Reward);
                break;

            case ItemEnum.ARMOR_PIERCING_BULLET:
                Global.AddBoostAmount(BoostEnum.ARMOR_PIERCING_BULLET, Reward);
                break;

            case ItemEnum.POWER_UP:
                Global.AddBoostAmount(BoostEnum.POWER_UP, Reward);
                break;

            case ItemEnum.FIRE_RATE_UP:
                Global.AddBoostAmount(BoostEnum.FIRE_RATE_UP, Reward);
                break;

            case ItemEnum.DOUBLE_CASH:
                Global.AddBoostAmount(BoostEnum.DOUBLE_CASH, Reward);
                break;


            case ItemEnum.DOUBLE_EXPERIENCE:
                Global.AddBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, Reward);
                break;
            case ItemEnum.DOUBLE_FATAL:
                Global.AddBoostAmount(BoostEnum.DOUBLE_FATAL, Reward);
                break;
        }
    }
}
