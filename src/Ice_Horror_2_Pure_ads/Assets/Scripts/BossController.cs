/*
 * Controls a boss enemy that cycles through a loaded list of moves: jumps, a melee hit on the
 * player, and thrown projectiles. Start loads stats for the current mission, finds the player,
 * ground and railroad by tag, and snaps the boss onto a surface. Each frame, Update toggles the
 * immune window and redraws the HP bar. It then runs the move at RotationIndex; that move's
 * coroutine or Invoke later calls NextAiRotation to pick the next one. The Hit and HeadShot
 * overloads lower HP, and at zero or below start a death coroutine that pays rewards and destroys
 * the boss.
 */
using UnityEngine;
using System.Collections;

public class BossController : MonoBehaviour, IShootingDown
{
	[HideInInspector] public GameObject target;
	[HideInInspector] public GameObject targettoview;
	[HideInInspector] public PlayerController Player;
	[HideInInspector] public WaveManagerv2 wavemanager;
	[HideInInspector] public GameController gameController;
	public Renderer renderer;
	public int ID;
	public GameObject HeadShotParticle , FatalParticle , particle , HPBar , HPBarBG;
	public Collider Ground, Railroad;
	public Animator anim;
	public BossAI AI;
	/// <summary>
	/// Move sequence read by Update; it wraps back to index 0 after the last entry. The AI field
	/// itself only marks the Dying state.
	/// </summary>
	public BossAI[] AIRotation;
	private int RotationIndex;
	public GameObject ThrowObject , ThrowPosition;
	public AnimationCurve loop;
	public float DistanceToJump;
	public Vector3 TargetToJump;
	public EnemyColorEnum EnemyColor;
	private Color MaterialColor;
	private float AtackOffset = 1.26f;
	/// <summary>
	/// Stays false from the start of an attack until NextAiRotation resets it, so each Atack entry
	/// deals damage once.
	/// </summary>
	private bool AttackShot = true;
	private float TimeToThrow = 0.5f;
	private float time;
	//Sounds
	public AudioSource[] Sounds;
	//Stats
	public int JumpToTarget = 3;
	private float TimeToJump = 0.5f;
	public string walkAnim = "Run";
	public float AnimWalkScale = 1f;
	public string DyingAnimation = "CriticalDying";
	public float MAXHP = 100;
	public float HP = 100;
	public int DMG = 1;
	public float SPEED = 1;
	public int  EXP = 2;
	public int ARMOR = 33;
	public int CashForKill = 16;
	public int CashForHeadShot = 1;
	public int ImmuneTime = 5;
	public int HitTime = 5;
	//Immune
	public bool Immune = true;
	private bool JumpIsLocked = false;
	public GameObject BodyShotPlaceHolder; 
	private Vector3 _pos;
	private float _dmg;
	public GameObject HeadShotPlaceHolder;

	private bool ThrowIsLocked = false;
	
	// Use this for initialization
	void Start()
	{	
		// Stats must be loaded before the lookups below, because they fill AIRotation, which
		// Update indexes from the first frame.
		LoadBossStats();
		target = GameObject.FindGameObjectWithTag("Player");
		targettoview = GameObject.FindGameObjectWithTag("TargetToView");
		Player = target.GetComponent<PlayerController>();
		gameController = Player.gamecontroller;
		Ground = GameObject.FindGameObjectWithTag("Ground").collider;
		Railroad = GameObject.FindGameObjectWithTag("Railroad").collider;
		SetOnGround();
		FacetoTarget();
	}
	
	void InitStatsByColor()
	{
		switch (EnemyColor)
		{
		case  EnemyColorEnum.Normal:
		MaterialColor = new Color (1f , 1f , 1f);
		break;
		case  EnemyColorEnum.Green:
		renderer.material.color = new Color(0.15f, 1f ,0f);
		MaterialColor = new Color (0.15f , 1f , 0f);
		break;
		case  EnemyColorEnum.Yellow:
		renderer.material.color = new Color(1f, 1f ,0f);
		MaterialColor = new Color (1f , 1f , 0f);
		break;
		case  EnemyColorEnum.Violet:
		renderer.material.color = new Color(1f, 0f ,1f); 
		MaterialColor = new Color (1f , 0f , 1f);
		break;
		case EnemyColorEnum.Red:
			renderer.material.color = new Color(1f, 0f , 0f);
			MaterialColor = new Color (1f,0f,0f);
		break;
		}
	}
	
