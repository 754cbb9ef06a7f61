/*
 * Runs the player during a mission. At start it sets up the equipped boosts, health, armor and
 * guns. Each frame it redraws the HP and armor bars, decays the aim spread, turns screen touches
 * into button presses or a held-fire flag, and fires the selected gun. A touch counts as a hit
 * when it lands near a button's screen position as seen by the GUI camera. Hit, Grenade and MedKit
 * change health and shared counters in Global and GameController, and playerenum blocks firing
 * once HP reaches zero, until Revive runs.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public GameController gamecontroller;
    public GameObject buffsController;
    public GameObject ShootSpritePosition;
    [HideInInspector]
    public GunController PrimaryGun;
    [HideInInspector]
    public GunController SecondaryGun;
    /// <summary>
    /// While this is false, GunSwipe does nothing.
    /// </summary>
    public bool canSwipeGun = true;
    public Camera PlayerCamera;
    public GameObject[] Guns;
    public GameObject HandR;

    /// <summary>
    /// Selects which of PrimaryGun or SecondaryGun fires and whose ammo is shown. SetGuns switches
    /// it to Secondary when no primary gun was created.
    /// </summary>
    public WeaponEnum weaponenum = WeaponEnum.Primary;

    /// <summary>
    /// HP is a float so damage can be fractional; its label and the death check in Hit truncate it
    /// to an int.
    /// </summary>
    public float HP;
    public float HPMAX = 100;
    public float ARMOR;
    public float ARMORMAX = 100;
    public GameObject BoostPrefab;
    /// <summary>
    /// Spread multiplier passed to the gun's Shooting and to the viewfinder. Update shrinks it back
    /// toward 1 each frame.
    /// </summary>
    public float Aim = 1f;

    /// <summary>
    /// SetBoosts sets these from the boosts equipped in the five slots. INFINITE_BULLETS also
    /// changes the ammo text that UpdateGuns builds.
    /// </summary>
    public bool INFINITE_BULLETS;
    public bool NO_RELOAD;
    public bool ARMOR_PIERCING_BULLET;
    public bool POWER_UP;
    public bool FIRE_RATE_UP;
    public bool DOUBLE_CASH;
    public bool DOUBLE_EXPERIENCE;
    public bool DOUBLE_FATAL;

    /// <summary>
    /// Update fires only in ReadyToShot. Hit moves to Dying when HP reaches zero, and Revive
    /// restores ReadyToShot.
    /// </summary>
    PlayerEnum playerenum = PlayerEnum.ReadyToShot;

    /// <summary>
    /// Held-fire flag written by the touch loop in Update. It is true while a touch rests or moves
    /// on the shoot area and time is running.
    /// </summary>
    public bool shooting = false;
    public GrenadeButton GrenadeGO;
    public MedkitButton MedkitGO;
    public Reload ReloadGO;
    public BuyAmmo BuyAmmoGO;
    public Camera cameragui;
    /// <summary>
    /// Per-touch offsets, in pixels, from each button's screen position, reused for every touch in
    /// every frame.
    /// </summary>
    private float posforgrenadex;
    private float posforgrenadey;
    private float posformedkitx;
    private float posformedkity;
    private float posforreloadx;
    private float posforreloady;
    private float posforShotx;
    private float posforShoty;
    private float posforBuyAmmox;
    private float posforBuyAmmoy;
    private Vector2 temppos;
    private RaycastHit hit;
    private Ray ray;
    /// <summary>
    /// Last enemy found under the screen centre by StartEnemyUpdateUp.
    /// </summary>
    EnemyController enemy;

    /// <summary>
    /// SetBoosts must run before SetGuns, because SetGuns ends with UpdateGuns, which reads
    /// INFINITE_BULLETS to decide whether to show the reserve ammo. Multi-touch is enabled because
    /// Update handles several touches per frame.
    /// </summary>
    void Start()
    {
        // Low-memory devices skip the enemy HP polling loop entirely.
        if (!Device.lowMemoryDevice)
        {
            StartEnemyUpdateUp();
        }
        SetBoosts();
        SetHP();
        SetArmor();
        SetGuns();        
        Input.multiTouchEnabled = true;
    }

    /// <summary>
    /// Casts a ray from the screen centre and asks the enemy hit to show its HP, then reschedules
    /// itself with Invoke, so the single call from Start keeps it repeating every 0.75 seconds.
    /// </summary>
    void StartEnemyUpdateUp()
    {
        ray = PlayerCamera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        if (Physics.Raycast(ray, out hit)) {
            // The component is read from the hit transform's root, so a hit on any child collider
            // of an enemy still finds its EnemyController. A hit on anything else gives null and
            // is skipped.
            enemy = hit.transform.root.GetComponent(typeof(EnemyController)) as EnemyController;
            if (enemy != null) {
                enemy.ShowHp();
            }
        }
        Invoke("StartEnemyUpdateUp", 0.75f);
    }

    void Update()
    {
        // The bars are redrawn every frame, not only in Hit, so HP set by MedKit or Revive shows
        // up on the next frame.
        UpdateHP();
        UpdateArmor();

        // While above 1, Aim loses a thirtieth of itself each frame: from 2 it goes to about
        // 1.933, then 1.869, so a raised Aim fades back over time.
        if (Aim > 1f)
        {
            Aim -= Aim/30;
        }

        // The viewfinder is rescaled only while its object is active.
        if (gamecontroller.guicontroller.viewFinder.gameObject.activeSelf)
        {
            gamecontroller.guicontroller.viewFinder.Shot(Aim);
        }

        // While Clicker.touchLock is set, no touch is processed and shooting keeps its last value.
        if (!Clicker.touchLock)
        {

        // Each touch is tested against every button. Each area is a box centred on the button's
        // screen point, with half-sizes of 50 pixels for reload, 70 for grenade and medkit, 130 by
        // 80 for buy ammo and 150 for the shoot area.
        for (int i = 0; i < Input.touchCount; i++)
        {
            // WorldToScreenPoint through the GUI camera turns each button's world position into
            // pixels, so it can be compared with the touch position.
            temppos = cameragui.WorldToScreenPoint(GrenadeGO.transform.position);
            posforgrenadex = Input.GetTouch(i).position.x - temppos.x;
            posforgrenadey = Input.GetTouch(i).position.y - temppos.y;
            temppos = cameragui.WorldToScreenPoint(MedkitGO.transform.position);
            posformedkitx = Input.GetTouch(i).position.x - temppos.x;
            posformedkity = Input.GetTouch(i).position.y - temppos.y;
            temppos = cameragui.WorldToScreenPoint(ReloadGO.transform.position);
            posforreloadx = Input.GetTouch(i).position.x - temppos.x;
            posforreloady = Input.GetTouch(i).position.y - temppos.y;
            temppos = cameragui.WorldToScreenPoint(ShootSpritePosition.transform.position);
            posforShotx = Input.GetTouch(i).position.x - temppos.x;
            posforShoty = Input.GetTouch(i).position.y - temppos.y;
            temppos = cameragui.WorldToScreenPoint(BuyAmmoGO.transform.position);
            posforBuyAmmox = Input.GetTouch(i).position.x - temppos.x;
            posforBuyAmmoy = Input.GetTouch(i).position.y - temppos.y;
                
            if (posforreloadx < 50f && posforreloadx > -50f && posforreloady < 50f && posforreloady > -50f)
            {
                // Buttons react only in the Began phase, so a held finger triggers them once
                // rather than every frame.
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    ReloadGO.Clicked();
                }
            }

            if (posforgrenadex < 70f && posforgrenadex > -70f && posforgrenadey < 70f && posforgrenadey > -70f)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    GrenadeGO.Clicked1();
                }
            }

            if (posformedkitx < 70f && posformedkitx > -70f && posformedkity < 70f && posformedkity > -70f)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    MedkitGO.Clicked1();
                }
            }

            if (posforBuyAmmox < 130f && posforBuyAmmox > -130f && posforBuyAmmoy < 80f && posforBuyAmmoy > -80f)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    BuyAmmoGO.BuyAmmoAction();
                }
            }

            // In the shoot area, a touch that has just begun, is held or is moving keeps firing,
            // while Ended or Canceled inside the area stops it. A touch outside the area leaves
            // the flag alone. With several touches, the last one inside the area in this loop
            // decides.
            if (posforShotx < 150f && posforShotx > -150f && posforShoty < 150f && posforShoty > -150f)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Stationary || Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    // A paused game (timeScale 0) never starts firing, even with a finger on the
                    // area.
                    if (Time.timeScale != 0)
                    {
                        shooting = true;
                    }
                    else
                    {
                        shooting = false;
                    }
                }
                else
                {
                    shooting = false;
                }
            }
        }

        // With no touches at all the flag is cleared, which covers a finger lifted outside the
        // shoot area.
        if (Input.touchCount == 0)
        {
            shooting = false;
        }

    }

        // The timeScale check is repeated here because shooting may have been set on an earlier
        // frame, or kept while touches were locked.
        if (shooting && Time.timeScale != 0)
        {
            // A dying player cannot fire. Only the active gun's Shooting is called, and UpdateGuns
            // then refreshes the ammo text after each attempt.
            if (playerenum == PlayerEnum.ReadyToShot)
            {
                switch (weaponenum)
                {
                    case WeaponEnum.Primary:
                        PrimaryGun.Shooting(Aim);
                        break;
                    case WeaponEnum.Secondary:
                        SecondaryGun.Shooting(Aim);
                        break;
                }
                UpdateGuns();
            }
        }
    }

    /// <summary>
    /// Spends one grenade from Global to call InstaKill on every enemy in the wave manager's list,
    /// skipping null entries. With no grenades left, nothing happens and no counters change.
    /// </summary>
    public void Grenade()
    {
        if (Global.Grenade > 0)
        {
            for (int i = 0; i < gamecontroller.wavemanager.EnemysOnMap.Length; i++)
            {
                if (gamecontroller.wavemanager.EnemysOnMap[i] != null)
                {
                    gamecontroller.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().InstaKill();
                }
            }
            GameController.GrenadeUsed++;
            TutorialController.with_grenade = true;
            Global.Grenade--;
        }
    }

    /// <summary>
    /// Runs the same sweep as Grenade, but takes no grenade and updates no usage or tutorial
    /// counters.
    /// </summary>
    public void FreeGrenade()
    {
        for (int i = 0; i < gamecontroller.wavemanager.EnemysOnMap.Length; i++)
        {
            if (gamecontroller.wavemanager.EnemysOnMap[i] != null)
            {
                gamecontroller.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().InstaKill();
            }
        }
    }

    /// <summary>
    /// Spends one medkit to restore HP to HPMAX, leaving armor untouched. Clearing
    /// EqualMinHealthBool lets the tutorial floor in Hit count again the next time HP drops to 10.
    /// </summary>
    public void MedKit()
    {
        if (Global.Medkit > 0)
        {
            HP = HPMAX;
            GameController.EqualMinHealthBool = false;
            GameController.MedkitUsed++;
            Global.Medkit--;
            TutorialController.with_medkit = true;
        }
    }

    /// <summary>
    /// Toggles between the two guns, calling Deactive or Active on each gun component and hiding or
    /// showing its object, then refreshes the ammo text for the newly selected gun.
    /// </summary>
    public void GunSwipe()
    {
        if (canSwipeGun)
        {
            switch (weaponenum)
            {
                case WeaponEnum.Primary:
                    weaponenum = WeaponEnum.Secondary;
                    PrimaryGun.Deactive();
                    PrimaryGun.gameObject.SetActive(false);
                    SecondaryGun.Active();
                    SecondaryGun.gameObject.SetActive(true);
                    break;
                case WeaponEnum.Secondary:
                    weaponenum = WeaponEnum.Primary;
                    PrimaryGun.Active();
                    PrimaryGun.gameObject.SetActive(true);
                    SecondaryGun.Deactive();
                    SecondaryGun.gameObject.SetActive(false);
                    break;
            }
            UpdateGuns();
        }
    }

    /// <summary>
    /// The bar's x scale is the HP fraction, and its x position moves left from 13 by 51 times the
    /// missing fraction. At 50 of 100 HP the scale is 0.5 and x is 13 - 25.5 = -12.5; at 0 HP, x is
    /// -38.
    /// </summary>
    void UpdateHP()
    {
        gamecontroller.guicontroller.HP.text = ((int)HP).ToString();
        gamecontroller.guicontroller.HPBar.transform.localScale = new Vector3(HP / HPMAX, 1f, 1f);
        gamecontroller.guicontroller.HPBar.transform.localPosition = new Vector3(13f - 51f * (HPMAX - HP) / HPMAX, 0f, 2f);
    }

    void UpdateArmor()
    {
        // Unlike HP, the armor text is the raw float, not truncated. The bar uses the same scale
        // and position formula as UpdateHP.
        gamecontroller.guicontroller.Armor.text = ARMOR.ToString();
        gamecontroller.guicontroller.ArmorBar.transform.localScale = new Vector3(ARMOR / ARMORMAX, 1f, 1f);
        gamecontroller.guicontroller.ArmorBar.transform.localPosition = new Vector3(13f - 51f * (ARMORMAX - ARMOR) / ARMORMAX, 0f, 2f);
    }

    /// <summary>
    /// Writes "loaded/" into both ammo labels and appends the reserve unless INFINITE_BULLETS is
    /// set. With 12 loaded and 60 in reserve the label shows "12/60"; with the boost it shows
    /// "12/". When that boost is on, SetBoosts shows only the AmmoInfi label.
    /// </summary>
    public void UpdateGuns()
    {
        switch (weaponenum)
        {
            case WeaponEnum.Primary:
                gamecontroller.guicontroller.Ammo.text = PrimaryGun.Ammo.ToString() + "/";
                gamecontroller.guicontroller.AmmoInfi.text = PrimaryGun.Ammo.ToString() + "/";
                if (!INFINITE_BULLETS)
                {
                    gamecontroller.guicontroller.Ammo.text += PrimaryGun.AmmoTotal;
                    gamecontroller.guicontroller.AmmoInfi.text += PrimaryGun.AmmoTotal;
                }
                break;
            case WeaponEnum.Secondary:
                gamecontroller.guicontroller.Ammo.text = SecondaryGun.Ammo.ToString() + "/";
                gamecontroller.guicontroller.AmmoInfi.text = SecondaryGun.Ammo.ToString() + "/";
                if (!INFINITE_BULLETS)
                {
                    gamecontroller.guicontroller.Ammo.text += SecondaryGun.AmmoTotal;
                    gamecontroller.guicontroller.AmmoInfi.text += SecondaryGun.AmmoTotal;
                }
                break;
        }
    }

    /// <summary>
    /// Applies one hit in this order: optional mercenary reduction, blood and camera effects,
    /// damage to armor or HP, then the low-HP sound, the tutorial floor, the death check and a
    /// redraw of both bars.
    /// </summary>
    public void Hit(float DMG)
    {
        if (gamecontroller.MercenaryHired != null)
        {
            if (gamecontroller.MercenaryHired.mercenaryEnumSkill == MercenaryEnumSkill.REDUCE_DAMAGE)
            {
                // SkillPower acts as a percentage: 20 damage with power 25 becomes 20 * 75 / 100 =
                // 15.
                DMG = DMG * (100 - gamecontroller.MercenaryHired.SkillPower) / 100f;
            }
        }
        // Holds HP from before the hit, truncated, so the low-HP sound plays only when HP crosses
        // from above 50 to below it.
        int HPC = (int)HP;
        gamecontroller.guicontroller.BloodEffectL();
        gamecontroller.guicontroller.BloodEffectR();
        gamecontroller.cameraController.Hited();
        // While any armor remains, the whole hit goes to armor and none to HP. With 5 armor and 15
        // damage, armor falls to -10 and is clamped to 0 below, while HP is unchanged.
        if (ARMOR > 0)
        {
            ARMOR -= DMG;
        }
        else
        {
            HP -= DMG;
        }

        if (HPC > 50 && HP < 50)
        {
            gamecontroller.PlayLowHpSound();
        }

        // In the tutorial HP never falls below 10, so the death check below cannot trigger there.
        // EqualMinHealth is counted once per stretch, until MedKit clears the flag.
        if (MenuController.IsTutorial && HP < 10f)
        {
            if (!GameController.EqualMinHealthBool)
            {
                GameController.EqualMinHealth++;
            }
            GameController.EqualMinHealthBool = true;
            HP = 10f;
        }

        if (ARMOR < 0)
        {
            ARMOR = 0;
        }

        // Death uses the truncated value: HP 0.4 counts as dead and is set to 0, which stops
        // Update from firing.
        if ((int)HP <= 0)
        {
            HP = 0;
            playerenum = PlayerEnum.Dying;
        }
        // In the tutorial, MedkitHintShow is called on every hit that leaves HP at 25 or less.
        if (HP <= 25f && MenuController.IsTutorial)
        {
            gamecontroller.hintsController.MedkitHintShow();
        }
        UpdateHP();
        UpdateArmor();
    }

    /// <summary>
    /// GunData returns 1-based weapon numbers, with 0 meaning none, so subtracting 1 gives an index
    /// into Guns or -1. Each gun is spawned at the right hand and parented to it. It gets
    /// references to this controller, the game controller and the camera, and its stored ammo is
    /// split into a loaded amount and a reserve.
    /// </summary>
    void SetGuns()
    {
        int x = GunData.GetPrimaryWeapon() - 1;
        int y = GunData.GetSecondaryWeapon() - 1;
        GameObject temp;
        if (x != -1)
        {
            temp = (GameObject)Instantiate(Guns[x], HandR.transform.position, transform.rotation);
            temp.transform.parent = HandR.transform;
            temp.transform.localPosition = Vector3.zero;
            PrimaryGun = temp.GetComponent<GunController>();
            PrimaryGun.playercontroller = this;
            PrimaryGun.gamecontroller = gamecontroller;
            PrimaryGun.camera = PlayerCamera;
            PrimaryGun.CS = GunData.GetGunCS(PrimaryGun.ID);
            PrimaryGun.AmmoTotal = GunData.GetGunAmmo(PrimaryGun.ID);
            // Loads up to CS rounds and leaves the rest in reserve. CS 30 with 100 stored gives 30
            // loaded and 70 in reserve; with 20 stored, it gives 20 loaded and 0 in reserve.
            if (PrimaryGun.AmmoTotal < PrimaryGun.CS)
            {
                PrimaryGun.Ammo = PrimaryGun.AmmoTotal;
                PrimaryGun.AmmoTotal = 0;
            }
            else
            {
                PrimaryGun.Ammo = PrimaryGun.CS;
                PrimaryGun.AmmoTotal -= PrimaryGun.CS;
            }
        }

        // The secondary starts hidden. It becomes visible and selected only when no primary gun
        // was created.
        if (GunData.SecondaryGunIsUnlocked() && y >= 0)
        {
            temp = (GameObject)Instantiate(Guns[y], HandR.transform.position, transform.rotation);
            temp.SetActive(false);
            if (PrimaryGun == null)
            {
                temp.SetActive(true);
                weaponenum = WeaponEnum.Secondary;
            }
            temp.transform.parent = HandR.transform;
            temp.transform.localPosition = Vector3.zero;
            SecondaryGun = temp.GetComponent<GunController>();
            SecondaryGun.playercontroller = this;
            SecondaryGun.gamecontroller = gamecontroller;
            SecondaryGun.camera = PlayerCamera;
            SecondaryGun.CS = GunData.GetGunCS(SecondaryGun.ID);
            SecondaryGun.AmmoTotal = GunData.GetGunAmmo(SecondaryGun.ID);
            if (SecondaryGun.AmmoTotal < SecondaryGun.CS)
            {
                SecondaryGun.Ammo = SecondaryGun.AmmoTotal;
                SecondaryGun.AmmoTotal = 0;
            }
            else
            {
                SecondaryGun.Ammo = SecondaryGun.CS;
                SecondaryGun.AmmoTotal -= SecondaryGun.CS;
            }
        }
        UpdateGuns();
    }

    /// <summary>
    /// Reads the boost equipped in each of the five slots, spawns an icon under buffsController and
    /// sets the matching flag. Icons sit 70 units apart starting at x = -410 (slot 2 is at -270, y
    /// 285), before UIFloatingElement adjusts them to the left side. Slots holding other enum
    /// values are ignored.
    /// </summary>
    void SetBoosts()
    {
        GameObject temp;
        BoostItemInMenu BIIM;
        BoostEnum BE;
        for (int slot = 0; slot < 5; slot++)
        {
            BE = BoostData.GetBoostEquiped(slot);
            switch (BE)
            {
                case BoostEnum.INFINITE_BULLETS:
                    temp = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + slot * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion());
                    temp.transform.parent = buffsController.transform;
                    BIIM = temp.GetComponent<BoostItemInMenu>();
                    BIIM.BoostEnum = BE;
                    BIIM.Init();
                    INFINITE_BULLETS = true;
                    // Switches the ammo display to the AmmoInfi label, whose text UpdateGuns
                    // writes without the reserve.
                    gamecontroller.guicontroller.InfiniAmmo.SetActive(true);
                    gamecontroller.guicontroller.Ammo.gameObject.SetActive(false);
                    break;
                case BoostEnum.NO_RELOAD:
                    temp = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + slot * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion());
                    BIIM = temp.GetComponent<BoostItemInMenu>();
                    BIIM.BoostEnum = BE;
                    BIIM.Init();
                    temp.transform.parent = buffsController.transform;
                    NO_RELOAD = true;
                    break;
                case BoostEnum.ARMOR_PIERCING_BULLET:
                    temp = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + slot * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion());
                    BIIM = temp.GetComponent<BoostItemInMenu>();
                    BIIM.BoostEnum = BE;
                    BIIM.Init();
                    temp.transform.parent = buffsController.transform;
                    ARMOR_PIERCING_BULLET = true;
                    break;
                case BoostEnum.POWER_UP:
                    temp = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + slot * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion());
                    BIIM = temp.GetComponent<BoostItemInMenu>();
                    BIIM.BoostEnum = BE;
                    BIIM.Init();
                    temp.transform.parent = buffsController.transform;
                    POWER_UP = true;
                    // POWER_UP and the four boosts after it each take one from Global's stored
                    // amount when the mission starts; INFINITE_BULLETS, NO_RELOAD and
                    // ARMOR_PIERCING_BULLET do not.
                    Global.AddBoostAmount(BoostEnum.POWER_UP, -1);
                    break;
                case BoostEnum.FIRE_RATE_UP:
                    temp = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + slot * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion());
                    BIIM = temp.GetComponent<BoostItemInMenu>();
                    BIIM.BoostEnum = BE;
                    BIIM.Init();
                    temp.transform.parent = buffsController.transform;
                    FIRE_RATE_UP = true;
                    Global.AddBoostAmount(BoostEnum.FIRE_RATE_UP, -1);
                    break;
                case BoostEnum.DOUBLE_CASH:
                    temp = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + slot * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion());
                    BIIM = temp.GetComponent<BoostItemInMenu>();
                    BIIM.BoostEnum = BE;
                    BIIM.Init();
                    temp.transform.parent = buffsController.transform;
                    DOUBLE_CASH = true;
                    Global.AddBoostAmount(BoostEnum.DOUBLE_CASH, -1);
                    break;
                case BoostEnum.DOUBLE_EXPERIENCE:
                    temp = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + slot * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion());
                    BIIM = temp.GetComponent<BoostItemInMenu>();
                    BIIM.BoostEnum = BE;
                    BIIM.Init();
                    temp.transform.parent = buffsController.transform;
                    DOUBLE_EXPERIENCE = true;
                    Global.AddBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, -1);
                    break;
                case BoostEnum.DOUBLE_FATAL:
                   temp = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + slot * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion());
                    BIIM = temp.GetComponent<BoostItemInMenu>();
                    BIIM.BoostEnum = BE;
                    BIIM.Init();
                    temp.transform.parent = buffsController.transform;
                    DOUBLE_FATAL = true;
                    Global.AddBoostAmount(BoostEnum.DOUBLE_FATAL, -1);
                    break;
            }
        }
    }

    /// <summary>
    /// Sets HP to 100 and allows firing again; armor is left unchanged.
    /// </summary>
    public void Revive()
    {
        HP = 100;
        playerenum = PlayerEnum.ReadyToShot;
    }

    /// <summary>
    /// Armor and its maximum come from Global, whereas SetHP always starts HP at HPMAX.
    /// </summary>
    void SetArmor()
    {
        ARMOR = Global.Armor;
        ARMORMAX = Global.ArmorMAX;
    }

    void SetHP()
    {
        HP = HPMAX;
    }
}
