/*
 * Static PlayerPrefs helpers for a timed special offer: an end date stored as text under
 * offerEndDate, a current event name, and a shown flag per offer.
 */
using UnityEngine;
using System;

public class SpecialOfferController : MonoBehaviour {

	public static bool showInSesion = false;

	public static void Init()
	{
		if (SpecialOfferController.TimeToEndOffer () == TimeSpan.Zero)
		{
		}
	}

	/// <summary>
	/// Returns the time left until the stored end date. An empty entry yields now and an unparsable
	/// one DateTime.MinValue; neither lies in the future, so the entry is cleared and TimeSpan.Zero
	/// returned.
	/// </summary>
	public static TimeSpan TimeToEndOffer()
	{
		DateTime time = System.DateTime.Now;
		string endDate = PlayerPrefs.GetString ("offerEndDate", string.Empty);
		if(endDate != string.Empty)
		{
			DateTime.TryParse(endDate, out time);
		}

		TimeSpan t = time.Subtract (System.DateTime.Now);
		if(t.TotalSeconds > 0){
			return t;
		}else{
			PlayerPrefs.SetString("offerEndDate", string.Empty);
		}
		return TimeSpan.Zero;
	}

	public static void SetCurrentSpecialOfferEvent(string specialOffer)
	{
		PlayerPrefs.SetString ("currentSpecialOfferEvent", specialOffer);
		PlayerPrefs.Save ();
	}

	public static void RemoveSpecialOffer()
	{
		SpecialOfferController.SetTimeToEndOffer (TimeSpan.Zero);
		SpecialOfferController.SetSpecialOffer (string.Empty);
		SpecialOfferController.SetCurrentSpecialOfferEvent (string.Empty);
	}

	public static string GetCurrentSpecialOfferEvent()
	{
		return PlayerPrefs.GetString ("currentSpecialOfferEvent", string.Empty);
	}

	/// <summary>
	/// Stores now + timeToEnd through DateTime.ToString, which TimeToEndOffer parses back, so both
	/// need the same culture format; TimeSpan.Zero ends the offer at once.
	/// </summary>
	public static void SetTimeToEndOffer(TimeSpan timeToEnd)
	{
		DateTime endDate = System.DateTime.Now;
		endDate = endDate.Add (timeToEnd);
		PlayerPrefs.SetString("offerEndDate", endDate.ToString());
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Returns true while this offer's flag is still 0, that is before SetSpecialOffer has been
	/// called for it.
	/// </summary>
	public static bool SpecialOfferShowed(string specialofer)
	{
		return PlayerPrefs.GetInt ("specialoffer" + specialofer, 0) == 0;
	}

	public static void SetSpecialOffer(string specialofer)
	{
		PlayerPrefs.SetInt("specialoffer" + specialofer, 1);
		PlayerPrefs.Save();
	}

	public static void SendSpecialOfferEvent()
	{
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
