/*
 * Holds one wave's enemy prefabs, chosen at construction and handed out in order. Each slot is
 * filled by a weighted random roll over nine tier weights, taken from BossMissionsData in KillBoss
 * mode or MissionData otherwise. The chosen tier indexes WaveManagerv2.Instance.Enemys, so that
 * instance must be set before any Wavev2 is built. TakeEnemy advances a private counter and
 * returns null once the wave is used up, which WaveManagerv2 treats as the end of the wave.
 */
using UnityEngine;

[System.Serializable]
public class Wavev2
{
	/// <summary>
	/// Holds prefab references rather than spawned objects; the same prefab can appear in several
	/// slots.
	/// </summary>
	public GameObject[] Enemys;

	/// <summary>
	/// Index of the next slot TakeEnemy returns; it starts at 0 and only increases.
	/// </summary>
	private int EnemysCounter;

	/// <summary>
	/// Selects which data class supplies the tier weights.
	/// </summary>
	private GameModeEnum Gamemode;

	/// <summary>
	/// Fills every slot with RandEnemy; a size of 0 gives an empty wave, so the first TakeEnemy
	/// call returns null.
	/// </summary>
	public Wavev2(int enemys, int mission, GameModeEnum gamemode)
	{
		Gamemode = gamemode;
		Enemys = new GameObject[enemys];
		for (int i = 0; i < Enemys.Length; i++)
		{
			Enemys[i] = RandEnemy(mission);
		}
	}

	/// <summary>
	/// Fills slots exactly as the three-argument constructor does; WaveManagerv2 calls this
	/// overload for the final wave of each set.
	/// </summary>
	public Wavev2(int enemys, int mission, bool alert, GameModeEnum gamemode)
	{
		Gamemode = gamemode;
		Enemys = new GameObject[enemys];
		for (int i = 0; i < Enemys.Length; i++)
		{
			Enemys[i] = RandEnemy(mission);
		}
	}

	/// <summary>
	/// Sums the same nine tier weights and rolls an integer from 1 to the total; the first five
	/// tiers are matched by the cumulative subtraction described on RandEnemy.
	/// </summary>
	public GameObject RandAlertEnemy(int mission)
	{
		int totalChance = 0;
		if (Gamemode == GameModeEnum.KillBoss)
		{
			totalChance += BossMissionsData.GetT1Chance(mission);
			totalChance += BossMissionsData.GetT2Chance(mission);
			totalChance += BossMissionsData.GetT3Chance(mission);
			totalChance += BossMissionsData.GetT4Chance(mission);
			totalChance += BossMissionsData.GetT5Chance(mission);
			totalChance += BossMissionsData.GetT6Chance(mission);
			totalChance += BossMissionsData.GetT7Chance(mission);
			totalChance += BossMissionsData.GetT8Chance(mission);
			totalChance += BossMissionsData.GetT9Chance(mission);
			int roll = Random.Range(1, totalChance + 1);
			if (roll <= BossMissionsData.GetT1Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[0];
			}
			roll -= BossMissionsData.GetT1Chance(mission);
			if (roll <= BossMissionsData.GetT2Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[1];
			}
			roll -= BossMissionsData.GetT2Chance(mission);
			if (roll <= BossMissionsData.GetT3Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[2];
			}
			roll -= BossMissionsData.GetT3Chance(mission);
			if (roll <= BossMissionsData.GetT4Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[3];
			}
			roll -= BossMissionsData.GetT4Chance(mission);
			if (roll <= BossMissionsData.GetT5Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[4];
			}
			if (roll <= BossMissionsData.GetT6Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[5];
			}
			if (roll <= BossMissionsData.GetT7Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[6];
			}
			if (roll <= BossMissionsData.GetT8Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[7];
			}
			if (roll <= BossMissionsData.GetT9Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[8];
			}
		}
		else
		{
			totalChance += MissionData.GetT1Chance(mission);
			totalChance += MissionData.GetT2Chance(mission);
			totalChance += MissionData.GetT3Chance(mission);
			totalChance += MissionData.GetT4Chance(mission);
			totalChance += MissionData.GetT5Chance(mission);
			totalChance += MissionData.GetT6Chance(mission);
			totalChance += MissionData.GetT7Chance(mission);
			totalChance += MissionData.GetT8Chance(mission);
			totalChance += MissionData.GetT9Chance(mission);
			int roll = Random.Range(1, totalChance + 1);
			if (roll <= MissionData.GetT1Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[0];
			}
			roll -= MissionData.GetT1Chance(mission);
			if (roll <= MissionData.GetT2Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[1];
			}
			roll -= MissionData.GetT2Chance(mission);
			if (roll <= MissionData.GetT3Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[2];
			}
			roll -= MissionData.GetT3Chance(mission);
			if (roll <= MissionData.GetT4Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[3];
			}
			roll -= MissionData.GetT4Chance(mission);
			if (roll <= MissionData.GetT5Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[4];
			}
			if (roll <= MissionData.GetT6Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[5];
			}
			if (roll <= MissionData.GetT7Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[6];
			}
			if (roll <= MissionData.GetT8Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[7];
			}
			if (roll <= MissionData.GetT9Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[8];
			}
		}
		return null;
	}

