/*
 * Holds serializable per-level reward data and a level-up popup that runs a one-shot callback when
 * confirmed.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Levels
{
    public Sprite BoostSprite;
    public BoostEnum boostEnum;//wybór
    public int BoostAmount;
    public Sprite FirstSprite;
    public Sprite SecondSprite;
    public int Gold = 2;
    public int Silver = 500;
}

public class LevelUP : MonoBehaviour {

    public TextMesh SilverReward;

    public TextMesh GoldReward;
    public GameObject BoostRewardObj;
    public TextMesh BoostAmount;
    public SpriteRenderer BoostSptiteplaceHolder;

    public GameObject UnlockItems;
    public GameObject FirstUnlockItems;
    public GameObject SecondUnlockItems;

    public SpriteRenderer FirstItemUnlockedSprite;
    public SpriteRenderer SecondItemUnlockedSprite;

    public Action CheckItAction;

    /// <summary>
    /// The callback is cleared after it runs, so it fires at most once per assignment. Close hides
    /// the popup without running it, so it stays pending.
    /// </summary>
    public void CheckIt()
    {
        if (CheckItAction != null)
        {
            CheckItAction();
            CheckItAction = null;
        }
        gameObject.SetActive(false);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
