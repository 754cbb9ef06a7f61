/*
 * Builds and scrolls a vertical list of AchievementItem rows for one achievement category. Start
 * first recomputes stored progress for the kill and level achievements from Global counters, then
 * Init creates one row per achievement of the category. Scrolling uses one value, actualPosition,
 * measured in rows. Drags move it directly, and a quick release sets kick, which Update applies
 * and decays each frame. The SetAtNearest coroutine then snaps it to a whole row between -(rows-3)
 * and 0.
 */
using UnityEngine;
using System.Collections;

public class AchievementsSwipe : MonoBehaviour {

    public AchievementsController achievementsController;
    public AchievementsEnum achievementsEnum;
    public UpperBarcontroller upperBarcontroller;
    public GameObject AchievementItemPrefab;

    AchievementItem[] achievementItems;

    /// <summary>
    /// Row i sits at local y = 105 - 125 * (actualPosition + i), so 0 puts the first row at 105 and
    /// -1 moves every row up by one 125-unit step.
    /// </summary>
    private float kick, actualPosition, startPosition, time;
    private bool onTouch;
	// Use this for initialization
	void Start () {
        switch (achievementsEnum)
        {
            case AchievementsEnum.KILLS:
                // IDs 16–25 and 26–30 are fixed here and must match those rows in the data file.
                // The percentage is count * 100 / target in integer math, so 30 kills against a
                // target of 50 gives 60, and 120 gives 240, which is read back as 100.
                AchievementData.SetAchievementCompleteProgress(16, Global.ZombieKilledTotal * 100 / 1);
                AchievementData.SetAchievementCompleteProgress(17, Global.ZombieKilledTotal * 100 / 50);
                AchievementData.SetAchievementCompleteProgress(18, Global.ZombieKilledTotal * 100 / 200);
                AchievementData.SetAchievementCompleteProgress(19, Global.ZombieKilledTotal * 100 / 500);
                AchievementData.SetAchievementCompleteProgress(20, Global.ZombieKilledTotal * 100 / 2000);
                AchievementData.SetAchievementCompleteProgress(21, Global.ZombieKilledTotal * 100 / 5000);
                AchievementData.SetAchievementCompleteProgress(22, Global.BossKilled * 100 / 1);
                AchievementData.SetAchievementCompleteProgress(23, Global.BossKilled * 100 / 5);
                AchievementData.SetAchievementCompleteProgress(24, Global.BossKilled * 100 / 20);
                AchievementData.SetAchievementCompleteProgress(25, Global.BossKilled * 100 / 50);
                break;
            case AchievementsEnum.BOOSTS:
                AchievementData.SetAchievementCompleteProgress(26, Global.Lvl * 100 / 4);
                AchievementData.SetAchievementCompleteProgress(27, Global.Lvl * 100 / 6);
                AchievementData.SetAchievementCompleteProgress(28, Global.Lvl * 100 / 3);
                AchievementData.SetAchievementCompleteProgress(29, Global.Lvl * 100 / 7);
                AchievementData.SetAchievementCompleteProgress(30, Global.Lvl * 100 / 1);
                break;
            case AchievementsEnum.WEAPONS:
                break;
        }
        // Progress is written before the rows are built, so each row's Init shows the fresh
        // values.
        Init();
	}

    void Update()
    {
        // In the momentum phase kick is added each frame and shrinks by a twentieth each frame
        // (0.5, 0.475, 0.451 and so on). This continues until kick reaches 0.02 or the list passes
        // 0.4 rows beyond either end, and then SetAtNearest takes over.
        if (Mathf.Abs(kick) > 0.02f)
        {
            actualPosition += kick;
            if (actualPosition > 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }
            if (actualPosition < -(achievementItems.Length - 3) - 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }
            kick -= kick / 20f;
            for (int i=0; i<achievementItems.Length; i++)
            {
                achievementItems[i].gameObject.transform.localPosition = new Vector3(135f, 105f - 125f * (actualPosition + i), 0f);
            }
            
        }
        else
        {
            // Once momentum has died out and no finger is down, kick is cleared and the list snaps
            // to the nearest row.
            if (kick != 0)
            {
                if (!onTouch)
                {
                    kick = 0;
                    StartCoroutine("SetAtNearest");
                }
            }
        }
    }