	/// <summary>
	/// Weighted pick: the total is the sum of the nine tier weights and the roll runs from 1 to
	/// total (the int Random.Range max is exclusive, hence + 1). Each tier in turn claims the roll
	/// if it fits within its weight; otherwise that weight is subtracted. Example: weights 5, 3, 2,
	/// rest 0, total 10, roll 7: 7 &gt; 5 leaves 2, and 2 &lt;= 3 picks Enemys[1]. The roll stays
	/// at least 1, so a zero weight never claims it; if all weights are 0 the roll is 1, nothing
	/// matches and null is returned.
	/// </summary>
	public GameObject RandEnemy(int mission)
	{
		int totalChance = 0;
		if (Gamemode == GameModeEnum.KillBoss)
		{
			totalChance += BossMissionsData.GetT1Chance(mission);
			totalChance += BossMissionsData.GetT2Chance(mission);
			totalChance += BossMissionsData.GetT3Chance(mission);
			totalChance += BossMissionsData.GetT4Chance(mission);
			totalChance += BossMissionsData.GetT5Chance(mission);
			totalChance += BossMissionsData.GetT6Chance(mission);
			totalChance += BossMissionsData.GetT7Chance(mission);
			totalChance += BossMissionsData.GetT8Chance(mission);
			totalChance += BossMissionsData.GetT9Chance(mission);
			int roll = Random.Range(1, totalChance + 1);
			if (roll <= BossMissionsData.GetT1Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[0];
			}
			roll -= BossMissionsData.GetT1Chance(mission);
			if (roll <= BossMissionsData.GetT2Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[1];
			}
			roll -= BossMissionsData.GetT2Chance(mission);
			if (roll <= BossMissionsData.GetT3Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[2];
			}
			roll -= BossMissionsData.GetT3Chance(mission);
			if (roll <= BossMissionsData.GetT4Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[3];
			}
			roll -= BossMissionsData.GetT4Chance(mission);
			if (roll <= BossMissionsData.GetT5Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[4];
			}
			roll -= BossMissionsData.GetT5Chance(mission);
			if (roll <= BossMissionsData.GetT6Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[5];
			}
			roll -= BossMissionsData.GetT6Chance(mission);
			if (roll <= BossMissionsData.GetT7Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[6];
			}
			roll -= BossMissionsData.GetT7Chance(mission);
			if (roll <= BossMissionsData.GetT8Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[7];
			}
			roll -= BossMissionsData.GetT8Chance(mission);
			if (roll <= BossMissionsData.GetT9Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[8];
			}
			roll -= BossMissionsData.GetT9Chance(mission);
		}
		else
		{
			totalChance += MissionData.GetT1Chance(mission);
			totalChance += MissionData.GetT2Chance(mission);
			totalChance += MissionData.GetT3Chance(mission);
			totalChance += MissionData.GetT4Chance(mission);
			totalChance += MissionData.GetT5Chance(mission);
			totalChance += MissionData.GetT6Chance(mission);
			totalChance += MissionData.GetT7Chance(mission);
			totalChance += MissionData.GetT8Chance(mission);
			totalChance += MissionData.GetT9Chance(mission);
			int roll = Random.Range(1, totalChance + 1);
			if (roll <= MissionData.GetT1Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[0];
			}
			roll -= MissionData.GetT1Chance(mission);
			if (roll <= MissionData.GetT2Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[1];
			}
			roll -= MissionData.GetT2Chance(mission);
			if (roll <= MissionData.GetT3Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[2];
			}
			roll -= MissionData.GetT3Chance(mission);
			if (roll <= MissionData.GetT4Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[3];
			}
			roll -= MissionData.GetT4Chance(mission);
			if (roll <= MissionData.GetT5Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[4];
			}
			roll -= MissionData.GetT5Chance(mission);
			if (roll <= MissionData.GetT6Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[5];
			}
			roll -= MissionData.GetT6Chance(mission);
			if (roll <= MissionData.GetT7Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[6];
			}
			roll -= MissionData.GetT7Chance(mission);
			if (roll <= MissionData.GetT8Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[7];
			}
			roll -= MissionData.GetT8Chance(mission);
			if (roll <= MissionData.GetT9Chance(mission))
			{
				return WaveManagerv2.Instance.Enemys[8];
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the next prefab and advances the counter, or returns null without advancing once
	/// every slot has been taken.
	/// </summary>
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
