using System;
using UnityEngine;

public class PurchaseData : MonoBehaviour {
	
	static string[] lines;
	static TextAsset tsv = null;
	static bool Init = false;

	public static void Initialize(){
		if(!Init){
			tsv = Resources.Load("Data/IAPS") as TextAsset;
			// Splitting only on '\n' leaves any '\r' at the end of the last field, which GetIAPID
			// and GetIDByIAPID strip.
			lines = tsv.text.Split('\n');
			Init = true;
		}
	}

	/// <summary>
	/// Reloads and re-splits the asset whatever Init says, as Initialize(bool) also does.
	/// </summary>
	public static void ForcedInitialize(){
		tsv = Resources.Load("Data/IAPS") as TextAsset;
		lines = tsv.text.Split('\n');
		Init = true;
	}

	public static void Initialize(bool old)
	{
		tsv = Resources.Load("Data/IAPS") as TextAsset;
		lines = tsv.text.Split('\n');
		Init = true;
	}
	
	/// <summary>
	/// Returns true when any line's column 7 equals SKU as split, without the '\r' trimming
	/// GetIAPID applies.
	/// </summary>
	public static bool NormalPurchaseSKU(string SKU){
		if(!Init){
			Initialize();
		}
			
		for(int i = 1; i < lines.Length; i++){
			var items = lines[i].Split('\t');
			if(items[7] == SKU){
				return true;
			}
		}
		return false;

	}
	
	/// <summary>
	/// Returns the index of the first line whose column 0 equals ID, or -1 when none does.
	/// </summary>
	static int GetPurchaseRow(string ID){
		if(!Init){
			Initialize();
		}
			
		int row=-1;
		for(int i = 1; i < lines.Length; i++){
			var items = lines[i].Split('\t');
			if(items[0] == ID){
				row = i;
				return row;
			}
		}
		return row;
	}
	
	static int GetPurchaseRowByIAPID(string IAPID){
		if(!Init){
			Initialize();
		}

		int row=0;
		for(int i = 1; i < lines.Length; i++){
			var items = lines[i].Split('\t');
			if(items[7] == IAPID){
				row = i;
				return row;
			}
		}
		return row;
	}
	
	public static string GetIDByIAPID(string IAPID){
		if(!Init){
			Initialize();
		}
		int row = GetPurchaseRowByIAPID(IAPID);
		var items = lines[row].Split('\t');
		return items[0].Replace("\r", string.Empty);
	}
	
	public static int GetCount (){
		if(!Init){
			Initialize();
		}
		return lines.Length;
	}
	
	public static int GetFakeGold(string ID){
		if(!Init){
			Initialize();
		}
		int row = GetPurchaseRow(ID);
		// A miss yields -1 and returns 0, and an empty column also returns 0. Any other text must
		// parse as an int, or int.Parse throws.
		if(row > lines.Length || row < 0){
			return 0;
		}
		var items = lines[row].Split('\t');
		if(items[1] == string.Empty){
			return 0;
		}
		return int.Parse(items[1]);
	}
	
	public static int GetRealGold(string ID){
		if(!Init){
			Initialize();
		}
		int row = GetPurchaseRow(ID);
		if(row > lines.Length || row < 0){
			return 0;
		}
		var items = lines[row].Split('\t');
		if(items[2] == string.Empty){
			return 0;
		}
		return int.Parse(items[2]);
	}
	
	public static int GetFakeSilver(string ID){
		if(!Init){
			Initialize();
		}
		int row = GetPurchaseRow(ID);
		if(row > lines.Length || row < 0){
			return 0;
		}
		var items = lines[row].Split('\t');
		if(items[3] == string.Empty){
			return 0;
		}
		return int.Parse(items[3]);
	}
	
	public static int GetRealSilver(string ID){
		if(!Init){
			Initialize();
		}
		int row = GetPurchaseRow(ID);
		if(row > lines.Length || row < 0){
			return 0;
		}
		var items = lines[row].Split('\t');
		if(items[4] == string.Empty){
			return 0;
		}
		return int.Parse(items[4]);
	}
	
	public static string GetDesc(string ID){
		if(!Init){
			Initialize();
		}
		int row = GetPurchaseRow(ID);
		if(row > lines.Length || row < 0){
			return string.Empty;
		}
		var items = lines[row].Split('\t');
		return items[5];
	}
	
	public static double GetRealPriceInUSD(string ID){
		if(!Init){
			Initialize();
		}
		int row = GetPurchaseRow(ID);
		if(row == -1){
			return 0.0f;
		}
		var items = lines[row].Split('\t');
		double value;
		// TryParse leaves value at 0 when the column isn't a number, so such a price reads as 0.
		double.TryParse(items[6], out value);
		return value;
	}
	
	public static string GetIAPID(string ID){
		if(!Init){
			Initialize();
		}
		int row = GetPurchaseRow(ID);
		if(row == -1){
			return string.Empty;
		}
		var items = lines[row].Split('\t');
		// Trims trailing newline characters and removes every '\r'.
		return items[7].TrimEnd(System.Environment.NewLine.ToCharArray()).Replace("\r",string.Empty);
	}
	
	public static string GetIAPID(int ID){
		if(!Init){
			Initialize();
		}
		var items = lines[ID].Split('\t');
		return items[7].TrimEnd(System.Environment.NewLine.ToCharArray()).Replace("\r",string.Empty);
	}
}
