/*
 * Reads the tab-separated Resources asset Data/SpecialIAPS into static lines and answers lookups
 * by row. Row 0 is a header, so searches start at row 1. Column 0 holds the ID, column 6 the USD
 * price and column 7 the IAP ID, whose trailing carriage return is stripped before use.
 */
using UnityEngine;
using System;

public class SpecialPurchaseData : MonoBehaviour {

	private static string[] lines;

	private static bool Init = false;

	private static TextAsset tsv = null;

	/// <summary>
	/// Loads once; a missing asset leaves lines null, which GetPurchaseRowByIAPID and GetCount
	/// check for.
	/// </summary>
	public static void Initialize()
	{

		if (!Init) 
		{
			tsv = Resources.Load ("Data/SpecialIAPS") as TextAsset;
			if (tsv != null)
			{
				lines = tsv.text.Split ('\n');
			}
			Init = true;
		}
	}

	/// <summary>
	/// Reloads the asset even if it is already loaded.
	/// </summary>
	public static void Initialize(bool old)
	{

		tsv = Resources.Load ("Data/SpecialIAPS") as TextAsset;
		lines = tsv.text.Split ('\n');
		Init = true;
	}

	/// <summary>
	/// Matches column 7 and returns the row index, or -1 when absent.
	/// </summary>
	private static int GetPurchaseRowByIAPID(string IAPID)
	{
		if (!Init)
		{
			Initialize ();
		} 
		string[] values;
		int index = -1;
		if (lines != null) 
		{
			for (int i = 1; i < lines.Length; i++)
			{
				values = lines[i].Split ('\t');
				if (values[7].Replace("\r", string.Empty) == IAPID)
				{
					index = i;
					return index;
				}
			}
		}

		return index;
	}

	/// <summary>
	/// Counts raw lines, including the header and any empty line after a final newline.
	/// </summary>
	public static int GetCount()
	{
		if (!Init)
		{
			Initialize ();
		}
		if (lines != null) {
			return lines.Length;
		}
		return 0;
	}

	public static string GetWeaponIDByIAPID(string IAPID)
	{
		if (!Init)
		{
			Initialize ();
		}

		string[] values;
		int index = GetPurchaseRowByIAPID (IAPID);

		if (index == -1)
		{
			return string.Empty;
		}

		values = lines[index].Split ('\t');

		return values[0];
	}

	public static double GetRealPriceInUSD(string ID)
	{
		if (!Init)
		{
			Initialize ();
		}

		string[] values;
		int index = GetPurchaseRow (ID);
		
		values = lines[index].Split ('\t');
		double result;
		// An unparsable price gives 0.
		double.TryParse (values [6], out result);
		return result;
	}

	/// <summary>
	/// Matches column 0 and returns 0 when absent, so callers then read the header row.
	/// </summary>
	private static int GetPurchaseRow(string ID)
	{
		if (!Init)
		{
			Initialize ();
		}
		string[] values;
		int index = 0;
		for (int i = 1; i < lines.Length; i++)
		{
			values = lines[i].Split ('\t');
			
			if (values[0] == ID)
			{
				index = i;
				return index;
			}
		}

		return index;
	}

	/// <summary>
	/// Here ID is a raw line index, not a column-0 ID.
	/// </summary>
	public static string GetIAPID(int ID)
	{
		if (!Init)
		{
			Initialize ();
		}

		string[] values;

		values = lines[ID].Split ('\t');
		return values[7].TrimEnd(Environment.NewLine.ToCharArray()).Replace("\r", string.Empty);
	}

	public static string GetIAPID(string ID)
	{
		if (!Init)
		{
			Initialize ();
		} 
		string[] values;
		int index = GetPurchaseRow(ID);
		
		values = lines[index].Split ('\t');
		return values[7].TrimEnd(Environment.NewLine.ToCharArray()).Replace("\r", string.Empty);
	}
}
