/*
 * Draws a weapon's stat bars by instantiating one prefab per point under each stat's anchor
 * object. The public SetStats(ID) reads per-level values from GunData and turns them into
 * per-level increments. The private overload then destroys the previous bar groups and rebuilds
 * them. Each bar is tinted by the upgrade level that added it, so a maintainer changing stat rules
 * must keep the Upgrade colors array at least as long as the maximum upgrade level plus one.
 * Overheat is drawn as one group of plain bars with no level colors.
 */
using UnityEngine;

public class WeaponStatisticsController : MonoBehaviour
{
	public GameObject SkillBarPrefab;
	public GameObject OverheatBarPrefab;
	public GameObject Damage;
	public GameObject Accuracy;
	public GameObject Frate;
	public GameObject Reload;
	public GameObject Fatal;
	public GameObject Overheat;
	
	private GameObject DamageTemp;
	private GameObject AccuracyTemp;
	private GameObject FrateTemp;
	private GameObject ReloadTemp;
	private GameObject FatalTemp;
	private GameObject OverHeatTemp;
	
	/// <summary>
	/// Bar tint per upgrade level: index 0 for base points, index j for points gained at level j.
	/// </summary>
	public Color[] Upgrade;
	
	/// <summary>
	/// Not read or written anywhere in this class.
	/// </summary>
	private GameObject[] Temp;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	/// <summary>
	/// Every stat array has GetGunUpgradeLv(ID)+1 entries, covering levels 0 through the current
	/// level. Entry 0 holds the base value and each later entry holds the gain over the previous
	/// level. Example: damage of 5, 7, 10 at levels 0 to 2 gives [5, 2, 3]. A negative gain yields
	/// no bars for that level.
	/// </summary>
	public void SetStats(int ID)
	{
		int[] damage = new int[GunData.GetGunUpgradeLv(ID)+1];
		for (int i = 0; i < damage.Length; i++)
		{
			if(i>0)
			{
				damage[i] = GunData.GetGunDMG(ID,i);
				damage[i] -= GunData.GetGunDMG(ID,i-1);
			}
			else
			{
				damage[i] = GunData.GetGunDMG(ID,i);
			}
		}
		
		int[] accuracy = new int[GunData.GetGunUpgradeLv(ID)+1];
		for (int i = 0; i < accuracy.Length; i++)
		{
			if(i>0)
			{
				accuracy[i] = GunData.GetGunACC(ID,i);
				accuracy[i] -= GunData.GetGunACC(ID,i-1);
			}
			else
			{
				accuracy[i] = GunData.GetGunACC(ID,i);
			}
		}
		
		int[] fRate = new int[GunData.GetGunUpgradeLv(ID)+1];
		for (int i = 0; i < fRate.Length; i++)
		{
			if(i>0)
			{
				fRate[i] = GunData.GetGunFRATE(ID,i);
				fRate[i] -= GunData.GetGunFRATE(ID,i-1);
			}
			else
			{
				fRate[i] = GunData.GetGunFRATE(ID,i);
			}
		}
		
		int[] reload = new int[GunData.GetGunUpgradeLv(ID)+1];
		for (int i = 0; i < reload.Length; i++)
		{
			if(i>0)
			{
				reload[i] = GunData.GetGunRELOAD(ID,i);
				reload[i] -= GunData.GetGunRELOAD(ID,i-1);
			}
			else
			{
				reload[i] = GunData.GetGunRELOAD(ID,i);
			}
		}

		// Scales the overheated value by one thirtieth of the level-0 overheat value, so equal
		// values give 30 bars; for example, 50 against a base of 100 gives 50 / 3.33 = 15 bars.
		int overheat = (int)(GunData.GetGunOVERHEATED(ID)/(GunData.GetGunOVERHEAT(ID,0)/30f));


		int[] fatal = new int[GunData.GetGunUpgradeLv(ID)+1];
		for (int i = 0; i < fatal.Length; i++)
		{
			if(i>0)
			{
				fatal[i] = GunData.GetGunFATAL(ID,i);
				fatal[i] -= GunData.GetGunFATAL(ID,i-1);
			}
			else
			{
				fatal[i] = GunData.GetGunFATAL(ID,i);
			}
		}


		SetStats(damage,accuracy,fRate,reload,fatal,overheat);
	}

