/*
 * Click handler that closes the share popup menu and returns 0.
 */
using UnityEngine;

public class CloseSharePopupMenu : MonoBehaviour, IClickable
{
    public SharePopupMenu sharePopupMenu;
    #region IClickable Members

    public float Clicked()
    {
        sharePopupMenu.Close();
        return 0;
    }

    #endregion
}
