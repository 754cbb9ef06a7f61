/*
 * Click handler that starts the mission through the armory only while
 * MenuController.CanPlayMission is true, setting tutorial page 14 first in tutorial mode.
 */
using UnityEngine;

public class PlayMission : MonoBehaviour, IClickable
{
    public MissionArmory missionarmory;

    #region IClickable implementation

    public float Clicked()
    {
        if (MenuController.CanPlayMission)
        {
            if (MenuController.IsTutorial)
            {
                MenuController.TutorialPage = 14;
            }
            missionarmory.PlayMission();
        }
        return 0;
    }

    #endregion
}
