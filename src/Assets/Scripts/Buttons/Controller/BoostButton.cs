/*
 * Boost button that selects its boost and sprite in the mission armory, or calls the armory's
 * double-click handler on a second quick click.
 */
using UnityEngine;

public class BoostButton : MonoBehaviour, IClickable
{
    public BoostEnum boostenum;
    public MissionArmory missionarmory;
    public Sprite texture;

    /// <summary>
    /// Seconds left in the double-click window; a selecting click sets it to 0.3.
    /// </summary>
    public float DoubleClick;

    #region IClickable Members


    public float Clicked()
    {
        if (DoubleClick > 0f)
            missionarmory.BoostDoubleClick();
        else
        {
            DoubleClick = 0.3f;
            missionarmory.SetBoost(boostenum, texture);
        }
        return 0;
    }
    #endregion

    /// <summary>
    /// Counts the window down each frame and clamps it at zero, so a click 0.3 seconds or more
    /// after the last selecting click selects again.
    /// </summary>
    private void Update()
    {
        if (DoubleClick > 0f)
            DoubleClick -= Time.deltaTime;
        if (DoubleClick < 0f)
            DoubleClick = 0f;
    }
}
