/*
 * Click handler that asks the mission armory for an armor upgrade, but only once Global.Lvl
 * reaches 5.
 */
using UnityEngine;

public class ArmorUpgrade : MonoBehaviour, IClickable
{
    public MissionArmory missionArmory;

    #region IClickable implementation

    public float Clicked()
    {
        if (Global.Lvl >= 5)
            missionArmory.ArmorUpgrade();
        return 0;
    }

    #endregion
}
