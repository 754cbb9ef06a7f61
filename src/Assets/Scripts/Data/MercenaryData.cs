/*
 * Holds the mercenary stat panel and the mercenary data source. MercenaryData reads names, unlock
 * values and per-upgrade stats from the tab-separated asset Data/MERCENARIES, loaded once into
 * static lines, and keeps hire, purchase and upgrade state in PlayerPrefs and DistributedPrefs.
 * Rows are found by scanning for the mercenary's ID and then stepping down by the upgrade level.
 * MecenaryDesc takes a Mercenary or raw values, sizes and places five stat bars, and for a
 * Mercenary pulls the name and description from MercenaryData.
 */
using UnityEngine; 
using System; 
using System.Globalization;

public class MecenaryDesc : MonoBehaviour
{
	public TextMesh Name;
	public TextMesh Desc;
	
	public GameObject Proficiency;
	public GameObject Headshots;
	public GameObject Survive;
	public GameObject Damage;
	public GameObject Frate;
	
	/// <summary>
	/// Stat value that maps to a full-length bar.
	/// </summary>
	float statslimit=20;
	
	public void SetStats(Mercenary mercenary)
	{
		Name.text=MercenaryData.GetMercenaryName(mercenary.ID);
		Desc.text="Description: "+MercenaryData.GetMercenaryDesc(mercenary.ID);
		// Each bar scales by 0.6*value/20 and sits at x = -80+80*value/20: value 0 gives scale 0
		// at -80, value 10 gives 0.3 at -40, and value 20 gives 0.6 at 0, with z held at -1.
		Proficiency.transform.localScale=new Vector3(0.6f*mercenary.proficiency/statslimit,1,1);
		Proficiency.transform.localPosition=new Vector3(-80+80*mercenary.proficiency/statslimit, 0,-1);
		Headshots.transform.localScale=new Vector3(0.6f*mercenary.headshots/statslimit,1,1);
		Headshots.transform.localPosition=new Vector3(-80+80*mercenary.headshots/statslimit, 0,-1);
		Survive.transform.localScale=new Vector3(0.6f*mercenary.survive/statslimit,1,1);
		Survive.transform.localPosition=new Vector3(-80+80*mercenary.survive/statslimit, 0,-1);
		Damage.transform.localScale=new Vector3(0.6f*mercenary.damage/statslimit,1,1);
		Damage.transform.localPosition=new Vector3(-80+80*mercenary.damage/statslimit, 0,-1);
		Frate.transform.localScale=new Vector3(0.6f*mercenary.frate/statslimit,1,1);
		Frate.transform.localPosition=new Vector3(-80+80*mercenary.frate/statslimit, 0,-1);
	}
	
	/// <summary>
	/// Same bar layout as the Mercenary overload, for values not taken from a Mercenary instance.
	/// </summary>
	public void SetStats(string name,string desc,float proficiency,float headshots,float survive,float damage,float frate)
	{
		Name.text=name;
		Desc.text="Description: "+desc;
		Proficiency.transform.localScale=new Vector3(0.6f*proficiency/statslimit,1,1);
		Proficiency.transform.localPosition=new Vector3(-80f+80*proficiency/statslimit, 0,-1);
		Headshots.transform.localScale=new Vector3(0.6f*headshots/statslimit,1,1);
		Headshots.transform.localPosition=new Vector3(-80f+80*headshots/statslimit, 0,-1);
		Survive.transform.localScale=new Vector3(0.6f*survive/statslimit,1,1);
		Survive.transform.localPosition=new Vector3(-80f+80*survive/statslimit, 0,-1);
		Damage.transform.localScale=new Vector3(0.6f*damage/statslimit,1,1);
		Damage.transform.localPosition=new Vector3(-80f+80*damage/statslimit, 0,-1);
		Frate.transform.localScale=new Vector3(0.6f*frate/statslimit,1,1);
		Frate.transform.localPosition=new Vector3(-80f+80*frate/statslimit, 0,-1);
	}
}

public class MercenaryData : MonoBehaviour 
{
    static string[] lines;
    static bool Init = false;
	
		
	static TextAsset tsv=null;
    static void Initialize()
    {
        if (!Init)
        {
            tsv =  Resources.Load("Data/MERCENARIES") as TextAsset;
            lines = tsv.text.Split('\n');
			
            Init = true;
        }
    }
	
	public static void ForcedInitialize()
	{
		tsv =  Resources.Load("Data/MERCENARIES") as TextAsset;
        lines = tsv.text.Split('\n');
        Init = true;
	}
	
	public static void MercenaryHire(int ID)
	{
		// PlayerPrefs holds one hired mercenary ID at a time; hiring another overwrites it.
		PlayerPrefs.SetInt("MercenaryHired",ID);
		PlayerPrefs.Save();
	}
	
	public static int MercenaryHired()
	{
		// 0 is returned when no mercenary has been hired.
		return PlayerPrefs.GetInt("MercenaryHired",0);
	}
	
	public static bool MercenaryIsBought(int mercenary)
	{
		// Purchase is stored as 1, and any other stored value reads as not bought.
		return (DistributedPrefs.GetInt("Mercenary"+mercenary+"IsBought",0)==1);
	}
	
	public static void MercenaryBuy(int mercenary)
	{
		// Bought state and upgrade level use DistributedPrefs keys built from the mercenary
		// number, such as "Mercenary3Upgrade".
		DistributedPrefs.SetInt("Mercenary"+mercenary+"IsBought",1);
	}
	
	public static int GetMercenaryUpgradeLv(int mercenary)
	{
		return  DistributedPrefs.GetInt("Mercenary"+mercenary+"Upgrade",0);
	}
	
