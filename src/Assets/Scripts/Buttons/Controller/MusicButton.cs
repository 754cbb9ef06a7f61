/*
 * Music toggle: Start and each click set the label to Music ON or OFF and show the No object only
 * while Global.MusicVolume is false, with a click first flipping that value.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour,IClickable
{

    public GameObject No;
    public TextMesh Text;
    void Start()
    {
        // Text and No are optional; each is skipped when unassigned.
        if (Text != null)
        {
            if (Global.MusicVolume)
                Text.text = "Music ON";
            else
                Text.text = "Music OFF";
        }
        if(No != null)
            No.SetActive(!Global.MusicVolume);
    }
    #region IClickable Members
    
    public float Clicked()
    {
        Global.MusicVolume = !Global.MusicVolume;
        if (Text != null)
        {
            if (Global.MusicVolume)
                Text.text = "Music ON";
            else
                Text.text = "Music OFF";
        }
        if (No != null)
            No.SetActive(!Global.MusicVolume);
        return 0;
    }

    #endregion
}
