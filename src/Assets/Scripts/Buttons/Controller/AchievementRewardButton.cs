/*
 * Click handler that passes each click to the linked achievement item's reward action.
 */
using UnityEngine;


public class AchievementRewardButton : MonoBehaviour, IClickable
{
    public AchievementItem achievementItem;

    #region IClickable implementation
    public float Clicked()
    {
        achievementItem.RewardAction();

        return 0;
    }
    #endregion
}
