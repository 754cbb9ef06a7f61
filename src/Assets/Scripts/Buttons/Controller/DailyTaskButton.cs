/*
 * Click handler that reports this button's ID to the daily task controller and returns 0.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class DailyTaskButton : MonoBehaviour, IClickable {

    public DailyTaskContoller dailyTaskController;
    public int ID;
    #region IClickable Members

    public float Clicked()
    {
        dailyTaskController.ButtonDailyTaskClicked(ID);
        return 0;
    }

    #endregion
}
