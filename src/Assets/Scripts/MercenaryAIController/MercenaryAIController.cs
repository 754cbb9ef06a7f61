/*
 * Runs a mercenary companion as a per-frame state machine. It scans for the nearest enemy, shoots
 * it at a rate set by its stats, reloads when the clip is empty, and stays in the dead state until
 * Heal revives it. Stats are read once in Start from MercenaryData, keyed by ID and its upgrade
 * level. Each frame it also redraws its floating HP bar and, with the regeneration skill, tops up
 * the player's HP. Damage arrives through Hit from outside, and Hit may trigger the low-HP sound,
 * the heal button or death.
 */
using UnityEngine;
using System.Collections;

public class MercenaryAIController : MonoBehaviour
{
    public GameController gameController;
    public MercenaryEnum mercenaryEnum;
    public MercenaryEnumSkill mercenaryEnumSkill;
    public int SkillPower;
    public Animator animator;
    /// <summary>
    /// The current state. The Switch helpers never leave DEAD, and DEAD is left only through Heal.
    /// </summary>
    public MercenaryAIEnum mercenaryAIEnum = MercenaryAIEnum.SCANING;
    public float time, reloadtime;
    public AudioSource ShotSound;
    public AudioSource ReverbSound;
    public int ID;

    /// <summary>
    /// Stats loaded by LoadStats. CS is the clip size, and Ammo counts down from CS on each shot.
    /// </summary>
    private int UPGRADE, SURVIVE, PROFICIENCY, HEADSHOT, DAMAGE, FRATE, CS, Ammo;
    private float RELOADTIME;
    public float HP;
    public float MAXHP;
    private float HeadShotProb;
    public float TimeBetweenShots;
    public GameObject Muzzle;
    public GameObject HPBar;
    public GameObject HPBarBG;
    public GameObject BarHP;

    /// <summary>
    /// The enemy being shot. It is cleared or replaced only on a successful scan, and losing it
    /// sends the state back to scanning.
    /// </summary>
    private EnemyController Target;
    void Start()
    {
        animator.Play("Idle");
        SwitchToScaning();
        LoadStats();
    }

    /// <summary>
    /// Revives the mercenary at full HP. It spends one medkit from the global stock, re-shows the
    /// bar background that was hidden at zero HP, and sets the state straight to scanning,
    /// bypassing the DEAD guard in the Switch helpers.
    /// </summary>
    public void Heal()
    {
        GameController.MedkitUsed++;
        Global.Medkit--;
        animator.Play("Idle");
        HP = MAXHP;
        HPBarBG.SetActive(true);
        mercenaryAIEnum = MercenaryAIEnum.SCANING;
    }

    void Update()
    {
        UpdateHPBar();
        switch (mercenaryAIEnum)
        {
            case MercenaryAIEnum.SCANING:
                {
                    time += Time.deltaTime;
                    // Scan interval is 3 s scaled by 1 - PROFICIENCY/16. For example, PROFICIENCY
                    // 8 scans every 1.5 s, and at 16 it scans every frame.
                    if (time >= 3f * (1 - PROFICIENCY/16f))
                    {
                        time = 0;
                        Target = FindTarget();
                        if (Target != null)
                        {
                            SwitchToShooting();
                        }
                    }
                }
                break;

            case MercenaryAIEnum.SHOOTING:
                {
                    time += Time.deltaTime;
                    // The enemy's own Dying state also counts as lost, so the mercenary stops
                    // firing at a corpse and rescans.
                    if (Target == null || Target.AI == EnemyAI.Dying)
                    {
                        time = 0;
                        SwitchToScaning();
                    }
                    else
                        if (time >= TimeBetweenShots * (1 - PROFICIENCY / 16f))
                        {
                            time = 0;
                            if (!GameController.isPause)
                            {
                                Shot();
                            }
                        }
                }
                break;

            case MercenaryAIEnum.RELOAD:
                {
                    // Reload counts down real frame time. When it runs out, the clip is refilled
                    // to CS and the mercenary goes straight back to shooting its current Target.
                    if (reloadtime <= 0)
                    {
                        Ammo = CS;
                        SwitchToShooting();
                    }
                    else
                    {
                        reloadtime -= Time.deltaTime;
                    }
                }
                break;

            case MercenaryAIEnum.DEAD:
                {

                }
                break;
        }
    }

    public void Hit(float DMG)
    {
        // HP before the hit, truncated to an int. It is used so the low-HP sound plays only when
        // this hit crosses below half. For example, with MAXHP 100, going from 60 to 40 plays it,
        // but going from 40 to 30 does not.
        int temp = (int)HP;

        HP -= DMG;
        if (temp > MAXHP * 0.5f)
        {
            if (HP < MAXHP * 0.5f)
            {
                gameController.PlayLowHpSound();
            }
        }
        if (HP <= 0)
        {
            SwitchToDead();
        }
        else
        {
            // Any survivable hit shows the heal button, even if HP is still high.
            gameController.HealMercenaryButton.SetActive(true);
        }
    }

