/*
 * Clickable button that opens the slot pane and shows a "new" icon driven by a PlayerPrefs flag.
 * Setting the static ShowNewIco property saves the flag and then fires ShowNewIcoAction, which
 * Start points at this instance's icon refresh.
 */
using UnityEngine;

public class SlotButton : MonoBehaviour , IClickable
{	
	public MenuController menuController;
	public GameObject NewIco;

	public static System.Action ShowNewIcoAction;

	public static bool ShowNewIco
	{
		get
		{
			return PlayerPrefs.GetInt("SlotShowNewIco",0) == 1;
		}
		set
		{
			if(value)
				PlayerPrefs.SetInt("SlotShowNewIco",1);
			else
				PlayerPrefs.SetInt("SlotShowNewIco",0);
			
			if(ShowNewIcoAction != null)
				ShowNewIcoAction();
			
			PlayerPrefs.Save();
		}
	}

	void Start () 
	{
		if(NewIco != null)
		{
			NewIco.SetActive (ShowNewIco);
		}

		// Assigned, not added, so only the most recently started SlotButton reacts to later
		// changes of the flag.
		ShowNewIcoAction = () => 
		{
			if(NewIco != null)
			{
				NewIco.SetActive (ShowNewIco);
			}


		};
	}

	public float Clicked()
	{
		NewIco.SetActive (ShowNewIco);
		menuController.ShowSlotPane ();
		return 0f;
	}
}
