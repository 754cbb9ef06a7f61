/*
 * Drives one enemy through a per-frame state machine keyed on the AI field: walking straight or
 * weaving toward a target, jumping in arcs, throwing projectiles, attacking in melee or by
 * self-destruct, being stunned, retreating and dying with a dissolve effect. Start resolves the
 * player, game controller, an optional mercenary target and the table-driven stats, then derives
 * SPEED from the starting distance. Update snaps the enemy to the ground, refreshes the health
 * bar, switches to Atack once close enough, and runs the branch for the current state. The damage
 * entry points (Hit, HeadShot, Fatal, InstaKill, Kill) lead to Dying and a death coroutine, which
 * credits rewards, decrements the wave manager's count and destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
	[HideInInspector]
	public GameObject target;

	[HideInInspector]
	public GameObject targettoview;

	[HideInInspector]
	public PlayerController Player;

	[HideInInspector]
	public WaveManagerv2 wavemanager;

	[HideInInspector]
	public GameController gameController;

	public Renderer renderer;

	public int ID;

	public EnemysNormalType enemysNormalType;

	public GameObject SmallBlood;

	public GameObject HeadShotParticle;

	public GameObject FatalParticle;

	public GameObject StunParticle;

	public GameObject particle;

	public GameObject Explosion;

	public GameObject HPBar;

	public GameObject HPBarBG;

	public Collider Ground;

	public Collider Railroad;

	public Target TargetEnum;

	public Animator anim;

	/// <summary>
	/// Distance to moveto, not to the target itself; compared against AtackRange in Update.
	/// </summary>
	private float distance;

	public EnemyAI AI;

	/// <summary>
	/// Point 2 units out from the target toward this enemy, recomputed every Walk and WalkZ frame.
	/// </summary>
	private Vector3 moveto;

	public float AtackRange = 1f;

	/// <summary>
	/// Attack countdown in seconds; EnemysStatsInit sets it to ATACKDELAY, and Update resets it to
	/// ATACKDELAY after each attack.
	/// </summary>
	private float TimeToAttack = 1f;

	public string AttackAnim = "Kamikaze";

	public float AnimAttackScale = 1f;

	public float AttackOffset = 1.26f;

	public float AttackTime = 3.833f;

	public AtackAnim[] atackAnim;

	public GameObject ThrowObject;

	public GameObject ThrowPosition;

	private float TimeToThrow = 5f;

	/// <summary>
	/// Jumps remaining; Start also divides the approach distance by it, and Jump decrements it.
	/// </summary>
	public int JumpToTarget = 3;

	private float TimeToJump = 5f;

	public AnimationCurve loop;

	/// <summary>
	/// Forward distance covered by one jump, set once in Start.
	/// </summary>
	private float DistanceToJump;

	public string walkZAnim = "Run";

	/// <summary>
	/// Half-width of the WalkZ weaving lane, measured on local x.
	/// </summary>
	private float DistanceToChangeDirection = 4f;

	private bool GoRight;

	public string walkAnim = "Run";

	public float AnimWalkScale = 1f;

	public Shader dissolveShader;

	public Texture2D dissolvePattern;

	public Color dissolveEmissionColor;

	public float dissolveSpeed = 0.2f;

	/// <summary>
	/// Only decreases; drives the _DissolvePower shader value.
	/// </summary>
	private float sliceAmount;

	private bool dissolve;

	/// <summary>
	/// State restored when a stun ends.
	/// </summary>
	private EnemyAI TempAIForHited;

	/// <summary>
	/// Stun seconds left; each extra stun during a stun adds 1.
	/// </summary>
	public float HitedTime = 1f;

	public float OffsetOnGround;

	public EnemyColorEnum EnemyColor;

	/// <summary>
	/// Tint chosen by InitStatsByColor, restored at the end of Blink.
	/// </summary>
	private Color MaterialColor;

	public float MAXHP = 100f;

	public float HP = 100f;

	public int ARMOR;

	public float DMG = 1f;

	public float ATACKDELAY;

	/// <summary>
	/// Seconds the enemy should take to reach its target; Start turns it into SPEED outside the
	/// intro scene.
	/// </summary>
	public float TIMETOTARGET = 10f;

	public float SPEED = 2f;

	public int EXP = 2;

	public int CashForKill = 16;

	public int CashForHeadShot = 1;

	public GameObject HPBAR;

	public AudioSource[] WalkAudio;

	public AudioSource[] AttackAudio;

	public AudioSource[] DyingAudio;

	public GameObject Shadow;

	public bool IntroScene;

	/// <summary>
	/// Set while a throw coroutine runs so the next throw waits for it.
	/// </summary>
	private bool ThrowIsLocked;

	private bool JumpIsLocked;

	/// <summary>
	/// When set, FacetoTarget tilts the enemy 15 degrees in pitch.
	/// </summary>
	public bool bat;

	private Vector3 position;

	private Vector3 RailroadPos;

	private Vector3 GroundPos;

	private Ray ray;

	private RaycastHit hit;

	private Vector3 temp;

	public GameObject BodyShotPlaceHolder;

	/// <summary>
	/// Arguments kept for the delayed HeadShot call; a second call before it fires overwrites them.
	/// </summary>
	private Vector3 _pos;

	private float _dmg;

	public GameObject HeadShotPlaceHolder;

	/// <summary>
	/// Plays one random clip; an empty array plays nothing.
	/// </summary>
	public void PlayWalkAudio()
	{
		if (this.WalkAudio.Length > 0)
		{
			int index = UnityEngine.Random.Range(0, this.WalkAudio.Length);
			this.WalkAudio[index].Play();
		}
	}

	public void PlayDyingAudio()
	{
		if (this.DyingAudio.Length > 0)
		{
			int index = UnityEngine.Random.Range(0, this.DyingAudio.Length);
			this.DyingAudio[index].Play();
		}
	}

	/// <summary>
	/// Order matters: DistanceToJump uses the player before the target may change to the mercenary,
	/// and EnemysStatsInit must set TIMETOTARGET before SPEED is derived from it.
	/// </summary>
	private void Start()
	{
		// Opaque white first, so InitStatsByColor keeps an alpha of 1.
		this.renderer.material.color = new Color(1f, 1f, 1f, 1f);
		this.Ground = GameObject.FindGameObjectWithTag("Ground").collider;
		if (!this.IntroScene)
		{
			if (Device.lowMemoryDevice)
			{
				iTween.FadeTo(this.HPBAR, iTween.Hash(new object[]
				{
					"alpha",
					1f,
					"time",
					1f
				}));
			}
			this.Railroad = GameObject.FindGameObjectWithTag("Railroad").collider;
		}
		this.GoRight = (UnityEngine.Random.Range(0, 2) == 1);
		this.target = GameObject.FindGameObjectWithTag("Player");
		this.Player = this.target.GetComponent<PlayerController>();
		if (this.Player != null && !this.IntroScene)
		{
			this.gameController = this.Player.gamecontroller;
		}
		// Random.Range(0, 100) returns 0 to 99, so values 0 to 10 give an 11 percent chance; Jump
		// enemies and games without a living mercenary never switch.
		if (this.AI != EnemyAI.Jump && this.gameController != null && this.gameController.MercenaryHired != null && this.gameController.MercenaryHired.HP > 0f && UnityEngine.Random.Range(0, 100) <= 10)
		{
			this.TargetEnum = Target.MERCENARY;
		}
		// Example: 33 units from the player with JumpToTarget 3 gives (33 - 3) / 3 = 10 units per
		// jump, ending about 3 units short.
		this.DistanceToJump = (Vector3.Distance(this.target.transform.position, base.transform.position) - 3f) / this.JumpToTarget;
		this.targettoview = GameObject.FindGameObjectWithTag("TargetToView");
		if (this.TargetEnum == Target.MERCENARY)
		{
			this.target = this.gameController.MercenaryHired.gameObject;
		}
		if (!this.IntroScene)
		{
			this.InitStatsByColor();
			this.EnemysStatsInit();
		}
		this.SetOnGround();
		this.anim = base.gameObject.GetComponent<Animator>();
		this.moveto = this.target.transform.position;
		this.distance = Vector3.Distance(this.moveto, base.gameObject.transform.position);
		if (!this.IntroScene)
		{
			// Example: 30 units away with TIMETOTARGET 10 gives SPEED 3 units per second.
			this.SPEED = this.distance / this.TIMETOTARGET;
		}
		this.FacetoTarget();
	}

	/// <summary>
	/// Only tints the material and records MaterialColor; any other enum value leaves both
	/// unchanged.
	/// </summary>
	private void InitStatsByColor()
	{
		switch (this.EnemyColor)
		{
		case EnemyColorEnum.Normal:
			this.renderer.material.color = new Color(1f, 1f, 1f, this.renderer.material.color.a);
			this.MaterialColor = new Color(1f, 1f, 1f);
			break;
		case EnemyColorEnum.Green:
			this.renderer.material.color = new Color(0.15f, 1f, 0f, this.renderer.material.color.a);
			this.MaterialColor = new Color(0.15f, 1f, 0f);
			break;
		case EnemyColorEnum.Yellow:
			this.renderer.material.color = new Color(1f, 1f, 0f, this.renderer.material.color.a);
			this.MaterialColor = new Color(1f, 1f, 0f);
			break;
		case EnemyColorEnum.Violet:
			this.renderer.material.color = new Color(1f, 0f, 1f, this.renderer.material.color.a);
			this.MaterialColor = new Color(1f, 0f, 1f);
			break;
		case EnemyColorEnum.Red:
			this.renderer.material.color = new Color(1f, 0f, 0f, this.renderer.material.color.a);
			this.MaterialColor = new Color(1f, 0f, 0f);
			break;
		}
	}

	private void Update()
	{
		// Jump enemies skip ground snapping so JumpPos can lift them off the ground.
		if (this.AI != EnemyAI.Jump)
		{
			this.SetOnGround();
		}
		if (!this.IntroScene)
		{
			this.UpdateHPBar();
		}
		if (this.target != null)
		{
			this.distance = Vector3.Distance(this.moveto, base.gameObject.transform.position);
			// Because moveto lies 2 units out from the target, an enemy on that line attacks
			// within AtackRange + 2 of it; AtackRange 1 triggers at about 3 units.
			if (this.AI != EnemyAI.Stop && !this.IntroScene && this.AtackRange > this.distance)
			{
				this.SwitchAItoAttack();
			}
			switch (this.AI)
			{
			case EnemyAI.Walk:
				this.FacetoTarget();
				Vector3 localPosition = base.gameObject.transform.localPosition;
				if (!this.IntroScene)
				{
					this.anim.Play("Run");
				}
				else
				{
					this.anim.Play("Run22");
				}
				this.anim.speed = 1f;
				this.anim.speed = this.AnimWalkScale;
				// Moves along the facing direction, which FacetoTarget has just pointed at the
				// target.
				localPosition += this.SPEED * Time.deltaTime * base.transform.TransformDirection(Vector3.forward);
				base.gameObject.transform.localPosition = localPosition;
				this.moveto = base.gameObject.transform.position - this.target.transform.position;
				this.moveto.Normalize();
				this.moveto = this.target.transform.position + this.moveto * 2f;
				break;
			case EnemyAI.WalkZ:
				localPosition = base.gameObject.transform.localPosition;
				// Flips the weave direction once local x passes -4 or +4.
				if (this.DistanceToChangeDirection <= localPosition.x * -1f)
				{
					this.GoRight = true;
				}
				if (this.DistanceToChangeDirection <= localPosition.x)
				{
					this.GoRight = false;
				}
				if (this.distance < 5f)
				{
					this.AI = EnemyAI.Walk;
				}
				// eulerAngles.y is 0 to 360; mapping values above 180 down lets the code compare
				// signed angles, so 350 becomes -10. The body turns 5 degrees per frame until it
				// reaches 40 degrees either way.
				float angleY = base.transform.eulerAngles.y;
				if (this.GoRight)
				{
					if (angleY > 180f)
					{
						angleY -= 360f;
					}
					if (angleY < 40f)
					{
						base.transform.eulerAngles = new Vector3(0f, base.transform.eulerAngles.y + 5f, 0f);
					}
					this.anim.Play("Run");
					localPosition += this.SPEED * Time.deltaTime * base.transform.TransformDirection(Vector3.forward);
				}
				else
				{
					if (angleY > 180f)
					{
						angleY -= 360f;
					}
					if (angleY > -40f)
					{
						base.transform.eulerAngles = new Vector3(0f, base.transform.eulerAngles.y - 5f, 0f);
					}
					this.anim.Play("Run");
					localPosition += this.SPEED * Time.deltaTime * base.transform.TransformDirection(Vector3.forward);
				}
				base.gameObject.transform.localPosition = localPosition;
				this.moveto = base.gameObject.transform.position - this.target.transform.position;
				this.moveto.Normalize();
				this.moveto = this.target.transform.position + this.moveto * 2f;
				break;
			case EnemyAI.Retreat:
				// Retreat only plays the walk animation; this state moves nothing.
				this.anim.speed = this.AnimWalkScale;
				this.anim.Play(this.walkAnim);
				break;
			case EnemyAI.Jump:
				this.FacetoTarget();
				// A jump is tried every 5 seconds; Jump does nothing while locked or when no jumps
				// remain.
				this.TimeToJump -= Time.deltaTime;
				if (this.TimeToJump < 0f)
				{
					this.Jump();
					this.TimeToJump = 5f;
				}
				break;
			case EnemyAI.Atack:
				// With the mercenary dead, the enemy retargets the player and walks, but the rest
				// of this branch still runs this frame.
				if (this.TargetEnum == Target.MERCENARY && this.gameController.MercenaryHired != null && this.gameController.MercenaryHired.HP <= 0f)
				{
					this.TargetEnum = Target.PLAYER;
					this.target = this.gameController.playercontroller.gameObject;
					this.AI = EnemyAI.Walk;
				}
				this.FacetoTarget();
				this.anim.speed = 1f;
				this.TimeToAttack -= Time.deltaTime;
				// Attacks fire every ATACKDELAY seconds while the enemy stays in Atack.
				if (this.TimeToAttack < 0f)
				{
					if (this.AttackAudio.Length > 0)
					{
						int index = UnityEngine.Random.Range(0, this.AttackAudio.Length);
						this.AttackAudio[index].Play();
					}
					this.AtackPoint(this.target.transform.position);
					this.TimeToAttack = this.ATACKDELAY;
				}
				break;
			case EnemyAI.Throw:
				this.FacetoTarget();
				this.anim.speed = 1f;
				this.TimeToThrow -= Time.deltaTime;
				if (this.TimeToThrow < 0f)
				{
					this.Throw();
					this.TimeToThrow = 5f;
				}
				break;
			case EnemyAI.Stop:
				this.FacetoTarget();
				break;
			case EnemyAI.Dying:
				break;
			case EnemyAI.Hited:
				this.FacetoTarget();
				// Counts the stun down, then restores the saved state and resets the stun length
				// to 1 second.
				if (this.HitedTime > 0f)
				{
					this.HitedTime -= Time.deltaTime;
				}
				else
				{
					this.HitedTime = 1f;
					if (this.AI != EnemyAI.Dying)
					{
						this.AI = this.TempAIForHited;
					}
				}
				break;
			}
		}
		if (this.dissolve)
		{
			this.sliceAmount -= Time.deltaTime * this.dissolveSpeed;
			// Sin(0.9) is about 0.783, so the power falls from 0.65 and drops below 0.2 once
			// sliceAmount reaches about -0.575, about 2.9 seconds at dissolveSpeed 0.2.
			this.renderer.material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f) * this.sliceAmount);
			if (this.renderer.material.GetFloat("_DissolvePower") < 0.2f)
			{
				this.dissolve = false;
			}
		}
	}

	private void Throw()
	{
		if (!this.ThrowIsLocked)
		{
			this.ThrowIsLocked = true;
			base.StartCoroutine(this.ThrowAnim());
		}
	}

	/// <summary>
	/// Spawns the projectile 1.15 seconds into the throw animation unless the enemy died meanwhile,
	/// and registers it with the game controller; the lock is held 4.15 seconds in all.
	/// </summary>
	private IEnumerator ThrowAnim()
	{
		this.anim.Play("Throw");
		yield return new WaitForSeconds(1.15f);
		if (this.AI != EnemyAI.Dying)
		{
			GameObject temp = (GameObject)UnityEngine.Object.Instantiate(this.ThrowObject, this.ThrowPosition.transform.position, Quaternion.identity);
			temp.GetComponent<ThrowObject>().DMG = this.DMG;
			this.gameController.AddShootingDownObjects(temp);
		}
		yield return new WaitForSeconds(3f);
		this.ThrowIsLocked = false;
	}

	private void Jump()
	{
		if (!this.JumpIsLocked && this.JumpToTarget > 0)
		{
			this.JumpToTarget--;
			this.JumpIsLocked = true;
			base.StartCoroutine(this.JumpAnim());
			base.StartCoroutine(this.JumpPos());
		}
	}

	/// <summary>
	/// Five seconds in all: 1.45 at normal speed, 2.15 slowed to a fifth, 1.4 normal; after the
	/// last jump the enemy switches to Atack.
	/// </summary>
	private IEnumerator JumpAnim()
	{
		this.anim.Play("Jump");
		yield return new WaitForSeconds(1.45f);
		this.anim.speed = 0.2f;
		yield return new WaitForSeconds(2.15f);
		this.anim.speed = 1f;
		yield return new WaitForSeconds(1.4f);
		this.JumpIsLocked = false;
		if (this.JumpToTarget == 0)
		{
			this.SwitchAItoAttack();
		}
	}

	/// <summary>
	/// Flight starts 1.1 seconds in and lasts 2.5 seconds; moving DistanceToJump / 2.5 per second
	/// covers DistanceToJump, while height is originalY plus twice the curve value at the fraction
	/// of flight done.
	/// </summary>
	private IEnumerator JumpPos()
	{
		float originalY = base.transform.position.y;
		yield return new WaitForSeconds(1.1f);
		float time = 0f;
		// The shadow is hidden in flight because SetOnGround is not keeping the enemy on the
		// ground.
		this.Shadow.SetActive(false);
		while (time < 2.5f)
		{
			time += Time.deltaTime;
			base.transform.position += this.DistanceToJump / 2.5f * Time.deltaTime * base.transform.TransformDirection(Vector3.forward);
			base.transform.position = new Vector3(base.transform.position.x, originalY + this.loop.Evaluate(time / 2.5f) * 2f, base.transform.position.z);
			yield return null;
		}
		this.Shadow.SetActive(true);
	}

	/// <summary>
	/// Cancelling the pending hide keeps the bar visible under repeated hits; it fades out 2
	/// seconds after the last call.
	/// </summary>
	public void ShowHp()
	{
		base.CancelInvoke("HideHp");
		iTween.FadeTo(this.HPBAR, iTween.Hash(new object[]
		{
			"alpha",
			1f,
			"time",
			0.1f
		}));
		base.Invoke("HideHp", 2f);
	}

	private void HideHp()
	{
		iTween.FadeTo(this.HPBAR, iTween.Hash(new object[]
		{
			"alpha",
			0f,
			"time",
			0.3f
		}));
	}

	private void UpdateHPBar()
	{
		// Clamps HP at zero and hides the background once the enemy is out of health.
		if (this.HP <= 0f)
		{
			this.HP = 0f;
			this.HPBarBG.SetActive(false);
		}
		if (this.HPBar != null)
		{
			// Example: MAXHP 100 and HP 25 give x scale 0.0025 and x offset -0.74 * 75 / 100 =
			// -0.555, so the bar shrinks toward one side.
			this.HPBar.transform.localScale = new Vector3(this.HP / this.MAXHP * 0.01f, 0.01f, 0.01f);
			this.HPBar.transform.localPosition = new Vector3(-0.74f * (this.MAXHP - this.HP) / this.MAXHP, this.HPBar.transform.localPosition.y, 0f);
			Vector3 toView = this.targettoview.transform.position - this.HPBAR.transform.position;
			if (toView != Vector3.zero)
			{
				Quaternion rotation = this.Player.transform.rotation;
				this.HPBAR.transform.rotation = rotation;
			}
		}
	}

	/// <summary>
	/// Yaw only: the height difference is removed so the enemy never tilts toward the target.
	/// </summary>
	private void FacetoTarget()
	{
		Vector3 toTarget = this.target.transform.position - base.transform.position;
		if (toTarget != Vector3.zero)
		{
			Vector3 forward = this.target.transform.position - base.transform.position;
			forward.y = 0f;
			Quaternion rotation = Quaternion.LookRotation(forward);
			base.transform.rotation = rotation;
		}
		if (this.bat)
		{
			// Added on top of the yaw rotation just set, so the tilt stays at 15 degrees while the
			// target is not at the same position.
			base.transform.eulerAngles = new Vector3(base.transform.eulerAngles.x + 15f, base.transform.eulerAngles.y, base.transform.eulerAngles.z);
		}
	}

	/// <summary>
	/// Enters Walk and turns toward the flattened target point.
	/// </summary>
	private void MoveForward(Vector3 target)
	{
		this.AI = EnemyAI.Walk;
		target.y = base.gameObject.transform.position.y;
		Vector3 toTarget = target - base.transform.position;
		if (toTarget != Vector3.zero)
		{
			Quaternion rotation = Quaternion.LookRotation(target - base.transform.position);
			base.transform.rotation = rotation;
		}
	}

	/// <summary>
	/// Casts forward from 0.4 units ahead; on a hit within offset, z moves back by offset minus hit
	/// distance. Example: offset 1 with a hit at 0.3 moves z by -0.7 from the cast start, a net
	/// -0.3.
	/// </summary>
	private void CorrectingPosition(float offset)
	{
		Vector3 position = base.gameObject.transform.position;
		position.z += 0.4f;
		Ray ray = new Ray(position, Vector3.forward);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit, offset))
		{
			position.z -= offset - raycastHit.distance;
			base.gameObject.transform.position = position;
			position = base.gameObject.transform.position;
			ray = new Ray(position, Vector3.right);
		}
	}

	/// <summary>
	/// Casts down from 2 units above the feet, 5 units long, so surfaces up to 3 units below are
	/// found; the railroad wins unless the ground hit is higher. The final height is the hit point
	/// plus OffsetOnGround plus 0.1.
	/// </summary>
	private void SetOnGround()
	{
		this.position = base.gameObject.transform.position;
		this.position.y += 2f;
		this.ray = new Ray(this.position, Vector3.down);
		if (this.Railroad != null && this.Railroad.Raycast(this.ray, out this.hit, 5f))
		{
			this.temp = this.hit.point;
			this.RailroadPos = this.temp;
			this.temp.y += this.OffsetOnGround + 0.1f;
			base.transform.position = this.temp;
			if (this.Ground.Raycast(this.ray, out this.hit, 5f))
			{
				this.temp = this.hit.point;
				if (this.RailroadPos.y < this.temp.y)
				{
					this.temp.y += this.OffsetOnGround + 0.1f;
					base.transform.position = this.temp;
				}
			}
		}
		else if (this.Ground.Raycast(this.ray, out this.hit, 5f))
		{
			this.temp = this.hit.point;
			this.temp.y += this.OffsetOnGround + 0.1f;
			base.transform.position = this.temp;
		}
	}

	private void AtackPoint(Vector3 target)
	{
		// Kamikaze deals damage while the state is still Atack, because AttackDmg checks it, then
		// explodes and dies. No kill rewards are credited on this path, unlike Dead.
		if (this.AttackAnim == "Kamikaze")
		{
			this.AttackDmg();
			base.gameObject.GetComponent<KamikazeController>().Explosion();
			this.AI = EnemyAI.Dying;
			base.StartCoroutine(this.Explode());
		}
		else
		{
			target.y = base.gameObject.transform.position.y;
			// Damage is delayed by AttackOffset so that it lands at the hit in the animation.
			base.Invoke("AttackDmg", this.AttackOffset);
			this.anim.speed = 1f;
			this.anim.Play("Attack");
		}
	}

	/// <summary>
	/// Damage only applies if the enemy is still in Atack when the delayed call fires, so a stunned
	/// or dying enemy deals none.
	/// </summary>
	private void AttackDmg()
	{
		if (this.AI == EnemyAI.Atack)
		{
			if (this.TargetEnum == Target.MERCENARY)
			{
				if (this.gameController.MercenaryHired != null && this.gameController.MercenaryHired.HP <= 0f)
				{
					this.TargetEnum = Target.PLAYER;
					this.target = GameObject.FindGameObjectWithTag("Player");
					this.moveto = this.target.transform.position;
					this.AI = EnemyAI.Walk;
				}
				else
				{
					this.gameController.MercenaryHired.Hit(this.DMG);
				}
			}
			else
			{
				this.Player.Hit(this.DMG);
			}
		}
	}

	/// <summary>
	/// Turns toward the flattened point and plays the idle animation.
	/// </summary>
	private void Idle(Vector3 target)
	{
		target.y = base.gameObject.transform.position.y;
		Vector3 toTarget = target - base.transform.position;
		if (toTarget != Vector3.zero)
		{
			Quaternion rotation = Quaternion.LookRotation(target - base.transform.position);
			base.transform.rotation = rotation;
		}
		this.anim.Play("Idle");
	}

	/// <summary>
	/// Armor reduces damage by a percentage unless the player has armor-piercing bullets. Example:
	/// 50 damage against ARMOR 20 leaves 50 - 10 = 40. Within 8 units of the player SmallBlood is
	/// spawned, otherwise the other particle.
	/// </summary>
	public void Hit(Vector3 pos, float dmg)
	{
		if (this.AI != EnemyAI.Dying && this.HP > 0f)
		{
			base.StartCoroutine("Blink");
			if (!this.gameController.playercontroller.ARMOR_PIERCING_BULLET)
			{
				dmg -= dmg * this.ARMOR / 100f;
			}
			this.HP -= dmg;
			if (Vector3.Distance(base.transform.position, this.gameController.playercontroller.transform.position) < 8f)
			{
				UnityEngine.Object.Instantiate(this.SmallBlood, pos, base.transform.rotation);
			}
			else
			{
				UnityEngine.Object.Instantiate(this.particle, pos, base.transform.rotation);
			}
			if (this.HP <= 0f)
			{
				this.AI = EnemyAI.Dying;
				base.StartCoroutine(this.Dead());
			}
		}
	}

	/// <summary>
	/// Same as the positioned Hit, but the effect spawns at BodyShotPlaceHolder, and only if it is
	/// set; Explode uses this overload on nearby enemies.
	/// </summary>
	public void Hit(float dmg)
	{
		if (this.AI != EnemyAI.Dying && this.HP > 0f)
		{
			base.StartCoroutine("Blink");
			if (!this.gameController.playercontroller.ARMOR_PIERCING_BULLET)
			{
				dmg -= dmg * this.ARMOR / 100f;
			}
			this.HP -= dmg;
			if (this.BodyShotPlaceHolder != null)
			{
				if (Vector3.Distance(base.transform.position, this.gameController.playercontroller.transform.position) < 8f)
				{
					UnityEngine.Object.Instantiate(this.SmallBlood, this.BodyShotPlaceHolder.transform.position, base.transform.rotation);
				}
				else
				{
					UnityEngine.Object.Instantiate(this.particle, this.BodyShotPlaceHolder.transform.position, base.transform.rotation);
				}
			}
			if (this.HP <= 0f && this.AI != EnemyAI.Dying)
			{
				this.AI = EnemyAI.Dying;
				base.StartCoroutine(this.Dead());
			}
		}
	}

	/// <summary>
	/// Stores the arguments and runs the parameterless HeadShot after time seconds.
	/// </summary>
	public void HeadShot(Vector3 pos, float dmg, float time)
	{
		this._pos = pos;
		this._dmg = dmg;
		base.Invoke("HeadShot", time);
	}

	private void HeadShot()
	{
		this.HeadShot(this._pos, this._dmg);
	}

	/// <summary>
	/// Head shots ignore armor, and Blink starts even when the enemy is already dying.
	/// </summary>
	public void HeadShot(Vector3 pos, float dmg)
	{
		base.StartCoroutine("Blink");
		if (this.AI != EnemyAI.Dying)
		{
			this.HP -= dmg;
			if (Vector3.Distance(base.transform.position, this.gameController.playercontroller.transform.position) < 8f)
			{
				UnityEngine.Object.Instantiate(this.SmallBlood, pos, base.transform.rotation);
			}
			else
			{
				UnityEngine.Object.Instantiate(this.particle, pos, base.gameObject.transform.rotation);
			}
			UnityEngine.Object.Instantiate(this.HeadShotParticle, pos, base.gameObject.transform.rotation);
			if (this.HP <= 0f)
			{
				this.AI = EnemyAI.Dying;
				base.StartCoroutine(this.HeadShotDead());
			}
		}
	}

	public void HeadShot(float dmg)
	{
		base.StartCoroutine("Blink");
		if (this.AI != EnemyAI.Dying)
		{
			this.HP -= dmg;
			if (this.HeadShotPlaceHolder != null)
			{
				UnityEngine.Object.Instantiate(this.HeadShotParticle, this.HeadShotPlaceHolder.transform.position, base.gameObject.transform.rotation);
			}
			if (this.HP <= 0f)
			{
				this.AI = EnemyAI.Dying;
				base.StartCoroutine(this.HeadShotDead());
			}
		}
	}

	/// <summary>
	/// A random delay of 0 to 0.4 seconds spreads out the deaths of enemies killed at once.
	/// </summary>
	public void InstaKill()
	{
		base.Invoke("InstaKill2", UnityEngine.Random.Range(0f, 0.4f));
	}

	private void InstaKill2()
	{
		if (this.AI == EnemyAI.Dying)
		{
			return;
		}
		this.HP = 0f;
		this.AI = EnemyAI.Dying;
		base.StartCoroutine(this.Dead());
	}

	/// <summary>
	/// Sets HP to zero outright, so any living enemy dies.
	/// </summary>
	public void Fatal(Vector3 pos)
	{
		base.StartCoroutine("Blink");
		if (this.AI != EnemyAI.Dying)
		{
			this.HP = 0f;
			UnityEngine.Object.Instantiate(this.FatalParticle, pos, base.transform.rotation);
			if (this.HP <= 0f)
			{
				this.AI = EnemyAI.Dying;
				base.StartCoroutine(this.Dead());
			}
		}
	}

	public void Kill()
	{
		if (this.AI == EnemyAI.Dying)
		{
			return;
		}
		this.HP = 0f;
		this.AI = EnemyAI.Dying;
		base.StartCoroutine(this.Dead());
	}

	/// <summary>
	/// After 5 seconds StopRetreat resumes Walk; while retreating, SwitchAItoAttack is ignored.
	/// </summary>
	public void Retreat()
	{
		if (this.AI == EnemyAI.Dying)
		{
			return;
		}
		this.AI = EnemyAI.Retreat;
		base.Invoke("StopRetreat", 5f);
	}

	private void StopRetreat()
	{
		if (this.AI == EnemyAI.Dying)
		{
			return;
		}
		this.AI = EnemyAI.Walk;
	}

	/// <summary>
	/// Frame-based flash: three frames white with _Amount 3, then red fading over four frames, then
	/// the color tint from MaterialColor.
	/// </summary>
	private IEnumerator Blink()
	{
		this.renderer.material.color = new Color(1f, 1f, 1f);
		this.renderer.material.SetFloat("_Amount", 3f);
		yield return null;
		yield return null;
		yield return null;
		this.renderer.material.color = new Color(1f, 0f, 0f);
		yield return null;
		this.renderer.material.color = new Color(0.75f, 0f, 0f);
		yield return null;
		this.renderer.material.color = new Color(0.5f, 0f, 0f);
		yield return null;
		this.renderer.material.color = new Color(0.25f, 0f, 0f);
		yield return null;
		this.renderer.material.color = this.MaterialColor;
		this.renderer.material.SetFloat("_Amount", 1f);
	}

	/// <summary>
	/// Waits one frame, then credits kill count, EXP and CashForKill NormalCoins through Unibiller.
	/// Kamikaze enemies explode instead of playing the dying animation.
	/// </summary>
	private IEnumerator Dead()
	{
		yield return null;
		this.gameController.EnemyKilled++;
		this.gameController.Exp += this.EXP;
		Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), this.CashForKill);
		if (this.AttackAnim == "Kamikaze")
		{
			base.gameObject.GetComponent<KamikazeController>().Explosion();
			this.AI = EnemyAI.Dying;
			base.StartCoroutine(this.Explode());
		}
		else
		{
			this.PlayDyingAudio();
			this.anim.speed = 1f;
			this.anim.Play("CriticalDying");
			// Sets the ground offset to 1.6, but only for enemies whose offset is above 0.2.
			if (this.OffsetOnGround > 0.2f)
			{
				this.OffsetOnGround = 1.6f;
			}
			if (this.dissolveShader != null)
			{
				this.renderer.material.shader = this.dissolveShader;
				this.renderer.material.SetColor("_DissolveEmissionColor", this.dissolveEmissionColor);
				this.renderer.material.SetFloat("_DissolveEmissionThickness", -0.05f);
				this.renderer.material.SetTexture("_DissolveTex", this.dissolvePattern);
				this.renderer.material.SetTextureOffset("_DissolveTex", new Vector2(UnityEngine.Random.Range(1f, 10f), UnityEngine.Random.Range(1f, 10f)));
				this.sliceAmount -= Time.deltaTime * this.dissolveSpeed;
				this.renderer.material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f) * this.sliceAmount);
			}
			// The dissolve starts 1 second after death, and the object is destroyed 2 seconds
			// later.
			yield return new WaitForSeconds(1f);
			this.dissolve = true;
			yield return new WaitForSeconds(2f);
			if (this.wavemanager != null)
			{
				this.wavemanager.EnemyOnMap--;
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Same rewards and dissolve as Dead, but with no frame wait, no Kamikaze branch, and the
	/// head-shot death animation.
	/// </summary>
	private IEnumerator HeadShotDead()
	{
		this.gameController.EnemyKilled++;
		this.gameController.Exp += this.EXP;
		Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), this.CashForKill);
		base.gameObject.transform.Rotate(new Vector3(0f, 0f, 0f));
		this.anim.speed = 1f;
		this.anim.Play("HeadShotDead");
		this.PlayDyingAudio();
		if (this.OffsetOnGround > 0.2f)
		{
			this.OffsetOnGround = 1.6f;
		}
		if (this.dissolveShader != null)
		{
			this.renderer.material.shader = this.dissolveShader;
			this.renderer.material.SetColor("_DissolveEmissionColor", this.dissolveEmissionColor);
			this.renderer.material.SetFloat("_DissolveEmissionThickness", -0.05f);
			this.renderer.material.SetTexture("_DissolveTex", this.dissolvePattern);
			this.renderer.material.SetTextureOffset("_DissolveTex", new Vector2(UnityEngine.Random.Range(1f, 10f), UnityEngine.Random.Range(1f, 10f)));
			this.sliceAmount -= Time.deltaTime * this.dissolveSpeed;
			this.renderer.material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f) * this.sliceAmount);
		}
		yield return new WaitForSeconds(1f);
		this.dissolve = true;
		yield return new WaitForSeconds(2f);
		if (this.wavemanager != null)
		{
			this.wavemanager.EnemyOnMap--;
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Hits every listed enemy within 5 units for DMG through Hit(float). The exploding enemy is
	/// already Dying, so its own Hit call does nothing, while a Kamikaze neighbor killed here
	/// explodes in turn through Dead.
	/// </summary>
	private IEnumerator Explode()
	{
		this.PlayDyingAudio();
		int i = 0;
		while (i < this.gameController.wavemanager.EnemysOnMap.Length)
		{
			if (this.gameController.wavemanager.EnemysOnMap[i] != null && 5f > Vector3.Distance(this.gameController.wavemanager.EnemysOnMap[i].transform.position, base.transform.position))
			{
				this.gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Hit(this.DMG);
			}
			i++;
		}
		yield return new WaitForSeconds(4f);
		if (this.wavemanager != null)
		{
			this.wavemanager.EnemyOnMap--;
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Starts the same dissolve as the death coroutines; does nothing without a dissolve shader.
	/// </summary>
	public void StartDissolveAnim()
	{
		if (this.dissolveShader != null)
		{
			this.renderer.material.shader = this.dissolveShader;
			this.renderer.material.SetColor("_DissolveEmissionColor", this.dissolveEmissionColor);
			this.renderer.material.SetFloat("_DissolveEmissionThickness", -0.05f);
			this.renderer.material.SetTexture("_DissolveTex", this.dissolvePattern);
			this.renderer.material.SetTextureOffset("_DissolveTex", new Vector2(UnityEngine.Random.Range(1f, 10f), UnityEngine.Random.Range(1f, 10f)));
			this.sliceAmount -= Time.deltaTime * this.dissolveSpeed;
			this.renderer.material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f) * this.sliceAmount);
			this.dissolve = true;
		}
	}

	/// <summary>
	/// Atack, Dying and Retreat are left unchanged; a random idle pose plays until the first attack
	/// fires.
	/// </summary>
	private void SwitchAItoAttack()
	{
		if (this.AI != EnemyAI.Atack && this.AI != EnemyAI.Dying && this.AI != EnemyAI.Retreat)
		{
			this.RandIdle();
			this.AI = EnemyAI.Atack;
		}
	}

	private void RandIdle()
	{
		// Random.Range(0, 2) returns 0 or 1.
		int idle = UnityEngine.Random.Range(0, 2);
		if (idle == 0)
		{
			this.anim.Play("Idle");
		}
		else if (idle == 1)
		{
			this.anim.Play("Calm_idle");
		}
	}

	/// <summary>
	/// The walking state set here is the weaving WalkZ.
	/// </summary>
	private void SwitchAItoWalk()
	{
		if (this.AI != EnemyAI.Dying && this.AI != EnemyAI.Retreat)
		{
			this.AI = EnemyAI.WalkZ;
		}
	}

	private void SwitchAItoStop()
	{
		if (this.AI != EnemyAI.Dying)
		{
			this.AI = EnemyAI.Stop;
		}
	}

	private void SwitchAItoDying()
	{
		this.AI = EnemyAI.Dying;
	}

	/// <summary>
	/// A new stun saves the current state to restore later; one during a stun only extends it by a
	/// second.
	/// </summary>
	public void StartStun()
	{
		if (this.AI != EnemyAI.Dying)
		{
			UnityEngine.Object.Instantiate(this.StunParticle, base.transform.position, base.transform.rotation);
			if (this.AI != EnemyAI.Hited)
			{
				this.anim.Play("Stun");
				this.TempAIForHited = this.AI;
				this.AI = EnemyAI.Hited;
			}
			else
			{
				this.HitedTime += 1f;
			}
		}
	}

	/// <summary>
	/// Needs gameController set, which is why Start calls it only outside the intro scene. Base
	/// stats come from EnemysData by type and color; KillBoss mode adds the boss-mission bonuses
	/// and other modes the normal-mission ones.
	/// </summary>
	public void EnemysStatsInit()
	{
		this.MAXHP = EnemysData.GetEnemyHP(this.enemysNormalType, this.EnemyColor);
		if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
		{
			this.MAXHP += BossMissionsData.GetMissionHPBonus(this.gameController.Mission);
		}
		else
		{
			this.MAXHP += MissionData.GetMissionHPBonus(this.gameController.Mission);
		}
		this.HP = this.MAXHP;
		this.ATACKDELAY = EnemysData.GetEnemyATACKDEALAY(this.enemysNormalType, this.EnemyColor);
		this.TimeToAttack = this.ATACKDELAY;
		this.TIMETOTARGET = EnemysData.GetEnemySPD(this.enemysNormalType, this.EnemyColor);
		if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
		{
			this.TIMETOTARGET += BossMissionsData.GetMissionSPDBonus(this.gameController.Mission);
		}
		else
		{
			this.TIMETOTARGET += MissionData.GetMissionSPDBonus(this.gameController.Mission);
		}
		if (this.AI == EnemyAI.WalkZ)
		{
			// Weaving enemies get 1.5 times as long to reach the target.
			this.TIMETOTARGET *= 1.5f;
		}
		this.CashForKill = EnemysData.GetEnemySilverForKill(this.enemysNormalType, this.EnemyColor);
		if (this.gameController.playercontroller.DOUBLE_CASH)
		{
			this.CashForKill *= 2;
		}
		if (this.gameController.MercenaryHired != null && this.gameController.MercenaryHired.mercenaryEnumSkill == MercenaryEnumSkill.EXTRA_CASH)
		{
			// Example: 16 cash doubled to 32 with a 25 percent skill gives 32 + 8 = 40; the cast
			// to int truncates the bonus.
			this.CashForKill += (int)(this.CashForKill * this.gameController.MercenaryHired.SkillPower / 100f);
		}
		this.EXP = EnemysData.GetEnemyEXP(this.enemysNormalType, this.EnemyColor);
		if (this.gameController.playercontroller.DOUBLE_EXPERIENCE)
		{
			this.EXP *= 2;
		}
		this.DMG = EnemysData.GetEnemyDMG(this.enemysNormalType, this.EnemyColor);
		if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
		{
			this.DMG += BossMissionsData.GetMissionDMGBonus(this.gameController.Mission);
		}
		else
		{
			this.DMG += MissionData.GetMissionDMGBonus(this.gameController.Mission);
		}
		this.ARMOR = EnemysData.GetEnemyARMOR(this.enemysNormalType, this.EnemyColor);
	}
}