    void UpdateHPBar()
    {
        // Regeneration runs every frame in every state, dead included. It adds SkillPower/60 HP
        // per second to the player, capped at HPMAX. For example, SkillPower 30 gives 0.5 HP per
        // second.
        if (mercenaryEnumSkill == MercenaryEnumSkill.HEALTH_REGENERATION)
        {
            gameController.playercontroller.HP += Time.deltaTime * SkillPower/60f;
            if (gameController.playercontroller.HP > gameController.playercontroller.HPMAX)
            {
                gameController.playercontroller.HP = gameController.playercontroller.HPMAX;
            }
        }

        if(HP <= 0)
        {
            HP = 0;
            HPBarBG.SetActive(false);
        }
        if (HPBar != null)
        {
            // The bar width scales with the HP fraction, and the bar shifts left by up to 0.74 so
            // it shrinks from the right. For example, half HP gives scale x 0.005 and x position
            // -0.37.
            HPBar.transform.localScale = new Vector3(HP / MAXHP * 0.01f, 0.01f, 0);
            HPBar.transform.localPosition = new Vector3(-0.74f * (MAXHP - HP) / MAXHP, HPBar.transform.localPosition.y, HPBar.transform.localPosition.z);
            Vector3 IndicatorDir = gameController.playercontroller.transform.position - BarHP.transform.position;
            if (IndicatorDir != Vector3.zero)
            {
                // The bar copies the player's rotation instead of looking at the player, so it
                // lines up with the player's view.
                Quaternion IndicatorTargetDirRot = gameController.playercontroller.transform.rotation;
                BarHP.transform.rotation = IndicatorTargetDirRot;
            }
        }

    }

    void LoadStats()
    {
        UPGRADE = MercenaryData.GetMercenaryUpgradeLv(ID);
        SURVIVE = MercenaryData.GetSurvive(ID, UPGRADE);
        PROFICIENCY = MercenaryData.GetProficiency(ID, UPGRADE);
        HEADSHOT = MercenaryData.GetHeadShot(ID, UPGRADE);
        DAMAGE = MercenaryData.GetDamage(ID, UPGRADE);
        FRATE = MercenaryData.GetFRate(ID, UPGRADE);
        SkillPower = MercenaryData.GetMercenarySkillPower(ID, UPGRADE);
        CS = MercenaryData.GetCS(ID, UPGRADE);
        Ammo = CS;
        RELOADTIME = MercenaryData.GetRELOADTIME(ID, UPGRADE);


        // Each point of SURVIVE is worth 10 HP. Fire rate counts shots per two seconds, so the
        // interval is 2/FRATE. For example, FRATE 4 gives 0.5 s between shots before the
        // proficiency factor.
        HP = SURVIVE * 10;
        MAXHP = HP;
        HeadShotProb = HEADSHOT;
        TimeBetweenShots = 1 / ((float)FRATE / 2);
    }


    /// <summary>
    /// Returns the closest non-null enemy within 100 units of the mercenary, or null if none is
    /// that close. The distance is recomputed for the winner and becomes the new bar to beat.
    /// </summary>
    EnemyController FindTarget()
    {
        EnemyController tempTarget = null;
        float dist = 100;
        for (int i = 0; i < gameController.wavemanager.EnemysOnMap.Length; i++)
        {
            if (gameController.wavemanager.EnemysOnMap[i] != null)
            {
                if (Vector3.Distance(transform.position, gameController.wavemanager.EnemysOnMap[i].transform.position) < dist)
                {
                    tempTarget = gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>();
                    dist = Vector3.Distance(transform.position, gameController.wavemanager.EnemysOnMap[i].transform.position);
                }
            }
        }
        return tempTarget;

    }

    void FacetoTarget()
    {
        Vector3 dif = Target.transform.position - transform.position;
        if (dif != Vector3.zero)
        {
            Quaternion rotation = Quaternion.LookRotation(Target.transform.position - transform.position);
            transform.rotation = rotation;
            transform.Rotate(0,45,0);
        }
    }

    void Shot()
    {
        // An empty clip spends this shot slot on starting a reload instead of firing.
        if (Ammo <= 0)
        {
            SwitchToRELOAD();
        }
        else
        {
            if (Target != null)
            {
                if (ShotSound != null)
                {
                    ShotSound.Play();
                }

                Ammo--;
                animator.Play("Fire");
                // HEADSHOT is used as a percent chance. A headshot deals 1.5 times DAMAGE through
                // the enemy's HeadShot path.
                if (Random.Range(0f, 100f) <= HeadShotProb)
                {
                    Target.HeadShot(DAMAGE * 1.5f);
                }
                else
                {
                    Target.Hit(DAMAGE);
                }
                StartCoroutine(Flash());
            }
            else
            {
                SwitchToScaning();
            }
        }
    }

    void SwitchToRELOAD()
    {
        if (mercenaryAIEnum != MercenaryAIEnum.DEAD)
        {
            reloadtime = RELOADTIME;
            mercenaryAIEnum = MercenaryAIEnum.RELOAD;
        }
    }

    void SwitchToScaning()
    {
        if (mercenaryAIEnum != MercenaryAIEnum.DEAD)
        {
            mercenaryAIEnum = MercenaryAIEnum.SCANING;
        }
    }

    void SwitchToShooting()
    {
        if (mercenaryAIEnum != MercenaryAIEnum.DEAD)
        {
            mercenaryAIEnum = MercenaryAIEnum.SHOOTING;
        }
    }

    /// <summary>
    /// The dying sound plays only on the first transition, but the Dead animation and state are set
    /// on every call.
    /// </summary>
    void SwitchToDead()
    {
        if (mercenaryAIEnum != MercenaryAIEnum.DEAD)
        {
            if(gameController.MercenaryDying != null)
                gameController.MercenaryDying.Play();
        }
        animator.Play("Dead");
        mercenaryAIEnum = MercenaryAIEnum.DEAD;
    }

    /// <summary>
    /// The muzzle flash object is shown for 0.1 s per shot.
    /// </summary>
    IEnumerator Flash()
    {
        if (Muzzle != null)
        {
            Muzzle.SetActive(true);
        }
        yield return new WaitForSeconds(0.1f);
        if (Muzzle != null)
        {
            Muzzle.SetActive(false);
        }
    }
}
