/*
 * Each component is a click target that forwards its Clicked call to one action on the assigned
 * MercenaryController and returns 0. MercenaryPhoto also passes its own mercenaryEnum so the
 * controller can focus that mercenary.
 */
using UnityEngine;

public class MercenaryFreeButton : MonoBehaviour, IClickable
{
	public MercenaryController mercenaryController;
		
	public float Clicked ()
	{
		// mercenaryController must be assigned, or the click throws NullReferenceException.
		mercenaryController.FreeMercenary();
		return 0;
	}
}

public class MercenaryGoldUnlock : MonoBehaviour, IClickable
{
	public MercenaryController mercenaryController;
		
	public float Clicked ()
	{
		mercenaryController.GoldUnlockMercenary();
		return 0;
	}
}

public class MercenaryHireButton : MonoBehaviour, IClickable
{
	public MercenaryController mercenaryController;
		
	public float Clicked ()
	{
		mercenaryController.HireMercenary();
		return 0;
	}
}

public class MercenaryPhoto : MonoBehaviour, IClickable
{
	public MercenaryController mercenaryController;
	public GameObject MercenaryPlaceHolder;
	public GameObject Lock;
	public MercenaryEnum mercenaryEnum;
		
	public float Clicked ()
	{
		mercenaryController.SetFocus(mercenaryEnum);
		return 0;
	}
}

public class MercenaryUnlockButton : MonoBehaviour, IClickable
{
	public MercenaryController mercenaryController;
		
	public float Clicked ()
	{
		mercenaryController.UnlockMercenary();
		return 0;
	}
}

public class MercenaryUpgradeButton : MonoBehaviour, IClickable
{
	public MercenaryController mercenaryController;
		
	public float Clicked ()
	{
		mercenaryController.UpgradeMercenary();
		return 0;
	}
}
