/*
 * Sound toggle: Start and each click set the label to Sound ON or OFF and show the No object only
 * while Global.SoundVolume is false, with a click first flipping that value.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour,IClickable
{
    public GameObject No;
    public TextMesh Text;
    void Start()
    {
        // Text and No are optional; each is skipped when unassigned.
        if (Text != null)
        {
            if (Global.SoundVolume)
                Text.text = "Sound ON";
            else
                Text.text = "Sound OFF";
        }
        if (No != null)
            No.SetActive(!Global.SoundVolume);
    }
    #region IClickable Members
    
    public float Clicked()
    {
        Global.SoundVolume = !Global.SoundVolume;
        if (Text != null)
        {
            if (Global.SoundVolume)
                Text.text = "Sound ON";
            else
                Text.text = "Sound OFF";
        }
        if (No != null)
            No.SetActive(!Global.SoundVolume);
        return 0;
    }

    #endregion
}
