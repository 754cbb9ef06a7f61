/*
 * Countdown button for a special offer. Start registers the static instance, initializes
 * SpecialOfferController and hides the button when no offer time remains or the tutorial runs.
 * Update writes the remaining time as hours, minutes and seconds and hides the button once it runs
 * out. A click sends the offer event when the device is connected, otherwise shows a no-connection
 * popup.
 */
using System;
using UnityEngine;

public class SpecialOfferButton : MonoBehaviour, IClickable
{
    public static SpecialOfferButton instance;
    public TextMesh textMesh;

    void Start()
    {
        instance = this;
        SpecialOfferController.Init();
        if (SpecialOfferController.TimeToEndOffer() == TimeSpan.Zero || MenuController.IsTutorial)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        var time = SpecialOfferController.TimeToEndOffer();
        // Days fold into hours: 1 day, 2 hours, 3 minutes, 4 seconds shows as 26:03:04.
        textMesh.text = string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours + time.Days * 24, time.Minutes, time.Seconds);
        if (SpecialOfferController.TimeToEndOffer().TotalSeconds <= 0 || MenuController.IsTutorial)
        {
            gameObject.SetActive(false);
        }
    }

    #region IClickable implementation
    public float Clicked()
    {
        if (Device.IsConnected())
        {
            SpecialOfferController.SendSpecialOfferEvent();
        }
        else
        {
            PopupController.instance.ShowInfoPopup("No internet connection.", null);
        }
        return 0;
    }
    #endregion

    public static void UpdateSpecialOffer()
    {
    }
}
