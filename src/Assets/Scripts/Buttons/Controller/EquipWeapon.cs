/*
 * Click handler that asks the mission armory to change to this button's weapon enum value.
 */
using UnityEngine;

public class EquipWeapon : MonoBehaviour, IClickable
{
    public MissionArmory missionarmory;
    public WeaponEnum weaponenum;
    #region IClickable Members


    public float Clicked()
    {
        missionarmory.ChangeGun(weaponenum);
        return 0;
    }
    #endregion
}
