/*
 * Stores the boost chosen for each slot and the slot unlocks in PlayerPrefs, and saves at once on
 * every write.
 */
using UnityEngine;

public class BoostData : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public static void SetBoostEquiped (BoostEnum boostenum, int boostslot){
		
		// The key is "Boost" plus the slot number, so slot 2 uses "Boost2"; a slot that was never
		// set reads as enum value 0.
		PlayerPrefs.SetInt("Boost" + boostslot.ToString(), (int)boostenum);
		PlayerPrefs.Save();
	}
	
	public static BoostEnum GetBoostEquiped (int boostslot){
		return (BoostEnum)PlayerPrefs.GetInt("Boost" + boostslot.ToString(), 0);
	}
	
	public static bool GetBoostSlotUnlocked (int id){
		// Slot 0 is always unlocked; every other slot needs its "BoostSlotUnlock" key set to 1.
		if(id == 0)
		{return true;}
		return PlayerPrefs.GetInt("BoostSlotUnlock" + id.ToString(), 0) == 1;
	}
	
	public static void BoostSlotUnlock (int id){
		PlayerPrefs.SetInt("BoostSlotUnlock" + id.ToString(), 1);
		PlayerPrefs.Save();
	}
}
