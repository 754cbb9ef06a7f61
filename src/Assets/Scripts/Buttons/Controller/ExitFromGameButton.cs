/*
 * Click handler that quits the application through Application.Quit.
 */
using UnityEngine;

public class ExitFromGameButton : MonoBehaviour, IClickable
{
    #region IClickable Members

    public float Clicked()
    {
        Application.Quit();
        return 0;
    }

    #endregion
}