    public void Init()
    {
        // j counts only matching IDs, so rows are packed in ID order and j also indexes the
        // controller's sprite arrays.
        achievementItems = new AchievementItem[AchievementData.GetAchievementsCount(achievementsEnum)];
        int j = 0;
        for (int i = 1; i < AchievementData.GetAchievementsCount() + 1; i++)
        {
            if (AchievementData.GetAchievementType(i) == achievementsEnum)
            {
                Vector3 pos = new Vector3(135f, 105f - 125f * j, 0f);
                GameObject ach = (GameObject)Instantiate(AchievementItemPrefab, transform.position, transform.rotation);
                ach.transform.parent = transform;
                ach.transform.localPosition = pos;
                achievementItems[j] = ach.GetComponent<AchievementItem>();
                achievementItems[j].achievementsController = achievementsController;
                achievementItems[j].ID = i;
                achievementItems[j].achievementsSwipe = this;
                achievementItems[j].upperBarcontroller = upperBarcontroller;

                switch (achievementsEnum)
                {
                    case AchievementsEnum.KILLS:
                        achievementItems[j].PlaceHolder.sprite = achievementsController.AchievementsSpritesKills[j];
                        break;
                    case AchievementsEnum.WEAPONS:
                        achievementItems[j].PlaceHolder.sprite = achievementsController.AchievementsSpritesWeapons[j];
                        break;
                    case AchievementsEnum.BOOSTS:
                        achievementItems[j].PlaceHolder.sprite = achievementsController.AchievementsSpritesBoosts[j];
                        achievementItems[j].PlaceHolder.transform.localScale*=2f;
                        break;

                }

                // This is called last because Init reads ID and the references set above.
                achievementItems[j].Init();
                j++;
            }
        }
    }

    public void OnTouchDown1()
    {
        // A new touch cancels any running snap; starting the coroutine by name is what lets it be
        // stopped by name here.
        StopCoroutine("SetAtNearest");
        time = Time.time;
        onTouch = true;
        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5;
    }

    public void OnTouchDrag1()
    {
        // The list moves by 5 * (current y - previous y) in viewport units, so a finger moving up
        // a fifth of the screen lowers actualPosition by 1 and raises every row by 125 units. The
        // result is clamped to 0.4 rows of overshoot past either end.
        actualPosition -= startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5;
        if (actualPosition > 0.4f)
            actualPosition = 0.4f;
        else
        if (actualPosition < -(achievementItems.Length - 3) - 0.4f)
            actualPosition = -(achievementItems.Length - 3) - 0.4f;
        
        // The reference is reset so the next drag event applies only its own step.
        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5;
        for (int i = 0; i < achievementItems.Length; i++)
        {
            achievementItems[i].gameObject.transform.localPosition = new Vector3(135f, 105f - 125f * (actualPosition + i), 0f);
        }
    }

    public void OnTouchUp1()
    {
        // A release within 0.4 s of touch-down turns the last drag step into the flick velocity; a
        // slower release leaves kick as it was.
        if (Time.time - time < 0.4f)
            kick = -(startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5);
        if (Mathf.Abs(kick) < 0.01f)
        {
            kick = 0f;
            StartCoroutine("SetAtNearest");
        }
        onTouch = false;
    }

    public IEnumerator SetAtNearest()
    {
        // The target is actualPosition clamped to the valid range and rounded to a row. While more
        // than 0.05 away, the position steps 0.08 toward it each frame, and the coroutine restarts
        // itself after each yield. With at least 4 rows, -1.3 goes to -1.22, -1.14, -1.06 and
        // -0.98, then rounds to -1.
        if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -(achievementItems.Length - 3), 0f)) > 0.05)
        {
            actualPosition -= 0.08f;
            yield return 0;
            StartCoroutine("SetAtNearest");
        }
        else
        {
            if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -(achievementItems.Length - 3), 0f)) < -0.05)
            {
                actualPosition += 0.08f;
                yield return 0;
                StartCoroutine("SetAtNearest");
            }
            else
            {
                kick = 0;
                actualPosition = Mathf.RoundToInt(actualPosition);
            }
        }
        for (int i = 0; i < achievementItems.Length; i++)
        {
            achievementItems[i].gameObject.transform.localPosition = new Vector3(135f, 105f - 125f * (actualPosition + i), 0f);
        }
    }

    public void Buy(int id)
    {
        
    }

    void OnMouseDown()
    {
        if (!Clicker.touchLock)
        OnTouchDown1();
    }

    void OnMouseDrag()
    {
        if(!Clicker.touchLock)
        OnTouchDrag1();
    }

    void OnMouseUp()
    {
        if(!Clicker.touchLock)
        OnTouchUp1();
    }
}