	// Update is called once per frame
	void Update()
	{	
		// Recolors every frame: white while immune, red while vulnerable. Blink's colors still
		// appear briefly because coroutines resume after Update in each frame.
		if(Immune == true)
		{
			renderer.material.color = new Color (1f , 1f , 1f);
			MaterialColor = new Color (1f , 1f , 1f);
		}
		else
		{
			renderer.material.color = new Color (1f,0f,0f);
			MaterialColor = new Color (1f,0f,0f);
		}
		
		UpdateHPBar();
		time += Time.deltaTime;
		if(Immune == true)
		{
			if(ImmuneTime <= time)
			{
				time = 0;
				Immune = false;
			}
		}
		else
		{
			if(HitTime <= time)
			{
				time = 0;
				Immune = true;
			}
		}
		
		if (target != null  && AI != BossAI.Dying)
		{
			switch (AIRotation[RotationIndex])
			{
				case BossAI.MoveLeft:
				// The countdown keeps running while a jump is in progress. The Jump calls do
				// nothing while locked, so the next jump begins within 0.5 s after JumpAnim
				// unlocks.
				TimeToJump -= Time.deltaTime;
				if(TimeToJump < 0)
				{
					JumpLeft();
					TimeToJump = 0.5f;
				}
				break;
				case BossAI.MoveRight:
				TimeToJump -= Time.deltaTime;
				if(TimeToJump < 0)
				{
					JumpRight();
					TimeToJump = 0.5f;
				}
				break;
				
				case BossAI.MoveToPlayer:
				TimeToJump -= Time.deltaTime;
				if(TimeToJump < 0)
				{
					JumpToPlayer();
					TimeToJump = 0.5f;
				}
				break;
				
				case BossAI.MoveFromPlayer:
				TimeToJump -= Time.deltaTime;
				if(TimeToJump < 0)
				{
					JumpFromPlayer();
					TimeToJump = 0.5f;
				}
				
				break;
				case BossAI.Atack:
				// The 1.26 s delay in AtackPoint spans many frames, so this guard keeps the attack
				// from being rescheduled every frame.
				if(AttackShot == true)
				{
					AttackShot = false;
					AtackPoint(target.transform.position);
				}
				break;
				
				case BossAI.Throw:
				anim.speed = 1f;
				TimeToThrow -= Time.deltaTime;
				if(TimeToThrow < 0)
				{
					Throw();
					TimeToThrow = 0.5f;
				}
				
				break;
				case BossAI.Stop:
				break;
				case BossAI.Dying:
				break;
			}
		}
	}
	
	void Jump()
	{
		if(JumpIsLocked == false)
		{
			JumpIsLocked = true;
			// Two coroutines run side by side: JumpAnim drives the animation and timing, and
			// JumpPos moves the transform.
			this.StartCoroutine(JumpAnim);	
			this.StartCoroutine(JumpPos);	
		}
		
	}
	
	void JumpToPlayer()
	{
		if(JumpIsLocked == false)
		{
			TargetToJump = Player.transform.position;
			// Targets the spot 4 units behind the player on z, at height 0, so the boss lands just
			// in front of them.
			TargetToJump.z -= 4f;
			TargetToJump.y = 0;
			DistanceToJump =  Vector3.Distance(transform.position , TargetToJump);
			JumpIsLocked = true;
			this.StartCoroutine(JumpAnim);	
			this.StartCoroutine(JumpPos);
		}
	}
	
	void JumpFromPlayer()
	{
		if(JumpIsLocked == false)
		{
			TargetToJump = Player.transform.position;
			TargetToJump.z -= 17f;
			TargetToJump.y = 0;
			DistanceToJump =  Vector3.Distance(transform.position , TargetToJump);
			JumpIsLocked = true;
			this.StartCoroutine(JumpAnim);	
			this.StartCoroutine(JumpPos);
		}
	}
	
	void JumpRight()
	{
		if(JumpIsLocked == false)
		{
			TargetToJump = transform.position;
			TargetToJump.x += 3f;
			TargetToJump.y = 0;
			DistanceToJump =  Vector3.Distance(transform.position , TargetToJump);
			JumpIsLocked = true;
			this.StartCoroutine(JumpAnim);	
			this.StartCoroutine(JumpPos);
		}
	}
	
