/*
 * Notification toggle that flips Global.Notyfication on click and shows the No object whenever
 * that flag is false.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class NotificationButton : MonoBehaviour, IClickable
{
    public GameObject No;

    void Start()
    {
        No.SetActive(!Global.Notyfication);
    }

    #region IClickable implementation

    public float Clicked()
    {
        Global.Notyfication = !Global.Notyfication;
        No.SetActive(!Global.Notyfication);
        return 0;
    }

    #endregion
}
