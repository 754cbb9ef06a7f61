/*
 * Click handler that asks the mission armory to equip a boost.
 */
using UnityEngine;

public class EquipBoostButton : MonoBehaviour, IClickable
{
    public MissionArmory missionarmory;

    #region IClickable Members


    public float Clicked()
    {
       missionarmory.EquipBoost();
       return 0;
    }
    #endregion
}