	void JumpLeft()
	{
		if(JumpIsLocked == false)
		{
			TargetToJump = transform.position;
			TargetToJump.x -= 3f;
			TargetToJump.y = 0 ;
			DistanceToJump =  Vector3.Distance(transform.position , TargetToJump);
			JumpIsLocked = true;
			this.StartCoroutine(JumpAnim);	
			this.StartCoroutine(JumpPos);
		}
	}
	
	/// <summary>
	/// Unlocks only after 1.45 + 0.43 + 1.4 = 3.28 s, well after JumpPos finishes at about 1.75 s.
	/// This keeps the boss still between the landing and the next move.
	/// </summary>
	IEnumerator JumpAnim()
	{
			anim.Play("Jump");
			yield return new WaitForSeconds (1.45f);
			anim.speed = 1.1f;
			yield return new WaitForSeconds (0.43f);
			anim.speed = 1f;
			yield return new WaitForSeconds (1.4f);
			JumpIsLocked = false;
			NextAiRotation();
	}

	
	IEnumerator JumpPos()
	{
		float originalY = transform.position.y;
		yield return new WaitForSeconds (1.25f);
			float time = 0f;
			while (time <= 0.5f) 
			{
				time += Time.deltaTime;
				// Horizontal speed is DistanceToJump / 0.5 per second, so the distance is covered
				// in about 0.5 s. Height is set separately on the next line.
				transform.position += (DistanceToJump/0.5f) * Time.deltaTime * (TargetToJump - transform.position).normalized;
				// Height follows the loop curve sampled at 0..1 over the half second and scaled by
				// 6, added to the starting height.
				transform.position = new Vector3(transform.position.x ,originalY + loop.Evaluate(time/0.5f)*6 , transform.position.z);
				yield return null;
			}
	}
	
	void NextAiRotation()
	{
		AttackShot = true;
		RotationIndex++;
		// Snaps to the surface after every move, before the index wraps.
		SetOnGround();
		if(RotationIndex >= AIRotation.Length)
		{
			RotationIndex = 0;	
		}
	}
	
	void UpdateHPBar()
	{
		if (HP <= 0)
		{
			HP = 0;
			HPBarBG.SetActive(false);
		}
		if (HPBar != null)
		{	
			// Width scales with the HP fraction. For MAXHP 100 and HP 25, the x-scale is 0.25 *
			// 0.02 = 0.005 and the bar shifts 1.48 * 75 / 100 = 1.11 to the side.
			HPBar.transform.localScale = new Vector3(HP / MAXHP * 0.02f , 0.01f , 0f);
			HPBar.transform.localPosition = new Vector3(1.48f * (MAXHP - HP) /MAXHP , HPBar.transform.localPosition.y , HPBar.transform.localPosition.z);

			Vector3 targetDir = targettoview.transform.position - HPBar.transform.position;
		    if (targetDir != Vector3.zero)
		    {
		        // Copies the player's rotation instead of using the direction just computed, so
		        // both bars face the same way as the player.
		        Quaternion toRotation = Player.transform.rotation;
		        HPBar.transform.rotation = toRotation;
				HPBarBG.transform.rotation = toRotation;
			}
		}
	}
	void FacetoTarget()
	{
        // Determine which direction to rotate towards
        Vector3 targetDir = target.transform.position - transform.position;

        if (targetDir != Vector3.zero)
        {
            Quaternion toRotation = Quaternion.LookRotation(targetDir);
            transform.rotation = toRotation;
        }
    }
	
		void SetOnGround()
	{	
		Vector3 gr = gameObject.transform.position;
		// Casts down from 2 units above the pivot with a length of 5, so it finds surfaces from 2
		// above to 3 below. If neither collider is hit, the position stays unchanged.
		gr.y += 2f;
		Ray ray = new Ray(gr , Vector3.down);
		
		
		RaycastHit hit;
		
		
		// The railroad is checked first, so it wins where it overlaps the ground.
		if( Railroad != null && Railroad.Raycast(ray, out hit,5) == true)
		{
			Vector3 point = hit.point;
			transform.position = point;
		}
		else if (Ground.Raycast(ray, out hit,5) == true)
		{
			Vector3 point = hit.point;
			transform.position = point;
		}
		
	}
	
			void AtackPoint(Vector3 target)
	{	
		target.y = gameObject.transform.position.y;		
	
		{
			// After 1.26 s, AtackDmg applies damage and advances the rotation. That lines the
			// damage up with the attack animation.
			this.Invoke(AtackDmg , AtackOffset);
			anim.speed = 1f;
			anim.Play("Attack2");
		}
		
	}
	
