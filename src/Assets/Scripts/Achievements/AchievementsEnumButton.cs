/*
 * A clickable category tab that makes the controller focus on its configured achievement category.
 */
using UnityEngine;

public class AchievementsEnumButton : MonoBehaviour, IClickable
{
    public AchievementsController achievementsController;
    public AchievementsEnum achievementsEnum;

    public float Clicked()
    {
        achievementsController.SetAchievementsEnum(achievementsEnum);
        return 0f;
    }
}
