using UnityEngine;

public class Crate : MonoBehaviour, IShootingDown
{
    public GameController gameController;
    public ItemEnum itemEnum;
    public int Reward;
    public Sprite sprite;
    public GameObject ExplodeFXPrefab;
    public GameObject RewardTextPrefab;

    public void Shot(float dmg)
    {
        GameObject RewardText = (GameObject)Instantiate(RewardTextPrefab);

        RewardText _RewardText = RewardText.GetComponent<RewardText>();
        _RewardText.textMesh.text = "+" + Reward.ToString();
        _RewardText.spriteRenderer.sprite = sprite;
        AddReward();

        gameController.buyItemHUDController.UpdateAmount();


        if (ExplodeFXPrefab != null)
        {
            Instantiate(ExplodeFXPrefab, gameObject.transform.position,
                        gameObject.transform.rotation);
        }
        DestroyObject(gameObject);
    }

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
                
                Global.SetBoostAmount(BoostEnum.INFINITE_BULLETS, Global.GetBoostAmount(BoostEnum.INFINITE_BULLETS) + Reward);
                break;

            case ItemEnum.NO_RELOAD:
                Global.SetBoostAmount(BoostEnum.NO_RELOAD, Global.GetBoostAmount(BoostEnum.NO_RELOAD) + Reward);
                break;

            case ItemEnum.ARMOR_PIERCING_BULLET:
                Global.SetBoostAmount(BoostEnum.ARMOR_PIERCING_BULLET, Global.GetBoostAmount(BoostEnum.ARMOR_PIERCING_BULLET) + Reward);
                break;

            case ItemEnum.POWER_UP:
                Global.SetBoostAmount(BoostEnum.POWER_UP, Global.GetBoostAmount(BoostEnum.POWER_UP) + Reward);
                break;

            case ItemEnum.FIRE_RATE_UP:
                Global.SetBoostAmount(BoostEnum.FIRE_RATE_UP, Global.GetBoostAmount(BoostEnum.FIRE_RATE_UP) + Reward);
                break;

            case ItemEnum.DOUBLE_CASH:
                Global.SetBoostAmount(BoostEnum.DOUBLE_CASH, Global.GetBoostAmount(BoostEnum.DOUBLE_CASH) + Reward);
                break;


            case ItemEnum.DOUBLE_EXPERIENCE:
                Global.SetBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, Global.GetBoostAmount(BoostEnum.DOUBLE_EXPERIENCE) + Reward);
                break;
            case ItemEnum.DOUBLE_FATAL:
                Global.SetBoostAmount(BoostEnum.DOUBLE_FATAL, Global.GetBoostAmount(BoostEnum.DOUBLE_FATAL) + Reward);
                break;
        }
    }
}