	void AtackDmg()
	{
		if(AI != BossAI.Dying)
		{
			Player.Hit(DMG);
		}
		// Advances even when dying, which also resets AttackShot.
		NextAiRotation();
	}
	
	void Idle(Vector3 target)
	{
		target.y = gameObject.transform.position.y;		
        // Determine which direction to rotate towards
        Vector3 targetDir = target - transform.position;


        if (targetDir != Vector3.zero)
        {
            Quaternion toRotation = Quaternion.LookRotation(target - transform.position);
            transform.rotation = toRotation;
        }

		// Plays Idle on animator layers 0 and 1, matching the two-layer headshot death below.
		anim.Play("Idle" , 0);
		anim.Play("Idle" , 1);
	}
	

	
	public void Hit(Vector3 pos , float dmg)
	{
		if(Immune == false)
		{
			StartCoroutine("Blink");
			if(AI != BossAI.Dying)
			{
				HP -= dmg;		
				Instantiate(particle , pos , transform.rotation);
				if(HP <= 0)
				{	
					AI = BossAI.Dying;
					this.StartCoroutine(Dead);
				}
			}
		}
	}
	/// <summary>
	/// Unlike the positional overload, this one applies damage even while Immune. Shot routes
	/// through here.
	/// </summary>
	public void Hit(float dmg)
	{	
		StartCoroutine("Blink");
		if(AI != BossAI.Dying)
		{	
			HP -= dmg;
			if(BodyShotPlaceHolder != null)
			{
				Instantiate(particle , BodyShotPlaceHolder.transform.position , transform.rotation);
			}
			if(HP <= 0) 
			{
				AI = BossAI.Dying;
				this.StartCoroutine(Dead);
			}
		}
	}
	
	public void HeadShot(Vector3 pos, float dmg, float time)
	{
		_pos = pos;
		_dmg = dmg;
		// Values are kept in fields for the delayed call. A second request before the first fires
		// overwrites them, so both use the latest position and damage.
		Invoke("HeadShot" , time);
	}
	
	private void HeadShot()
	{
		HeadShot(_pos, _dmg);
	}
	
	public void HeadShot(Vector3 pos , float dmg)
	{
		if(Immune == false)
		{
			// Counts toward the headshot total whenever the boss is vulnerable, even if it is
			// already dying.
			gameController.Headshots++;
			StartCoroutine("Blink");
			if(AI != BossAI.Dying)
			{	
				HP -= dmg;
				Instantiate(HeadShotParticle , pos , gameObject.transform.rotation);
				if(HP <= 0) 
				{
					AI = BossAI.Dying;
					this.StartCoroutine(HeadShotDead);
				}
			}
		}
	}
	public void HeadShot(float dmg)
	{
		StartCoroutine("Blink");
		if(AI != BossAI.Dying)
		{	
			HP -= dmg;
			if(HeadShotPlaceHolder != null)
			{
				Instantiate(HeadShotParticle , HeadShotPlaceHolder.transform.position , gameObject.transform.rotation);
			}
			if(HP <= 0) 
			{
				AI = BossAI.Dying;
				this.StartCoroutine(HeadShotDead);
			}
		}
		
	}
	
	public void InstaKill()
	{
		HP = 0;
		AI = BossAI.Dying;
		this.StartCoroutine(Dead);
	}
	
	public void Kill()
	{
		HP = 0;
		AI = BossAI.Dying;
		this.StartCoroutine(Dead);
	}
	
	void Throw()
	{
		if(ThrowIsLocked == false )
		{
			// The lock spans the whole ThrowAnim coroutine of about 4.15 s. The TimeToThrow
			// countdown just retries until then.
			ThrowIsLocked = true;
			this.StartCoroutine(ThrowAnim);
		}
	}
	
	IEnumerator ThrowAnim()
	{
		anim.Play("Throw");
		yield return new WaitForSeconds(1.15f);
		// Checked after the wind-up, so a boss killed mid-throw releases no projectile.
		if(AI != BossAI.Dying)
		{
		GameObject thrown = (GameObject)Instantiate(ThrowObject , ThrowPosition.transform.position  , Quaternion.identity);
		thrown.GetComponent<ThrowObject>().DMG = this.DMG;
		// Registered with the game controller so the thrown object can be targeted and shot down.
		gameController.AddShootingDownObjects(thrown);
		}
		yield return new WaitForSeconds (3f);
		NextAiRotation();
		ThrowIsLocked = false;
	}
	
