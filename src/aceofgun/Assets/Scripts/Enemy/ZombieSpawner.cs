using UnityEngine;

public class ZombieSpawner : MonoBehaviour
{
	public float SpawnTime;

	private float LockTime;

	private void Start()
	{
		renderer.enabled = false;
	}

	private void Update()
	{
		if (LockTime > 0f)
		{
			LockTime -= Time.deltaTime;
		}
	}

	private GameObject RandColor(GameObject e)
	{
		int num = 0;
		if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
		{
			num += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
			num += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
			num += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
			num += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
			num += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
			int num2 = Random.Range(1, num + 1);
			if (num2 <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Normal;
				return e;
			}
			num2 -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
			if (num2 <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Green;
				return e;
			}
			num2 -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
			if (num2 <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Yellow;
				return e;
			}
			num2 -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
			if (num2 <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Violet;
				return e;
			}
			num2 -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
			if (num2 <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Red;
				return e;
			}
			num2 -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
		}
		else
		{
			num += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
			num += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
			num += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
			num += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
			num += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
			int num3 = Random.Range(1, num + 1);
			if (num3 <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Normal;
				return e;
			}
			num3 -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
			if (num3 <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Green;
				return e;
			}
			num3 -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
			if (num3 <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Yellow;
				return e;
			}
			num3 -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
			if (num3 <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Violet;
				return e;
			}
			num3 -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
			if (num3 <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red))
			{
				e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Red;
				return e;
			}
			num3 -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
		}
		return e;
	}

	private GameObject RandAI(GameObject e)
	{
		float num = 0f;
		float num2;
		if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
		{
			num += BossMissionAIData.GetAINormalMoveChance(MissionData.MissionToRun);
			num += BossMissionAIData.GetAISpecialMoveChance(MissionData.MissionToRun);
			num2 = Random.Range(0f, num);
			if (num2 <= BossMissionAIData.GetAINormalMoveChance(MissionData.MissionToRun) || e.GetComponent<EnemyController>().ID == 4)
			{
				num = 0f;
				num += BossMissionAIData.GetAIWalkChance(MissionData.MissionToRun);
				num += BossMissionAIData.GetAIWalkZChance(MissionData.MissionToRun);
				num2 = Random.Range(0f, num);
				if (num2 <= BossMissionAIData.GetAIWalkChance(MissionData.MissionToRun))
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
				num = 0f;
				num += BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun);
				num += BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun);
				num += BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun);
				num += BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun);
				num2 = Random.Range(0f, num);
				if (num2 <= BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
					e.GetComponent<EnemyController>().JumpToTarget = 1;
					return e;
				}
				num2 -= BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun);
				if (num2 <= BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
					e.GetComponent<EnemyController>().JumpToTarget = 2;
					return e;
				}
				num2 -= BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun);
				if (num2 <= BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
					e.GetComponent<EnemyController>().JumpToTarget = 3;
					return e;
				}
				num2 -= BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun);
				if (num2 <= BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Throw;
				}
				else
				{
					num2 -= BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun);
				}
			}
		}
		else
		{
			num += AIData.GetAINormalMoveChance(MissionData.MissionToRun);
			num += AIData.GetAISpecialMoveChance(MissionData.MissionToRun);
			num2 = Random.Range(0f, num);
			if (num2 > AIData.GetAINormalMoveChance(MissionData.MissionToRun))
			{
				num = 0f;
				num += AIData.GetAIThrowChance(MissionData.MissionToRun);
				num += AIData.GetAIJump1Chance(MissionData.MissionToRun);
				num += AIData.GetAIJump2Chance(MissionData.MissionToRun);
				num += AIData.GetAIJump3Chance(MissionData.MissionToRun);
				num2 = Random.Range(0f, num);
				if (num2 <= AIData.GetAIThrowChance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Throw;
				}
				else
				{
					num2 -= AIData.GetAIThrowChance(MissionData.MissionToRun);
					if (num2 <= AIData.GetAIJump1Chance(MissionData.MissionToRun))
					{
						e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
						e.GetComponent<EnemyController>().JumpToTarget = 1;
						return e;
					}
					num2 -= AIData.GetAIJump1Chance(MissionData.MissionToRun);
					if (num2 <= AIData.GetAIJump2Chance(MissionData.MissionToRun))
					{
						e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
						e.GetComponent<EnemyController>().JumpToTarget = 2;
						return e;
					}
					num2 -= AIData.GetAIJump2Chance(MissionData.MissionToRun);
					if (num2 <= AIData.GetAIJump3Chance(MissionData.MissionToRun))
					{
						e.GetComponent<EnemyController>().AI = EnemyAI.Jump;
						e.GetComponent<EnemyController>().JumpToTarget = 3;
						return e;
					}
					num2 -= AIData.GetAIJump3Chance(MissionData.MissionToRun);
				}
			}
			else
			{
				num = 0f;
				num += AIData.GetAIWalkChance(MissionData.MissionToRun);
				num += AIData.GetAIWalkZChance(MissionData.MissionToRun);
				num2 = Random.Range(0f, num);
				if (num2 <= AIData.GetAIWalkChance(MissionData.MissionToRun))
				{
					e.GetComponent<EnemyController>().AI = EnemyAI.Walk;
				}
				else
				{
					num2 -= AIData.GetAIWalkChance(MissionData.MissionToRun);
					if (num2 <= AIData.GetAIWalkZChance(MissionData.MissionToRun))
					{
						e.GetComponent<EnemyController>().AI = EnemyAI.WalkZ;
					}
					else
					{
						num2 -= AIData.GetAIWalkZChance(MissionData.MissionToRun);
					}
				}
			}
		}
		return e;
	}

	public GameObject Spawn(GameObject enemy)
	{
		GameObject zombie = (GameObject)Object.Instantiate(enemy, gameObject.transform.position, gameObject.transform.rotation);
		LockTime = SpawnTime;
		zombie = RandColor(zombie);
		return RandAI(zombie);
	}

	public bool IsReady()
	{
		return LockTime <= 0f;
	}
}
