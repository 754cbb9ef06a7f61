/*
 * Runs one player gun. It loads stats from GunData for its ID and fires a ray from the screen
 * centre, or from the auto-aim point, with random spread. It also handles magazine reloads, ammo
 * purchases and a heat counter that lowers damage. Shooting is called on each fire attempt: it
 * starts Reload when the magazine is empty, enforces the timebetweenshots cooldown, then calls
 * Shot, which picks behaviour by the gun's skill. The gunenum state stops a second reload from
 * starting while one is running. gamecontroller, playercontroller and camera must be assigned
 * before Start.
 */
using UnityEngine;
using System.Collections;

public class GunController : MonoBehaviour {

    #region Variable
    /// <summary>
    /// Length of the Reload clip at normal speed; Reload divides it by ReloadTime to stretch the
    /// clip over the real reload.
    /// </summary>
    public float ReloadAnimationTime = 1;
    public float ShotAnimationTime = 1;
    /// <summary>
    /// Current per-shot damage; Shooting lowers it from DMGoriginal as heat builds.
    /// </summary>
    public float DMG = 1;
    [HideInInspector]
    public float DMGoriginal = 1;
    [HideInInspector]
    public int RMP = 100;
    [HideInInspector]
    public float ACC = 10;
    [HideInInspector]
    public int CS = 140;
    [HideInInspector]
    public int StuntChance = 20;
    public float ReloadTime = 2;
    [HideInInspector]
    public int Fatal = 1;
    public int BulletSpeed = 10;

    [HideInInspector]
    public GameController gamecontroller;
    [HideInInspector]
    public PlayerController playercontroller;
    public Animator Animator;
    public ParticleSystem Fire;
    public GameObject Muzzle;
    public GameObject PositionOut;
    public GameObject Bullet;
    [HideInInspector]
    public Camera camera;
    RaycastHit hit;
    Ray ray;
    GunEnum gunenum;

    public int ID;
    [HideInInspector]
    public string Name;
    [HideInInspector]
    public string Desc;
    [HideInInspector]
    public int CsCost;
    [HideInInspector]
    public int OVERHEAT;
    public int OVERHEATED;
    /// <summary>
    /// Rounds in the magazine; AmmoTotal below is the reserve that reloads draw from.
    /// </summary>
    public int Ammo;
    public int AmmoTotal;
    [HideInInspector]
    GunsSkill skill;

    public GameObject ShotParticleOnGround;
    public Sprite Image;
    public float timebetweenshots;
    /// <summary>
    /// Seconds left before the next shot or empty click is allowed; Update counts it down.
    /// </summary>
    float waittime;
    /// <summary>
    /// Flips on every shot so the two shot animations and sounds alternate.
    /// </summary>
    bool ShotAnim = true;
    /// <summary>
    /// Rest position captured in Start and restored by Recoil.
    /// </summary>
    Vector3 originalposition;
    /// <summary>
    /// Aim point for MASSDESTRUCTION projectiles when the ray hits nothing.
    /// </summary>
    public GameObject FakeTarget;

    /// <summary>
    /// Scratch references that Shot reuses for the components found on the hit object's root.
    /// </summary>
    EnemyController enemy;
    Crate crate;
    Barrel barrel;
    BossController boss;
    ThrowObject throwObject;

    float x;
    float y;
    float acc;

    public AudioSource ReloadSound;
    public AudioSource ShotSound1;
    public AudioSource ShotSound2;
    public AudioSource ReverbSound;
    public float ReverbSoundDelay;
    public AudioSource GunEmpty;
    #endregion

    #region Main Function
    void Start()
    {
        Global.ChangeSoundVolume += UpdateAudioVolume;
        // UpdateStats must run first: it sets skill, which Active reads, and RMP, which the
        // interval below uses.
        UpdateStats();
        originalposition = this.gameObject.transform.localPosition;
        if (Muzzle != null)
        {
            Muzzle.SetActive(false);
        }
        // RMP is fire rate × 60, so the interval is 1 / fire rate: a rate of 10 gives 600 RMP and
        // 0.1 s between shots.
        timebetweenshots = 60f / RMP;
        Active();
    }
    void OnDestroy()
    {
        // Unsubscribing keeps the static event from calling into a destroyed gun.
        Global.ChangeSoundVolume -= UpdateAudioVolume;
    }
    #endregion

