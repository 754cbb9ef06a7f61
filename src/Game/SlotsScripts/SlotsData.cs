/*
 * Static reader of the tab-separated Resources asset Data/SLOTS, split into lines once and cached
 * in static fields. Each getter loads lazily, splits the requested line on tabs and reads one
 * fixed column: 1 is the wheel number, 7 the item type name, 8 the quantity and 9 the chance. Slot
 * indices address raw lines directly.
 */
using UnityEngine;
using System.Globalization;
public class SlotsData : MonoBehaviour
{
		static TextAsset tsv = null;
		static string[] lines;
		static bool Init;


		public static Sprite[] Sprites;
		public static void Initialize ()
		{
				if (!Init) {
						tsv = Resources.Load ("Data/SLOTS") as TextAsset;
						lines = tsv.text.Split ('\n');
						Init = true;
				}
		}

    /// <summary>
    /// Reloads the asset even when it is already cached, replacing the stored lines.
    /// </summary>
    public static void ForcedInitialize()
    {
        tsv = Resources.Load("Data/SLOTS") as TextAsset;
        lines = tsv.text.Split('\n');
        Init = true;
     }

		public static int GetSlotsCount ()
		{	
				if (!Init) {
						Initialize ();
				}

				// Counts every split line, including row 0 and any empty line left after a final
				// newline.
				return lines.Length;
		}
	public static int GetSlotQUANTITY(int Slot)
	{
		if (!Init) {
			Initialize ();
		}
		string[] tmp;
		tmp = lines[Slot].Split('\t');

		// The literal n/a maps to -1. Any other text that is not an integer makes int.Parse throw.
		if(tmp[8] == "n/a")
		{
			return -1;
		}
		return	int.Parse(tmp[8]);
	}
	public static float GetSlotCHANCE(int Slot)
	{
		if (!Init) {
			Initialize ();
		}
		string[] tmp;
		tmp = lines[Slot].Split('\t');
		// Comma separators are turned into dots and parsed with the invariant culture, so "0,25"
		// and "0.25" both give 0.25.
		return float.Parse(tmp[9].Replace(',','.') , NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	public static ItemEnum GetSlotITEMENUM(int Slot)
	{
		if (!Init) {
			Initialize ();
		}
		string[] tmp;
		tmp = lines[Slot].Split('\t');
		// Names must match exactly. Any unrecognized text falls through to CASH.
		switch(tmp[7])
		{
		case "CASH":
			return ItemEnum.CASH;
		case "GOLD":
			return ItemEnum.GOLD;
		case "GRENADE":
			return ItemEnum.GRANADE;
		case "MEDKIT":
			return ItemEnum.MEDKIT;
		case "INFINITE BULLETS":
			return ItemEnum.INFINITE_BULLETS;
		case "NO RELOAD":
			return ItemEnum.NO_RELOAD;
		case "ARMOR PIERCING BULLET":
			return ItemEnum.ARMOR_PIERCING_BULLET;
		case "50% POWER UP":
			return ItemEnum.POWER_UP;
		case "30% FIRE RATE UP":
			return ItemEnum.FIRE_RATE_UP;
		case "DOUBLE CASH":
			return ItemEnum.DOUBLE_CASH;
		case "DOUBLE EXPERIENCE":
			return ItemEnum.DOUBLE_EXPERIENCE;
		case "DOUBLE FATAL":
			return ItemEnum.DOUBLE_FATAL;
		}
		return ItemEnum.CASH;

	}
	public static int GetSlotSPINWHEEL(int Slot)
	{
		if (!Init) {
			Initialize ();
		}
		string[] tmp;
		tmp = lines[Slot].Split('\t');
		return	int.Parse(tmp[1]);
	}
	public static int GetSlotsCountOnSPINWHEEL(int SPINWHEEL)
	{
		int n=0;
		// Starts at row 1, so row 0 is never counted. GetSlotsCount is evaluated again on every
		// iteration.
		for (int i=1; i<GetSlotsCount(); i++) 
		{
						if (GetSlotSPINWHEEL (i) == SPINWHEEL)
								n++;
		}
		return n;
	}
}
