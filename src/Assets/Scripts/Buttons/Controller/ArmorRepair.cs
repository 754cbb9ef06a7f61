/*
 * Click handler that asks the mission armory to repair armor, but only when Global.Lvl is at least
 * 5.
 */
using UnityEngine;

public class ArmorRepair : MonoBehaviour, IClickable
{
    public MissionArmory missionArmory;

    #region IClickable implementation
    public float Clicked()
    {
        if (Global.Lvl >= 5)
            missionArmory.ArmorRepair();
        return 0;
    }
    #endregion
}