	public static void SetMercenaryUpgradeLv(int mercenary,int lv)
	{
		DistributedPrefs.SetInt("Mercenary"+mercenary+"Upgrade",lv);
	}
	

	public static string GetMercenaryName(int Mercenary)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,0);
		// The name is column 5 of the base row, upgrade 0.
		items = lines[lineToRead].Split('\t');
		return items[5];
	}
	
	public static string GetMercenaryDesc(int Mercenary)
	{
		// Descriptions are hard-coded here, not read from the asset.
		string[] desc=new string[]{
		"It will be an honour to serve you, Sir! I'm good not only at\nshooting... I'm diversely skilled.",
		"I can help you kill those creatures as good as heal your wounds\non the battlefield.",
		"I'm a specialist. I know how to kill and weaken Zombies with\nmy little magic...",
		"I'm a born zombie hunter. If you hunt with me you will be more\neffective at it.",
		"I'm first class veteran. Maybe I'll be able to cut a deal with\nblack market and recover some cash for you."};
		// IDs start at 1, so ID 1 gets the first entry; 0 or anything above 5 throws
		// IndexOutOfRangeException.
		return desc[Mercenary-1];
	}
	
	public static int GetMercenaryLevelLock(int Mercenary)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,0);
		items = lines[lineToRead].Split('\t');
		return  int.Parse(items[1]);
	}
	
	public static int GetMercenaryGoldUnlock(int Mercenary)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,0);
		items = lines[lineToRead].Split('\t');
		return  int.Parse(items[3]);
	}
	
	public static int GetMercenaryCost(int Mercenary,int Upgrade)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,Upgrade);
		items = lines[lineToRead].Split('\t');
		// A "?" or empty cost cell counts as 0; the stat getters below map only "?" to 0, so an
		// empty stat cell makes int.Parse throw FormatException.
		if (items[9]=="?" || items[9]==string.Empty)
			return 0;
		return int.Parse(items[9]);
	}
	
	public static int GetSurvive(int Mercenary,int Upgrade)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,Upgrade);
		items = lines[lineToRead].Split('\t');
		if (items[10]=="?")
			return 0;
		return int.Parse(items[10]);
	}
	
	public static int GetProficiency(int Mercenary,int Upgrade)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,Upgrade);
		items = lines[lineToRead].Split('\t');
		if (items[11]=="?")
			return 0;
		return int.Parse(items[11]);
	}
	
	public static  int GetHeadShot(int Mercenary,int Upgrade)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,Upgrade);
		items = lines[lineToRead].Split('\t');
		if (items[12]=="?")
			return 0;
		return  int.Parse(items[12]);
	}
	
	public static  int GetDamage(int Mercenary,int Upgrade)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,Upgrade);
		items = lines[lineToRead].Split('\t');
		if (items[13]=="?")
			return 0;
		return int.Parse(items[13]);
	}
	
	public static int GetFRate(int Mercenary,int Upgrade)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,Upgrade);
		items = lines[lineToRead].Split('\t');
		if (items[14]=="?")
			return 0;
		return int.Parse(items[14]);
	}
	
	public static int GetCS(int Mercenary,int Upgrade)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,Upgrade);
		items = lines[lineToRead].Split('\t');
		if (items[15]=="?")
			return 0;
		return int.Parse(items[15]);
	}
	
	public static float GetRELOADTIME(int Mercenary,int Upgrade)
	{
		if (!Init)
            Initialize();
		
		string[] items;
		int lineToRead=GetMercenaryRow(Mercenary,Upgrade);
		items = lines[lineToRead].Split('\t');
		if (items[16]=="?")
			return 0;
		// Reload time uses comma-to-dot, invariant-culture parsing, so "1,5" gives 1.5.
		return float.Parse((items[16].Replace(',', '.')), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// Does not load the asset itself; every caller runs Initialize first, since lines is null
	/// until then.
	/// </summary>
	static int GetMercenaryRow(int Mercenary, int Upgrade)
	{		
		int lineToRead=0;
		for (int i = 1; i <lines.Length; i++)
		{
			string[] items = lines[i].Split('\t');
			if (items[4]==Mercenary.ToString())
			{
				lineToRead=i+Upgrade;
				return lineToRead;
			}
		}
		// With no match the result is 0 and Upgrade is not added.
		return lineToRead;
	}
	
	public static int GetMercenarySkillPower(int Mercenary, int Upgrade)
	{
		// Mercenary 1, any other unlisted ID and any upgrade outside 0 to 5 all give 0.
		int result=0;
		switch (Mercenary)
		{
		case 1:
			break;
		case 2:
			switch(Upgrade)
			{
			case 0: result=20;break;
			case 1: result=20;break;
			case 2: result=30;break;
			case 3: result=35;break;
			case 4: result=40;break;
			case 5: result=50;break;
			}
			break;
		case 3:
			switch(Upgrade)
			{
			case 0: result=20;break;
			case 1: result=25;break;
			case 2: result=30;break;
			case 3: result=35;break;
			case 4: result=40;break;
			case 5: result=50;break;
			}
			break;
		case 4:
			switch(Upgrade)
			{
			case 0: result=20;break;
			case 1: result=25;break;
			case 2: result=30;break;
			case 3: result=35;break;
			case 4: result=40;break;
			case 5: result=50;break;
			}
			break;
		
		case 5:
			switch(Upgrade)
			{
			case 0: result=40;break;
			case 1: result=50;break;
			case 2: result=60;break;
			case 3: result=70;break;
			case 4: result=80;break;
			case 5: result=100;break;
			}
			break;
		}
		return result;
	}
}