	/// <summary>
	/// Bars run left to right, 10 local units apart, with colors grouped by level. Example: [5, 2,
	/// 3] gives 10 bars at x = 0..90, the first five in Upgrade[0], the next two in Upgrade[1] and
	/// the last three in Upgrade[2].
	/// </summary>
	private void SetStats(int[] damage, int[] accuracy, int[] frate, int[] reload, int[] fatal, int overheat)
	{
		
		// The previous groups must go first, or bars from the last weapon shown would stay under
		// the same anchors.
		CleanStats();
		
		Vector3 newPos = new Vector3(0,0,0);
		//Bars D
		DamageTemp = new GameObject();DamageTemp.transform.parent = Damage.transform;DamageTemp.transform.localPosition = new Vector3(0,0,0);
		// Each stat gets a fresh empty container at the anchor's origin, so CleanStats can remove
		// all of its bars with one Destroy.
		for (int j = 0 ; j < damage.Length; j++ )
		for (int i = 0 ; i < damage[j]; i++ )
		{
			GameObject dmg = (GameObject)Instantiate (SkillBarPrefab, Damage.transform.position, gameObject.transform.rotation);
			dmg.transform.parent = DamageTemp.transform;
			dmg.renderer.material.color = Upgrade[j];
			// The spawn position passed to Instantiate is overwritten here once the bar is
			// parented.
			dmg.transform.localPosition = newPos;
			newPos.x += 10;
		}
		
		//Bars A
		newPos = new Vector3(0,0,0);
		AccuracyTemp = new GameObject();AccuracyTemp.transform.parent = Accuracy.transform;AccuracyTemp.transform.localPosition = new Vector3(0,0,0);
		for (int j = 0 ; j < accuracy.Length; j++ )
		for (int i = 0 ; i < accuracy[j]; i++ )
		{
			GameObject acc = (GameObject)Instantiate (SkillBarPrefab, Accuracy.transform.position, gameObject.transform.rotation);
			acc.transform.parent = AccuracyTemp.transform;
			acc.renderer.material.color = Upgrade[j];
			acc.transform.localPosition = newPos;
			newPos.x += 10;
		}
		
		//Bars F
		newPos = new Vector3(0,0,0);
		FrateTemp = new GameObject();FrateTemp.transform.parent = Frate.transform;FrateTemp.transform.localPosition = new Vector3(0,0,0);
		for (int j = 0 ; j < frate.Length; j++ )
		for (int i = 0 ; i < frate[j]; i++ )
		{
			GameObject fra = (GameObject)Instantiate (SkillBarPrefab, Frate.transform.position, gameObject.transform.rotation);
			fra.transform.parent = FrateTemp.transform;
			fra.renderer.material.color = Upgrade[j];
			fra.transform.localPosition = newPos;
			newPos.x += 10;
		}
		
		//Bars R
		newPos = new Vector3(0,0,0);
		ReloadTemp = new GameObject();ReloadTemp.transform.parent = Reload.transform;ReloadTemp.transform.localPosition = new Vector3(0,0,0);
		for (int j = 0 ; j < reload.Length; j++ )
		for (int i = 0 ; i < reload[j]; i++ )
		{
			GameObject rel = (GameObject)Instantiate (SkillBarPrefab, Reload.transform.position, gameObject.transform.rotation);
			rel.transform.parent = ReloadTemp.transform;
			rel.renderer.material.color = Upgrade[j];
			rel.transform.localPosition = newPos;
			newPos.x += 10;
		}
		
		//Bars F
		newPos = new Vector3(0,0,0);
		FatalTemp = new GameObject();FatalTemp.transform.parent = Fatal.transform;FatalTemp.transform.localPosition = new Vector3(0,0,0);
		for (int j = 0 ; j < fatal.Length; j++ )
		for (int i = 0 ; i < fatal[j]; i++ )
		{
			GameObject fat = (GameObject)Instantiate (SkillBarPrefab, Fatal.transform.position, gameObject.transform.rotation);
			fat.transform.parent = FatalTemp.transform;
			fat.renderer.material.color = Upgrade[j];
			fat.transform.localPosition = newPos;
			newPos.x += 10;
		}
		
		//Bars O
		newPos = new Vector3(0,0,0);
		OverHeatTemp = new GameObject();OverHeatTemp.transform.parent = Overheat.transform;OverHeatTemp.transform.localPosition = new Vector3(0,0,0);
		// Overheat bars use a separate prefab, take no level color and sit 8 units apart rather
		// than 10.
		for (int i = 0 ; i < overheat; i++ )
		{
			GameObject over = (GameObject)Instantiate (OverheatBarPrefab, Overheat.transform.position, gameObject.transform.rotation);
			over.transform.parent = OverHeatTemp.transform;
			over.transform.localPosition = newPos;
			newPos.x += 8;
		}
	}
	
	/// <summary>
	/// Destroying a container also removes every bar parented under it.
	/// </summary>
	private void CleanStats()
	{
		Destroy(DamageTemp);
		Destroy(AccuracyTemp);
		Destroy(FrateTemp);
		Destroy(ReloadTemp);
		Destroy(FatalTemp);
		Destroy(OverHeatTemp);
	}
}