    #region Stats
    /// <summary>
    /// Reads every stat at the gun's current upgrade level from GunData.
    /// </summary>
    void UpdateStats()
    {
        skill = GunData.GetGunSkill(ID);
        DMG = GunData.GetGunDMG(ID, GunData.GetGunUpgradeLv(ID));
        if (gamecontroller.MercenaryHired != null)
            if (gamecontroller.MercenaryHired.mercenaryEnumSkill == MercenaryEnumSkill.DAMAGE_BONUS)
                DMG += DMG * gamecontroller.MercenaryHired.SkillPower / 100f;
        DMGoriginal = DMG;
        // A larger accuracy value in the data means less spread: a value of 8 gives 16 / 8 × 4 = 8
        // pixels.
        ACC = 16 / GunData.GetGunACC(ID, GunData.GetGunUpgradeLv(ID)) * 4;
        RMP = GunData.GetGunFRATE(ID, GunData.GetGunUpgradeLv(ID)) * 60;
        Fatal = GunData.GetGunFATAL(ID, GunData.GetGunUpgradeLv(ID));
        OVERHEAT = GunData.GetGunOVERHEAT(ID, GunData.GetGunUpgradeLv(ID));
        OVERHEATED = GunData.GetGunOVERHEATED(ID);
        // Each reload level cuts 0.1 s from 2.2 s, so level 5 gives 1.7 s.
        ReloadTime = 2.2f - 0.1f * GunData.GetGunRELOAD(ID, GunData.GetGunUpgradeLv(ID));
        CsCost = GunData.GetGunAmmoCost(ID);
    }
    /// <summary>
    /// Reloads only the heat cap and the heat count from GunData, which resets the current heat to
    /// the stored value.
    /// </summary>
    public void UpdateOverHeat()
    {
        OVERHEAT = GunData.GetGunOVERHEAT(ID, GunData.GetGunUpgradeLv(ID));
        OVERHEATED = GunData.GetGunOVERHEATED(ID);
    }
    #endregion

    void Update()
    {
        if (waittime > 0) waittime -= Time.deltaTime;
        // Bar width is the heat fraction, and the bar shifts by -74 × the cool fraction: a cap of
        // 20 with heat 5 gives scale 0.25 at x = -55.5.
        gamecontroller.guicontroller.OverheatBar.transform.localScale = new Vector3(1f * OVERHEATED / OVERHEAT, 1f, 1f);
        gamecontroller.guicontroller.OverheatBar.transform.localPosition = new Vector3(-74f * (OVERHEAT - OVERHEATED) / OVERHEAT, 0, -1f);
    }

    /// <summary>
    /// Shows this gun's sprite and turns on the auto-aim view finder and its switch only for
    /// AUTOAIM. Otherwise it hides them and turns on the normal view finder, which it leaves
    /// unchanged for AUTOAIM.
    /// </summary>
    public void Active()
    {
        gamecontroller.guicontroller.GunPlaceHolder.sprite = Image;
        if (skill == GunsSkill.AUTOAIM)
        {
            gamecontroller.autoAimViewFinder.gameObject.SetActive(true);
            gamecontroller.AutoAimSwitch.SetActive(true);
        }
        else
        {
            gamecontroller.autoAimViewFinder.gameObject.SetActive(false);
            gamecontroller.AutoAimSwitch.SetActive(false);
            gamecontroller.NormalViewFinder.SetActive(true);
        }
    }
    public void Deactive()
    {
    }