	/// <summary>
	/// Flashes white with _Amount 3 for three frames, then fades red over four frames. It then
	/// restores MaterialColor and _Amount 1.
	/// </summary>
	IEnumerator Blink()
	{
		renderer.material.color = new Color(1f , 1f ,1f);
		renderer.material.SetFloat("_Amount", 3.0f);
		yield return null;
		yield return null;
		yield return null;
		renderer.material.color = new Color(1f , 0f ,0f);
		yield return null;
		renderer.material.color = new Color(0.75f , 0f ,0f);
		yield return null;
		renderer.material.color = new Color(0.5f , 0f ,0f);
		yield return null;
		renderer.material.color = new Color(0.25f , 0f ,0f);
		yield return null;
		renderer.material.color = MaterialColor;  
		renderer.material.SetFloat("_Amount",1.0f);
	}
	
	IEnumerator Dead()
	{
		// Rewards are paid when the death starts; the enemy count drops and the object is
		// destroyed 3 s later.
		gameController.EnemyKilled++;
		gameController.Exp += EXP ;
		Unibiller.CreditBalance (CurrencyEnum.NormalCoins.ToString() , CashForKill);
		anim.speed = 1f;
		anim.Play(DyingAnimation);
		yield return new WaitForSeconds (3f);
		// The wave count is decremented only when a wave manager has been assigned.
		if(wavemanager != null)
		{
		wavemanager.EnemyOnMap--;
		}
		Destroy(gameObject);
	}
	
	IEnumerator HeadShotDead()
	{
		gameController.EnemyKilled++;
		gameController.Exp += EXP ;
		Unibiller.CreditBalance (CurrencyEnum.NormalCoins.ToString() , CashForKill);

		gameObject.transform.Rotate(new Vector3(0f , 0f , 0f));
		anim.speed = 1f;
		anim.Play("HeadShotDead" , 0);
		anim.Play("HeadShotDead" , 1);
		yield return new WaitForSeconds (3f);
		if(wavemanager != null)
		{
		wavemanager.EnemyOnMap--;
		}
		Destroy(gameObject);
	}
	
		IEnumerator Explode()
	{
		
		// Damages every live enemy within 5 units of the boss, then after 4 s removes the boss the
		// same way Dead does.
		for(int i = 0; i < gameController.wavemanager.EnemysOnMap.Length ; i++)
		{
			if(gameController.wavemanager.EnemysOnMap[i] != null)
			{
				if(Vector3.Distance(gameController.wavemanager.EnemysOnMap[i].transform.position, transform.position) < 5)
				{
					gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Hit(DMG);
				}
			}
		}
		yield return new WaitForSeconds (4f);
		if(wavemanager != null)
		{
		wavemanager.EnemyOnMap--;
		}
		Destroy(gameObject);
	}
	
	public void Shot(float dmg)
	{
		Hit(dmg);
	}
	
	void LoadBossStats()
	{
		// The mission number is capped at 18 only for the BossData lookups. The move list below
		// still uses the uncapped mission number, so mission 25 gets mission-18 stats with
		// mission-25 moves.
		ID = MissionData.MissionToRun; 
		if(ID > 18)
		{
			ID = 18;	
		}
		MAXHP = BossData.GetBossHP(ID);
		HP = MAXHP;
		ARMOR = BossData.GetBossArmor(ID);
		DMG = BossData.GetBossDMG(ID);
		EXP = BossData.GetBossEXPForKill(ID);
		CashForKill = BossData.GetBossSilverForKill(ID);
		AIRotation = new BossAI[BossMovesData.GetBossMovesAmount(MissionData.MissionToRun)];
		AIRotation = BossMovesData.GetBossMoves(MissionData.MissionToRun);
		ImmuneTime = BossData.GetBossIMMUNE(ID);
		HitTime =  BossData.GetBossHIT(ID);
	}
	
	void PlaySound()
	{
		if (Sounds != null && Sounds.Length > 0)
		{
			// Random.Range with int arguments excludes the maximum, so the index stays within
			// 0..Length-1.
			int sound = Random.Range(0 , Sounds.Length);
			if (Sounds[sound] != null)
			{
				Sounds[sound].Play();
			}
		}
	}
}
