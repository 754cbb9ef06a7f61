/*
 * Draws one row of the achievement list. Init fills the texts, reward amount and currency icon
 * from AchievementData for the row's ID, then AchievementItemUpdate shows the widget that fits the
 * row's state. RewardAction claims the reward and refreshes the row, the upper bar and the profile
 * badge. Mouse events go to the owning AchievementsSwipe, so dragging a row scrolls the whole
 * list.
 */
using UnityEngine;

public class AchievementItem : MonoBehaviour {

    public AchievementsController achievementsController;
    public AchievementsSwipe achievementsSwipe;
    public UpperBarcontroller upperBarcontroller;
    public int ID;
    public int RewardAmount;
    public CurrencyEnum currencyEnum;
    public TextMesh AchievementName;
    public TextMesh AchievementDesc;
    public TextMesh Reward;
    public GameObject NormalCoinsIco;
    public GameObject GoldCoinIco;
    public GameObject RewardButton;
    public GameObject RewardCheck;
    public TextMesh RewardProgress;

    public SpriteRenderer PlaceHolder;

    /// <summary>
    /// ID and the references must be assigned before this runs, as AchievementsSwipe.Init does.
    /// </summary>
    public void Init()
    {
        AchievementName.text = AchievementData.GetAchievementName(ID);

        // A quantity above 1 is placed between requirement and aim, so quantity 50 gives
        // requirement, 50 and aim joined by spaces; quantity 1 leaves the number out. int.Parse
        // throws on a non-numeric quantity.
        if (int.Parse(AchievementData.GetAchievementQUANTITY(ID))>1)
            AchievementDesc.text = AchievementData.GetAchievementRequire(ID) + " " +
                AchievementData.GetAchievementQUANTITY(ID) + " " + AchievementData.GetAchievementAIM(ID);
        else
        AchievementDesc.text = AchievementData.GetAchievementRequire(ID) + " " +
            AchievementData.GetAchievementAIM(ID);

        

        Reward.text = AchievementData.GetAchievementREWARD(ID).ToString();
        RewardAmount = AchievementData.GetAchievementREWARD(ID);
        currencyEnum = AchievementData.GetAchievementCurrencyEnum(ID);
        // Only the other currency's icon is turned off; the matching icon is left as the prefab
        // has it.
        switch (currencyEnum)
        {
            case CurrencyEnum.NormalCoins:
                GoldCoinIco.SetActive(false);
                break;
            case CurrencyEnum.GoldCoins:
                NormalCoinsIco.SetActive(false);
                break;
        }
        
        AchievementItemUpdate();
    }

    private void AchievementItemUpdate()
    {
        // All three state widgets are hidden first so that exactly one ends up visible: the check
        // for a claimed reward, the button for an unclaimed one, or the percentage while progress
        // is below 100.
        RewardButton.SetActive(false);
        RewardCheck.SetActive(false);
        RewardProgress.gameObject.SetActive(false);

        if (AchievementData.GetAchievementCompleteProgress(ID) == 100)
        {
            if (AchievementData.AchievementRewardTaken(ID))
                RewardCheck.SetActive(true);
            else
            {
                RewardButton.SetActive(true);
            }
        }
        else
        {
            RewardProgress.gameObject.SetActive(true);
            RewardProgress.text = AchievementData.GetAchievementCompleteProgress(ID).ToString() + "%";
        }
    }

    public void RewardAction()
    {
        // The flag is set before the balance is credited, and the enum name serves as the
        // Unibiller currency id.
        AchievementData.AchievementTakeReward(ID);
        Unibiller.CreditBalance(currencyEnum.ToString(), RewardAmount);
        upperBarcontroller.UpdateStats();
        AchievementItemUpdate();
        // Recomputes the persisted badge flag; its setter notifies every enabled ProfilButton.
        ProfilButton.ShowNewIco = AchievementData.AnyAchievementToTake();
    }

    void OnMouseDown()
    {
        if (!Clicker.touchLock)
        achievementsSwipe.OnTouchDown1();
    }

    void OnMouseDrag()
    {
        if (!Clicker.touchLock)
        achievementsSwipe.OnTouchDrag1();
    }

    void OnMouseUp()
    {
        if (!Clicker.touchLock)
        achievementsSwipe.OnTouchUp1();
    }
}
