using UnityEngine;

[System.Serializable]
public class Wavev2
{
	public GameObject[] Enemys;

	private int EnemysCounter;

	private GameModeEnum Gamemode;

	public Wavev2(int enemys, int mission, GameModeEnum gamemode)
	{
		Gamemode = gamemode;
		Enemys = new GameObject[enemys];
		for (int i = 0; i < Enemys.Length; i++)
		{
			Enemys[i] = RandEnemy(mission);
		}
	}

	public Wavev2(int enemys, int mission, bool alert, GameModeEnum gamemode)
	{
		Gamemode = gamemode;
		Enemys = new GameObject[enemys];
		for (int i = 0; i < Enemys.Length; i++)
		{
			Enemys[i] = RandEnemy(mission);
		}
	}

	public GameObject RandAlertEnemy(int mission)
	{
		int num = 0;
		if (Gamemode == GameModeEnum.KillBoss)
		{
			num += BossMissionsData.GetT1Chance(mission);
			num += BossMissionsData.GetT2Chance(mission);
			num += BossMissionsData.GetT3Chance(mission);
			num += BossMissionsData.GetT4Chance(mission);
			num += BossMissionsData.GetT5Chance(mission);
			num += BossMissionsData.GetT6Chance(mission);
			num += BossMissionsData.GetT7Chance(mission);
			num += BossMissionsData.GetT8Chance(mission);
			num += BossMissionsData.GetT9Chance(mission);
			int num2 = Random.Range(1, num + 1);
			if (num2 <= BossMissionsData.GetT1Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[0];
			}
			num2 -= BossMissionsData.GetT1Chance(mission);
			if (num2 <= BossMissionsData.GetT2Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[1];
			}
			num2 -= BossMissionsData.GetT2Chance(mission);
			if (num2 <= BossMissionsData.GetT3Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[2];
			}
			num2 -= BossMissionsData.GetT3Chance(mission);
			if (num2 <= BossMissionsData.GetT4Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[3];
			}
			num2 -= BossMissionsData.GetT4Chance(mission);
			if (num2 <= BossMissionsData.GetT5Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[4];
			}
			if (num2 <= BossMissionsData.GetT6Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[5];
			}
			if (num2 <= BossMissionsData.GetT7Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[6];
			}
			if (num2 <= BossMissionsData.GetT8Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[7];
			}
			if (num2 <= BossMissionsData.GetT9Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[8];
			}
		}
		else
		{
			num += MissionData.GetT1Chance(mission);
			num += MissionData.GetT2Chance(mission);
			num += MissionData.GetT3Chance(mission);
			num += MissionData.GetT4Chance(mission);
			num += MissionData.GetT5Chance(mission);
			num += MissionData.GetT6Chance(mission);
			num += MissionData.GetT7Chance(mission);
			num += MissionData.GetT8Chance(mission);
			num += MissionData.GetT9Chance(mission);
			int num3 = Random.Range(1, num + 1);
			if (num3 <= MissionData.GetT1Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[0];
			}
			num3 -= MissionData.GetT1Chance(mission);
			if (num3 <= MissionData.GetT2Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[1];
			}
			num3 -= MissionData.GetT2Chance(mission);
			if (num3 <= MissionData.GetT3Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[2];
			}
			num3 -= MissionData.GetT3Chance(mission);
			if (num3 <= MissionData.GetT4Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[3];
			}
			num3 -= MissionData.GetT4Chance(mission);
			if (num3 <= MissionData.GetT5Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[4];
			}
			if (num3 <= MissionData.GetT6Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[5];
			}
			if (num3 <= MissionData.GetT7Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[6];
			}
			if (num3 <= MissionData.GetT8Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[7];
			}
			if (num3 <= MissionData.GetT9Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[8];
			}
		}
		return null;
	}

	public GameObject RandEnemy(int mission)
	{
		int num = 0;
		if (Gamemode == GameModeEnum.KillBoss)
		{
			num += BossMissionsData.GetT1Chance(mission);
			num += BossMissionsData.GetT2Chance(mission);
			num += BossMissionsData.GetT3Chance(mission);
			num += BossMissionsData.GetT4Chance(mission);
			num += BossMissionsData.GetT5Chance(mission);
			num += BossMissionsData.GetT6Chance(mission);
			num += BossMissionsData.GetT7Chance(mission);
			num += BossMissionsData.GetT8Chance(mission);
			num += BossMissionsData.GetT9Chance(mission);
			int num2 = Random.Range(1, num + 1);
			if (num2 <= BossMissionsData.GetT1Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[0];
			}
			num2 -= BossMissionsData.GetT1Chance(mission);
			if (num2 <= BossMissionsData.GetT2Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[1];
			}
			num2 -= BossMissionsData.GetT2Chance(mission);
			if (num2 <= BossMissionsData.GetT3Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[2];
			}
			num2 -= BossMissionsData.GetT3Chance(mission);
			if (num2 <= BossMissionsData.GetT4Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[3];
			}
			num2 -= BossMissionsData.GetT4Chance(mission);
			if (num2 <= BossMissionsData.GetT5Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[4];
			}
			num2 -= BossMissionsData.GetT5Chance(mission);
			if (num2 <= BossMissionsData.GetT6Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[5];
			}
			num2 -= BossMissionsData.GetT6Chance(mission);
			if (num2 <= BossMissionsData.GetT7Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[6];
			}
			num2 -= BossMissionsData.GetT7Chance(mission);
			if (num2 <= BossMissionsData.GetT8Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[7];
			}
			num2 -= BossMissionsData.GetT8Chance(mission);
			if (num2 <= BossMissionsData.GetT9Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[8];
			}
			num2 -= BossMissionsData.GetT9Chance(mission);
		}
		else
		{
			num += MissionData.GetT1Chance(mission);
			num += MissionData.GetT2Chance(mission);
			num += MissionData.GetT3Chance(mission);
			num += MissionData.GetT4Chance(mission);
			num += MissionData.GetT5Chance(mission);
			num += MissionData.GetT6Chance(mission);
			num += MissionData.GetT7Chance(mission);
			num += MissionData.GetT8Chance(mission);
			num += MissionData.GetT9Chance(mission);
			int num3 = Random.Range(1, num + 1);
			if (num3 <= MissionData.GetT1Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[0];
			}
			num3 -= MissionData.GetT1Chance(mission);
			if (num3 <= MissionData.GetT2Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[1];
			}
			num3 -= MissionData.GetT2Chance(mission);
			if (num3 <= MissionData.GetT3Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[2];
			}
			num3 -= MissionData.GetT3Chance(mission);
			if (num3 <= MissionData.GetT4Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[3];
			}
			num3 -= MissionData.GetT4Chance(mission);
			if (num3 <= MissionData.GetT5Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[4];
			}
			num3 -= MissionData.GetT5Chance(mission);
			if (num3 <= MissionData.GetT6Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[5];
			}
			num3 -= MissionData.GetT6Chance(mission);
			if (num3 <= MissionData.GetT7Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[6];
			}
			num3 -= MissionData.GetT7Chance(mission);
			if (num3 <= MissionData.GetT8Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[7];
			}
			num3 -= MissionData.GetT8Chance(mission);
			if (num3 <= MissionData.GetT9Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[8];
			}
		}
		return null;
	}

	public GameObject TakeEnemy()
	{
		GameObject result = null;
		if (EnemysCounter < Enemys.Length)
		{
			result = Enemys[EnemysCounter];
			EnemysCounter++;
		}
		return result;
	}
}
