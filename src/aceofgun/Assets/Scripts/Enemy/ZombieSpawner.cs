/*
 * A spawn point that instantiates enemy prefabs at its own position and rotation, then randomizes
 * each copy's color and AI through its EnemyController. Weights come from BossMissionsData and
 * BossMissionAIData in KillBoss mode, or from MissionData and AIData otherwise. They are keyed by
 * the static MissionData.MissionToRun and GameModeToRun, not by any caller's mission. Each spawn
 * sets LockTime to SpawnTime; Update counts it down and IsReady reports when it has run out.
 */
using UnityEngine;

public class ZombieSpawner : MonoBehaviour
{
	/// <summary>
	/// Cooldown in seconds, copied into LockTime on every spawn.
	/// </summary>
	public float SpawnTime;

	/// <summary>
	/// Remaining cooldown; it can end slightly below 0 because Update subtracts a whole frame's
	/// delta.
	/// </summary>
	private float LockTime;

	private void Start()
	{
		// Hides this object's own renderer so the spawn marker is not drawn during play.
		renderer.enabled = false;
	}

	private void Update()
	{
		if (LockTime > 0f)
		{
			LockTime -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Integer weighted pick over five colors in the order Normal, Green, Yellow, Violet, Red,
	/// using cumulative subtraction. Example: weights 6, 2, 1, 1, 0, total 10, roll 9: 9 &gt; 6
	/// leaves 3, 3 &gt; 2 leaves 1, and 1 &lt;= 1 picks Yellow. If every weight is 0 the roll is 1,
	/// nothing matches and the prefab's own color is kept. The object must carry an
	/// EnemyController.
	/// </summary>
	private GameObject RandColor(GameObject e)
	{
		int totalChance = 0;
		if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
		{
			totalChance += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
			totalChance += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
			totalChance += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
			totalChance += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
			totalChance += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
			int roll = Random.Range(1, totalChance + 1);
			if (roll <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Normal;
				return e;
			}
			roll -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
			if (roll <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Green;
				return e;
			}
			roll -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
			if (roll <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Yellow;
				return e;
			}
			roll -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
			if (roll <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Violet;
				return e;
			}
			roll -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
			if (roll <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Red;
				return e;
			}
			roll -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
		}
		else
		{
			totalChance += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
			totalChance += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
			totalChance += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
			totalChance += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
			totalChance += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
			int roll = Random.Range(1, totalChance + 1);
			if (roll <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Normal;
				return e;
			}
			roll -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
			if (roll <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Green;
				return e;
			}
			roll -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
			if (roll <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Yellow;
				return e;
			}
			roll -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
			if (roll <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Violet;
				return e;
			}
			roll -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
			if (roll <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Red;
				return e;
			}
			roll -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
		}
		return e;
	}

	/// <summary>
	/// Two-stage float pick: first normal against special movement, then a variant within the
	/// chosen group. Random.Range on floats includes both ends, and a roll exactly equal to the
	/// normal weight counts as normal in both modes. If no branch matches, the AI value copied from
	/// the prefab stays.
	/// </summary>
	private GameObject RandAI(GameObject e)
	{
		float totalChance = 0f;
		float roll;
		if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
		{
			totalChance += BossMissionAIData.GetAINormalMoveChance(MissionData.MissionToRun);
			totalChance += BossMissionAIData.GetAISpecialMoveChance(MissionData.MissionToRun);
			roll = Random.Range(0f, totalChance);
			// In KillBoss mode an enemy whose ID is 4 always takes the normal branch, whatever the
			// roll.
			if (roll <= BossMissionAIData.GetAINormalMoveChance(MissionData.MissionToRun) || e.GetComponent<EnemyController>().ID == 4)
			{
				totalChance = 0f;
				totalChance += BossMissionAIData.GetAIWalkChance(MissionData.MissionToRun);
				totalChance += BossMissionAIData.GetAIWalkZChance(MissionData.MissionToRun);
				roll = Random.Range(0f, totalChance);
				if (roll <= BossMissionAIData.GetAIWalkChance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Walk;
				}
				else
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.WalkZ;
				}
			}
			else
			{
				// The boss order is Jump1, Jump2, Jump3, then Throw; each jump option also sets
				// JumpToTarget to its hop count.
				totalChance = 0f;
				totalChance += BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun);
				totalChance += BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun);
				totalChance += BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun);
				totalChance += BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun);
				roll = Random.Range(0f, totalChance);
				if (roll <= BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
					e.GetComponent<EnemyController>().JumpToTarget = 1;
					return e;
				}
				roll -= BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun);
				if (roll <= BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
					e.GetComponent<EnemyController>().JumpToTarget = 2;
					return e;
				}
				roll -= BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun);
				if (roll <= BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
					e.GetComponent<EnemyController>().JumpToTarget = 3;
					return e;
				}
				roll -= BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun);
				if (roll <= BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Throw;
				}
				else
				{
					roll -= BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun);
				}
			}
		}
		else
		{
			totalChance += AIData.GetAINormalMoveChance(MissionData.MissionToRun);
			totalChance += AIData.GetAISpecialMoveChance(MissionData.MissionToRun);
			roll = Random.Range(0f, totalChance);
			// Non-boss mode tests for the special branch first and puts Throw ahead of the jumps,
			// the reverse of the boss order.
			if (roll > AIData.GetAINormalMoveChance(MissionData.MissionToRun))
			{
				totalChance = 0f;
				totalChance += AIData.GetAIThrowChance(MissionData.MissionToRun);
				totalChance += AIData.GetAIJump1Chance(MissionData.MissionToRun);
				totalChance += AIData.GetAIJump2Chance(MissionData.MissionToRun);
				totalChance += AIData.GetAIJump3Chance(MissionData.MissionToRun);
				// Example: throw 2, jump1 1, jump2 1, jump3 0, total 4, roll 2.5: 2.5 > 2 leaves
				// 0.5, and 0.5 <= 1 sets Jump with JumpToTarget 1.
				roll = Random.Range(0f, totalChance);
				if (roll <= AIData.GetAIThrowChance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Throw;
				}
				else
				{
					roll -= AIData.GetAIThrowChance(MissionData.MissionToRun);
					if (roll <= AIData.GetAIJump1Chance(MissionData.MissionToRun))
					{
						e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
						e.GetComponent<EnemyController>().JumpToTarget = 1;
						return e;
					}
					roll -= AIData.GetAIJump1Chance(MissionData.MissionToRun);
					if (roll <= AIData.GetAIJump2Chance(MissionData.MissionToRun))
					{
						e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
						e.GetComponent<EnemyController>().JumpToTarget = 2;
						return e;
					}
					roll -= AIData.GetAIJump2Chance(MissionData.MissionToRun);
					if (roll <= AIData.GetAIJump3Chance(MissionData.MissionToRun))
					{
						e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
						e.GetComponent<EnemyController>().JumpToTarget = 3;
						return e;
					}
					roll -= AIData.GetAIJump3Chance(MissionData.MissionToRun);
				}
			}
			else
			{
				totalChance = 0f;
				totalChance += AIData.GetAIWalkChance(MissionData.MissionToRun);
				totalChance += AIData.GetAIWalkZChance(MissionData.MissionToRun);
				roll = Random.Range(0f, totalChance);
				if (roll <= AIData.GetAIWalkChance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Walk;
				}
				else
				{
					roll -= AIData.GetAIWalkChance(MissionData.MissionToRun);
					if (roll <= AIData.GetAIWalkZChance(MissionData.MissionToRun))
					{
						e.GetComponent<EnemyController>().AI = EnemyAI.WalkZ;
					}
					else
					{
						roll -= AIData.GetAIWalkZChance(MissionData.MissionToRun);
					}
				}
			}
		}
		return e;
	}

	/// <summary>
	/// Spawns whatever IsReady reports, so the cooldown only affects callers that check it. Color
	/// is rolled before AI, and the same instance is returned.
	/// </summary>
	public GameObject Spawn(GameObject enemy)
	{
		GameObject zombie = (GameObject)Object.Instantiate(enemy, gameObject.transform.position, gameObject.transform.rotation);
		LockTime = SpawnTime;
		zombie = RandColor(zombie);
		return RandAI(zombie);
	}

	/// <summary>
	/// True once the cooldown has run out or when it was never started.
	/// </summary>
	public bool IsReady()
	{
		return LockTime <= 0f;
	}
}
