/*
 * Click handler that deactivates the exit popup object and returns 0.
 */
using UnityEngine;

public class CloseExitFromGamePopup : MonoBehaviour, IClickable
{
    public GameObject ExitPopup;

    #region IClickable Members

    public float Clicked()
    {
        ExitPopup.SetActive(false);
        return 0;
    }

    #endregion
}