    public void Shooting(float aim)
    {
        if (MenuController.IsTutorial)
        {
            if (MenuController.TutorialPage == 15)
            {
                MenuController.TutorialPage = 16;
            }
        }

        // This check runs before firing, so pulling the trigger on an empty magazine begins the
        // reload; gunenum then blocks the firing branch below until Reload sets it back.
        if (Ammo <= 0)
            if (gunenum != GunEnum.Reloading)
            {
                if (AmmoTotal > 0 || playercontroller.INFINITE_BULLETS)
                {
                    gunenum = GunEnum.Reloading;
                    MonoBehExtensions.StartCoroutine(this, Reload);
                }
            }
        if (Ammo == 0 && gunenum != GunEnum.Reloading)
            if ((AmmoTotal == 0 && !playercontroller.INFINITE_BULLETS))
            {
                // Reusing the shot cooldown stops the empty click from playing every frame.
                if (waittime <= 0)
                {
                    waittime = timebetweenshots;
                    if (GunEmpty != null)
                    {
                        GunEmpty.Play();
                    }
                }
            }
        if (gunenum == GunEnum.ReadyToShot && waittime <= 0 && Ammo > 0)
        {
            playercontroller.Aim = playercontroller.Aim + 0.25f;
            // Shot runs before the heat update below, so each shot deals the damage computed after
            // the previous one.
            Shot(aim);
            waittime = timebetweenshots;
            Ammo--;
            if (Fire != null)
                Fire.Play(true);
            // Heat stops at the cap; within this class only UpdateOverHeat and UpdateStats bring
            // it back down.
            if (OVERHEATED < OVERHEAT)
                OVERHEATED++;

            // The skip-overheat button appears once heat passes half the cap, for example 11 of
            // 20.
            if (1f * OVERHEATED / OVERHEAT > 0.5f)
            {
                gamecontroller.guicontroller.SkipOverheat.SetActive(true);
            }
            else
            {
                gamecontroller.guicontroller.SkipOverheat.SetActive(false);
            }

            // Full heat costs 10% of damage: a base of 20 at half heat gives 20 × (1 - 0.05) = 19.
            DMG = DMGoriginal * (1 - 1f * OVERHEATED / OVERHEAT / 10);
        }
    }
    /// <summary>
    /// Manual reload. It is ignored when there is no reserve (unless bullets are infinite), when
    /// the magazine is already full or when a reload is already running; each accepted call adds
    /// one to GameController.ReloadsDone.
    /// </summary>
    public void ForceReload()
    {
        if (AmmoTotal > 0 || playercontroller.INFINITE_BULLETS)
        {
            if (Ammo != CS)
            {
                if (gunenum != GunEnum.Reloading)
                {
                    GameController.ReloadsDone++;
                    gunenum = GunEnum.Reloading;
                    MonoBehExtensions.StartCoroutine(this, Reload);
                }
            }
        }
    }
    /// <summary>
    /// Casts one ray through the camera with random spread, then applies effects according to
    /// skill. Components are looked up on hit.transform.root, so a collider on any child counts,
    /// and each matching component type on that root adds one to Hits.
    /// </summary>
    void Shot(float aim)
    {
        if (GameController.isPause)
            return;

        acc = ACC;
        gamecontroller.cameraController.Shot(ID, timebetweenshots);
        MonoBehExtensions.StopCoroutine(this, Recoil);
        Animator.speed = 1;

        if (ShotAnim)
        {
            if (ShotSound1 != null)
            {
                // Pitch varies by up to 5% either way so that repeated shots don't sound
                // identical.
                ShotSound1.pitch = Random.Range(0.95f, 1.05f);
                ShotSound1.Play();
            }
            Animator.Play("Shot");
        }
        else
        {
            if (ShotSound2 != null)
            {
                ShotSound2.pitch = Random.Range(0.95f, 1.05f);
                ShotSound2.Play();
            }
            Animator.Play("Shot1");
        }
        ShotAnim = !ShotAnim;
        if (ReverbSound != null)
        {
            ReverbSound.Stop();
            ReverbSound.PlayDelayed(ReverbSoundDelay);
        }
        gamecontroller.Shots++;

        // Restarting keeps an earlier flash's timer from switching the new muzzle flash off early.
        MonoBehExtensions.StopCoroutine(this, Flash);

        MonoBehExtensions.StartCoroutine(this, Flash);
        switch (skill)
        {
            case GunsSkill.NORMAL:
                // Screen.width / 2 is integer division before the float assignment, so an odd
                // width rounds down.
                x = Screen.width / 2;
                y = Screen.height / 2;
                // Spread is uniform within a square: ACC 8 moves the aim point up to 4 pixels each
                // way.
                x += UnityEngine.Random.Range(-acc / 2f, acc / 2f);
                y += UnityEngine.Random.Range(-acc / 2f, acc / 2f);
                ray = camera.ScreenPointToRay(new Vector3(x, y, 0));
                if (Physics.Raycast(ray, out hit))
                {
                    // Hits counts any collider on an enemy root whatever its tag; only the Body
                    // and Head tags deal damage, while the fatal and stun rolls happen for any
                    // tag.
                    enemy = hit.transform.root.GetComponent(typeof(EnemyController)) as EnemyController;
                    if (enemy != null)
                    {
                        gamecontroller.Hits++;
                        if (hit.transform.tag == "Body")
                        {
                            enemy.Hit(hit.point, DMG);
                        }
                        if (hit.transform.tag == "Head")
                        {
                            HeadShotReward();
                            // Headshots deal 1.5× damage on enemies and 1.25× on bosses, and each
                            // pays a coin reward.
                            enemy.HeadShot(hit.point, DMG * 1.5f);
                        }
                        if (Random.Range(0, 100) < Fatal)
                        {
                            gamecontroller.CriticalHits += 1;
                            enemy.Fatal(hit.point);
                        }

                        // Enemies whose ID is 4 are never stunned.
                        if ((Random.Range(0, 100) < StuntChance) && enemy.ID != 4)
                        {
                            enemy.StartStun();
                        }
                    }
                    crate = hit.transform.root.GetComponent(typeof(Crate)) as Crate;
                    if (crate != null)
                    {
                        gamecontroller.Hits += 1;
                        crate.Shot(1f);
                    }
                    barrel = hit.transform.root.GetComponent(typeof(Barrel)) as Barrel;
                    if (barrel != null)
                    {
                        gamecontroller.Hits += 1;
                        barrel.Shot(1f);
                    }
                    throwObject = hit.transform.root.GetComponent(typeof(ThrowObject)) as ThrowObject;
                    if (throwObject != null)
                    {
                        gamecontroller.Hits += 1;
                        throwObject.Shot(1f);
                    }
                    boss = hit.transform.root.GetComponent(typeof(BossController)) as BossController;
                    if (boss != null)
                    {
                        gamecontroller.Hits += 1;
                        if (hit.transform.tag == "Body")
                        {
                            boss.Hit(hit.point, DMG);
                        }
                        if (hit.transform.tag == "Head")
                        {
                            HeadShotReward();
                            boss.HeadShot(hit.point, DMG * 1.25f);
                        }
                    }

                    // Ground hits spawn a particle only if one is assigned.
                    if (hit.transform.tag == "Ground" && ShotParticleOnGround != null)
                    {
                        Instantiate(ShotParticleOnGround, hit.point, ShotParticleOnGround.transform.localRotation);
                    }
                }
                break;
            // Direct hits here only add head damage, fatal rolls and prop hits; enemy body damage
            // comes from the projectile's GunExplode blast.
            case GunsSkill.MASSDESTRUCTION:
                x = Screen.width / 2;
                y = Screen.height / 2;
                x += UnityEngine.Random.Range(-acc / 2f, acc / 2f);
                y += UnityEngine.Random.Range(-acc / 2f, acc / 2f);
                ray = camera.ScreenPointToRay(new Vector3(x, y, 0));
                if (Physics.Raycast(ray, out hit))
                {
                    enemy = hit.transform.root.GetComponent(typeof(EnemyController)) as EnemyController;
                    if (enemy != null)
                    {
                        gamecontroller.Hits++;
                        if (hit.transform.tag == "Head")
                        {
                            HeadShotReward();
                            // The extra argument is the same distance / BulletSpeed × 2 that
                            // SpawnBullet uses for the projectile's lifetime and blast delay.
                            enemy.HeadShot(hit.point, DMG * 1.5f, Vector3.Distance(hit.point, PositionOut.transform.position) / BulletSpeed * 2);
                        }
                        if (Random.Range(0, 100) < Fatal)
                        {
                            gamecontroller.CriticalHits += 1;
                            enemy.Fatal(hit.point);
                        }
                    }

                    boss = hit.transform.root.GetComponent(typeof(BossController)) as BossController;
                    if (boss != null)
                    {
                        gamecontroller.Hits++;
                        if (hit.transform.tag == "Body")
                        {
                            boss.Hit(hit.point, DMG);
                        }
                        if (hit.transform.tag == "Head")
                        {
                            HeadShotReward();
                            boss.HeadShot(hit.point, DMG * 1.25f, Vector3.Distance(hit.point, PositionOut.transform.position) / BulletSpeed * 2);
                        }
                    }
                    crate = hit.transform.root.GetComponent(typeof(Crate)) as Crate;
                    if (crate != null)
                    {
                        gamecontroller.Hits += 1;
                        crate.Shot(1f);
                    }
                    barrel = hit.transform.root.GetComponent(typeof(Barrel)) as Barrel;
                    if (barrel != null)
                    {
                        gamecontroller.Hits += 1;
                        barrel.Shot(1f);
                    }
                    throwObject = hit.transform.root.GetComponent(typeof(ThrowObject)) as ThrowObject;
                    if (throwObject != null)
                    {
                        gamecontroller.Hits += 1;
                        throwObject.Shot(1f);
                    }

                    // A projectile flies to the hit point so that its blast can damage everything
                    // within range.
                    SpawnBullet(hit.point);
                }
                else
                    if (FakeTarget != null)
                {
                    SpawnBullet(FakeTarget.transform.position);
                    return;
                }
                break;
            // Same as NORMAL except that there is no stun roll and ThrowObject hits are not
            // counted in Hits; it also casts a single ray.
            case GunsSkill.SHOTGUN:
                x = Screen.width / 2;
                y = Screen.height / 2;
                x += UnityEngine.Random.Range(-acc / 2f, acc / 2f);
                y += UnityEngine.Random.Range(-acc / 2f, acc / 2f);
                ray = camera.ScreenPointToRay(new Vector3(x, y, 0));
                if (Physics.Raycast(ray, out hit))
                {
                    enemy = hit.transform.root.GetComponent(typeof(EnemyController)) as EnemyController;
                    if (enemy != null)
                    {
                        gamecontroller.Hits += 1;
                        if (hit.transform.tag == "Body")
                        {
                            enemy.Hit(hit.point, DMG);
                        }
                        if (hit.transform.tag == "Head")
                        {
                            HeadShotReward();
                            enemy.HeadShot(hit.point, DMG * 1.5f);
                        }
                        if (Random.Range(0, 100) < Fatal)
                        {
                            gamecontroller.CriticalHits += 1;
                            enemy.Fatal(hit.point);
                        }
                    }
                    crate = hit.transform.root.GetComponent(typeof(Crate)) as Crate;
                    if (crate != null)
                    {
                        gamecontroller.Hits += 1;
                        crate.Shot(1f);
                    }
                    barrel = hit.transform.root.GetComponent(typeof(Barrel)) as Barrel;
                    if (barrel != null)
                    {
                        gamecontroller.Hits += 1;
                        barrel.Shot(1f);
                    }
                    boss = hit.transform.root.GetComponent(typeof(BossController)) as BossController;
                    if (boss != null)
                    {
                        gamecontroller.Hits += 1;
                        if (hit.transform.tag == "Body")
                        {
                            boss.Hit(hit.point, DMG);
                        }
                        if (hit.transform.tag == "Head")
                        {
                            HeadShotReward();
                            boss.HeadShot(hit.point, DMG * 1.25f);
                        }
                    }
                    if (hit.transform.tag == "Ground" && ShotParticleOnGround != null)
                    {
                        Instantiate(ShotParticleOnGround, hit.point, ShotParticleOnGround.transform.localRotation);
                    }
                    throwObject = hit.transform.root.GetComponent(typeof(ThrowObject)) as ThrowObject;
                    if (throwObject != null)
                    {
                        throwObject.Shot(1f);
                    }
                }
                break;

            case GunsSkill.AUTOAIM:
                // Aims at the view finder's screen position while it is shown and at the screen
                // centre otherwise; spread is added in both cases.
                if (gamecontroller.autoAimViewFinder.gameObject.activeSelf)
                {
                    x = gamecontroller.autoAimViewFinder.ViewFinderOnPerspCam.x;
                    y = gamecontroller.autoAimViewFinder.ViewFinderOnPerspCam.y;
                }
                else
                {
                    x = Screen.width / 2;
                    y = Screen.height / 2;
                }
                x += UnityEngine.Random.Range(-acc / 2f, acc / 2f);
                y += UnityEngine.Random.Range(-acc / 2f, acc / 2f);
                ray = camera.ScreenPointToRay(new Vector3(x, y, 0));
                if (Physics.Raycast(ray, out hit))
                {
                    enemy = hit.transform.root.GetComponent(typeof(EnemyController)) as EnemyController;
                    if (enemy != null)
                    {
                        gamecontroller.Hits += 1;
                        if (hit.transform.tag == "Body")
                        {
                            enemy.Hit(hit.point, DMG);
                        }
                        if (hit.transform.tag == "Head")
                        {
                            HeadShotReward();
                            enemy.HeadShot(hit.point, DMG * 1.5f);
                        }
                        if (Random.Range(0, 100) < Fatal)
                        {
                            gamecontroller.CriticalHits += 1;
                            enemy.Fatal(hit.point);
                        }
                    }
                    crate = hit.transform.root.GetComponent(typeof(Crate)) as Crate;
                    if (crate != null)
                    {
                        gamecontroller.Hits += 1;
                        crate.Shot(1f);
                    }
                    barrel = hit.transform.root.GetComponent(typeof(Barrel)) as Barrel;
                    if (barrel != null)
                    {
                        gamecontroller.Hits += 1;
                        barrel.Shot(1f);
                    }
                    boss = hit.transform.root.GetComponent(typeof(BossController)) as BossController;
                    if (boss != null)
                    {
                        gamecontroller.Hits += 1;
                        if (hit.transform.tag == "Body")
                        {
                            boss.Hit(hit.point, DMG);
                        }
                        if (hit.transform.tag == "Head")
                        {
                            HeadShotReward();
                            boss.HeadShot(hit.point, DMG * 1.25f);
                        }
                    }
                    if (hit.transform.tag == "Ground" && ShotParticleOnGround != null)
                    {
                        Instantiate(ShotParticleOnGround, hit.point, ShotParticleOnGround.transform.localRotation);
                    }
                    throwObject = hit.transform.root.GetComponent(typeof(ThrowObject)) as ThrowObject;
                    if (throwObject != null)
                    {
                        throwObject.Shot(1f);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Pushes the gun back 0.01 on local z for 0.01 s, then snaps it to the position saved in Start
    /// rather than the one it moved from.
    /// </summary>
    IEnumerator Recoil()
    {
        Vector3 position = transform.localPosition;
        position.z -= 0.01f;
        transform.localPosition = position;
        yield return new WaitForSeconds(0.01f);
        transform.localPosition = originalposition;
    }
    /// <summary>
    /// Flight time is distance / BulletSpeed: 20 units at speed 10 take 2 s, and the projectile is
    /// destroyed at twice that, 4 s. For MASSDESTRUCTION it also explodes at that time.
    /// </summary>
    void SpawnBullet(Vector3 target)
    {
        if (Bullet != null)
        {
            float SHOTTIMESPEED = Vector3.Distance(target, PositionOut.transform.position) / BulletSpeed;
            GameObject FakeShot = (GameObject)Instantiate(Bullet, PositionOut.transform.position, transform.rotation);
            // easeInSine starts slowly and speeds up toward the target.
            iTween.MoveTo(FakeShot, iTween.Hash("position", target, "time", SHOTTIMESPEED, "easetype", iTween.EaseType.easeInSine));
            if (skill == GunsSkill.MASSDESTRUCTION)
            {
                FakeShot.GetComponent<GunExplode>().gameController = gamecontroller;
                FakeShot.GetComponent<GunExplode>().Dmg = DMG;
                FakeShot.GetComponent<GunExplode>().Bang(SHOTTIMESPEED * 2);
            }
            Destroy(FakeShot, SHOTTIMESPEED * 2);
        }
    }
    /// <summary>
    /// Shows the muzzle object for 0.1 s after each shot.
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
    /// <summary>
    /// Returns the magazine to the reserve, then loads a full CS or whatever the reserve holds;
    /// with infinite bullets it always loads CS and leaves the reserve untouched. For example, Ammo
    /// 3, reserve 10 and CS 30 give a reserve of 13, then 13 loaded and a reserve of 0. NO_RELOAD
    /// does this at once, without timer or animation.
    /// </summary>
    IEnumerator Reload()
    {
        if (playercontroller.NO_RELOAD)
        {
            AmmoTotal += Ammo;
            Ammo = 0;
            int AmmoToLoad;
            if (AmmoTotal >= CS || playercontroller.INFINITE_BULLETS) { AmmoToLoad = CS; }
            else { AmmoToLoad = AmmoTotal; }
            if (!playercontroller.INFINITE_BULLETS)
                AmmoTotal -= AmmoToLoad;
            Ammo = AmmoToLoad;
            gunenum = GunEnum.ReadyToShot;
        }
        else
        {
            if (ReloadSound != null)
            {
                ReloadSound.Play();
            }
            // Gun switching stays locked until the reload ends.
            playercontroller.canSwipeGun = false;

            gamecontroller.cameraController.Reload(ID, ReloadAnimationTime);
            playercontroller.gamecontroller.guicontroller.reloadAnim.StartReload();

            if (Animator != null)
            {
                // Plays the clip over ReloadTime: a 1 s clip with a 1.7 s reload runs at about
                // 0.59 speed.
                Animator.speed = ReloadAnimationTime / ReloadTime;
                Animator.Play("Reload");
            }
            // The magazine empties into the reserve at the start, so Ammo reads 0 for the whole
            // reload, and AmmoToLoad is fixed now rather than at the end.
            AmmoTotal += Ammo;
            Ammo = 0;
            float time = ReloadTime;
            int AmmoToLoad;
            if (AmmoTotal >= CS || playercontroller.INFINITE_BULLETS) { AmmoToLoad = CS; }
            else { AmmoToLoad = AmmoTotal; }
            // The timer counts scaled frame time, so the reload pauses while Time.timeScale is 0.
            while (time > 0)
            {
                time -= Time.deltaTime;
                yield return null;
            }
            if (!playercontroller.INFINITE_BULLETS)
                AmmoTotal -= AmmoToLoad;
            Ammo = AmmoToLoad;
            playercontroller.gamecontroller.guicontroller.reloadAnim.StopReload();
            playercontroller.UpdateGuns();

            if (MenuController.IsTutorial)
            {
                if (MenuController.TutorialPage == 17)
                {
                    MenuController.TutorialPage = 18;
                    // resumetointro makes StartIntro run only once.
                    if (!gamecontroller.resumetointro)
                    {
                        gamecontroller.StartIntro();
                        gamecontroller.resumetointro = true;
                    }
                }
            }

            // The ready state is set back only at the very end, so Shooting and ForceReload cannot
            // start a second reload partway through this one.
            gunenum = GunEnum.ReadyToShot;
            playercontroller.canSwipeGun = true;
        }
    }
    /// <summary>
    /// Buys one magazine's worth (CS) into the reserve for CsCost normal coins, and does nothing if
    /// the balance is too low.
    /// </summary>
    public void BuyAmmo()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= CsCost)
        {
            if (MenuController.IsTutorial)
            {
                if (MenuController.TutorialPage == 16)
                {
                    MenuController.TutorialPage = 17;
                }
            }

            Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), CsCost);
            AmmoTotal += CS;
            playercontroller.UpdateGuns();
        }
    }

    void HeadShotReward()
    {
        // Each headshot pays 5 normal coins and is counted in Headshots.
        Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), 5);
        gamecontroller.Headshots++;
    }
    void SetStats()
    {

    }

    /// <summary>
    /// Switches only the reload sound on or off according to the global sound setting; other audio
    /// sources are left as they are.
    /// </summary>
    public void UpdateAudioVolume()
    {
        if (Global.SoundVolume)
        {
            if (ReloadSound != null)
            {
                ReloadSound.volume = 100;
            }
        }
        else
        {
            if (ReloadSound != null)
            {
                ReloadSound.volume = 0;
            }
        }
    }
}
