/*
 * Click handler that asks the mission armory to buy a boost.
 */
using UnityEngine;

public class BuyBoostButton : MonoBehaviour, IClickable
{
    public MissionArmory missionarmory;

    #region IClickable Members


    public float Clicked()
    {
       missionarmory.BuyBoost();
       return 0;
    }
    #endregion
}
