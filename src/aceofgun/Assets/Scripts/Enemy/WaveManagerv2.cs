/*
 * Runs endless enemy waves for the current mission. Init publishes the static Instance and loads
 * wave sizes, spawn tempos and countdowns from BossMissionsData in KillBoss mode or MissionData
 * otherwise. WaveRand then builds a set of normal Wavev2 waves followed by one alert wave. The
 * self-restarting SpawnEnemy coroutine pulls enemies from the current wave, caps how many are
 * alive, and hands each to ZombieSpawner objects in round-robin order. When a wave runs dry it
 * waits for the map to clear and for NextWave's countdown, and it rebuilds the whole set after the
 * alert wave.
 */
using System.Collections;
using UnityEngine;

public class WaveManagerv2 : MonoBehaviour
{
	public GameController gameController;

	public int Mission = 1;

	public int MaxEnemysOnMap = 20;

	private int enemyonmap;

	public ZombieSpawner[] Spawners;

	public Wavev2[] Waves;

	private int waveindex;

	private int spawnindex;

	public GameObject[] Enemys;

	public GameObject[] EnemysOnMap;

	/// <summary>
	/// Set in Init before WaveRand runs, because the Wavev2 constructors read Instance.Enemys while
	/// they build waves.
	/// </summary>
	public static WaveManagerv2 Instance;

	public static float spawntime = 1f;

	public static float wavetime = 1f;

	private float NorRespTime = 1f;

	private int MinNormWav;

	private int MaxNormWav;

	private int MinNorZ;

	private int MaxNorZ;

	private int MinAlertZ;

	private int MaxAlertZ;

	private float NormalCountDown = 3f;

	private float AlertRespTime = 0.2f;

	private float AlertCountDown = 1.5f;

	private int NorFal;

	public Wavev2[] NorWave;

	/// <summary>
	/// Clamped so that decrements stop at 0; SpawnEnemy compares it with MaxEnemysOnMap and waits
	/// for it to reach 0 between waves.
	/// </summary>
	public int EnemyOnMap
	{
		get
		{
			return enemyonmap;
		}
		set
		{
			enemyonmap = value;
			if (enemyonmap < 0)
			{
				enemyonmap = 0;
			}
		}
	}

	private void Start()
	{
		Init();
		WaveRand();
		EnemysOnMap = new GameObject[MaxEnemysOnMap];
		this.StartCoroutine(SpawnEnemy);
		Invoke("WalkSoundStart", 2f);
	}

	/// <summary>
	/// Picks a random slot of EnemysOnMap. An occupied slot plays that enemy's walk audio and
	/// schedules the next call in 1.5 s; an empty slot retries in 0.5 s.
	/// </summary>
	public void WalkSoundStart()
	{
		int index = Random.Range(0, EnemysOnMap.Length);
		if (EnemysOnMap[index] != null)
		{
			EnemysOnMap[index].GetComponent<EnemyController>().PlayWalkAudio();
			Invoke("WalkSoundStart", 1.5f);
		}
		else
		{
			Invoke("WalkSoundStart", 0.5f);
		}
	}

	private void Init()
	{
		Instance = this;
		if (gameController.gamemode == GameModeEnum.KillBoss)
		{
			MinNormWav = BossMissionsData.GetMinNormWav(Mission);
			MaxNormWav = BossMissionsData.GetMaxNormWav(Mission);
			MinNorZ = BossMissionsData.GetMinNormZ(Mission);
			MaxNorZ = BossMissionsData.GetMaxNormZ(Mission);
			MinAlertZ = BossMissionsData.GetMinAlertZ(Mission);
			MaxAlertZ = BossMissionsData.GetMaxAlertZ(Mission);
			NorRespTime = BossMissionsData.GetNormalRespTempo(Mission);
			AlertRespTime = BossMissionsData.GetAlertRespTempo(Mission);
			NormalCountDown = BossMissionsData.GetNormalCountdown(Mission);
			AlertCountDown = BossMissionsData.GetAlertCountdown(Mission);
		}
		else
		{
			MinNormWav = MissionData.GetMinNormWav(Mission);
			MaxNormWav = MissionData.GetMaxNormWav(Mission);
			MinNorZ = MissionData.GetMinNormZ(Mission);
			MaxNorZ = MissionData.GetMaxNormZ(Mission);
			MinAlertZ = MissionData.GetMinAlertZ(Mission);
			MaxAlertZ = MissionData.GetMaxAlertZ(Mission);
			NorRespTime = MissionData.GetNormalRespTempo(Mission);
			AlertRespTime = MissionData.GetAlertRespTempo(Mission);
			NormalCountDown = MissionData.GetNormalCountdown(Mission);
			AlertCountDown = MissionData.GetAlertCountdown(Mission);
		}
	}

	private void WaveRand()
	{
		// NorFal normal waves plus one alert wave; Random.Range on ints excludes the max, hence
		// the + 1.
		NorFal = Random.Range(MinNormWav, MaxNormWav + 1);
		NorWave = new Wavev2[NorFal + 1];
		// Difficulty starts as wave count over the midpoint of the wave range, e.g. Min 2, Max 4,
		// NorFal 3 gives 4 / 3 = 1.33. Each normal wave then averages it with its size over the
		// midpoint of MinNorZ..MaxNorZ, e.g. 9 enemies against midpoint 6 gives (1.33 + 1.5) / 2 =
		// 1.415.
		GameController.NorWaveDifficulty = NorWave.Length / (MinNormWav + (MaxNormWav - MinNormWav) / 2f);
		for (int i = 0; i + 1 < NorWave.Length; i++)
		{
			NorWave[i] = new Wavev2(Random.Range(MinNorZ, MaxNorZ + 1), Mission, gameController.gamemode);
			GameController.NorWaveDifficulty = (GameController.NorWaveDifficulty + NorWave[i].Enemys.Length / ((MaxNorZ - MinNorZ) / 2f + MinNorZ)) / 2f;
		}
		// The last slot is the alert wave, sized from the alert range; its difficulty is its size
		// over that range's midpoint.
		NorWave[NorFal] = new Wavev2(Random.Range(MinAlertZ, MaxAlertZ + 1), Mission, true, gameController.gamemode);
		GameController.AlertWaveDifficulty = NorWave[NorFal].Enemys.Length / ((MaxAlertZ - MinAlertZ) / 2f + MinAlertZ);
	}

	/// <summary>
	/// Handles one spawn tick per run. It waits the alert tempo on the last wave and the normal
	/// tempo otherwise, spawns only while under MaxEnemysOnMap, and starts a fresh copy of itself
	/// at the end. A null from TakeEnemy means the wave is spent, so it holds until every enemy is
	/// gone and then waits out NextWave's countdown.
	/// </summary>
	private IEnumerator SpawnEnemy()
	{
		if (waveindex == NorWave.Length - 1)
		{
			yield return new WaitForSeconds(AlertRespTime);
		}
		else
		{
			yield return new WaitForSeconds(NorRespTime);
		}
		if (EnemyOnMap < MaxEnemysOnMap)
		{
			GameObject enemy = NorWave[waveindex].TakeEnemy();
			if (enemy != null)
			{
				if (enemy.GetComponent<EnemyController>() != null)
				{
					enemy.GetComponent<EnemyController>().wavemanager = this;
				}
				EnemyOnMap++;
				Spawn(enemy);
			}
			else
			{
				while (EnemyOnMap != 0)
				{
					yield return null;
				}
				yield return new WaitForSeconds(NextWave());
			}
		}
		this.StartCoroutine(SpawnEnemy);
	}

	/// <summary>
	/// Advances to the next wave, or after the alert wave rebuilds the set with WaveRand and
	/// restarts at 0. Returns NormalCountDown, or AlertCountDown plus the alert banner and grenade
	/// hint when the new wave is the alert one. Also moves the tutorial from page 22 to 23.
	/// </summary>
	private float NextWave()
	{
		if (MenuController.IsTutorial && MenuController.TutorialPage == 22)
		{
			MenuController.TutorialPage = 23;
		}
		float result = 0f;
		if (waveindex + 1 < NorWave.Length)
		{
			waveindex++;
			result = NormalCountDown;
		}
		else
		{
			WaveRand();
			waveindex = 0;
			result = NormalCountDown;
		}
		if (waveindex == NorWave.Length - 1)
		{
			result = AlertCountDown;
			gameController.guicontroller.alertShow.Show();
			gameController.hintsController.GrenadeHintShow();
		}
		return result;
	}

	private bool SpawnerReady()
	{
		for (int i = 0; i < Spawners.Length; i++)
		{
			if (Spawners[i].IsReady())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Tries the current spawner and moves the index on round-robin either way; on null the same
	/// enemy is retried at the next spawner.
	/// </summary>
	private void Spawn(GameObject enemy)
	{
		GameObject spawned = Spawners[spawnindex].Spawn(enemy);
		if (spawned != null)
		{
			SetEnemytoArray(spawned);
			NextSpawner();
		}
		else
		{
			NextSpawner();
			Spawn(enemy);
		}
	}

	private void NextSpawner()
	{
		// Wraps to 0 after the last spawner, e.g. with 3 spawners the order is 0, 1, 2, 0.
		if (spawnindex + 1 < Spawners.Length)
		{
			spawnindex++;
		}
		else
		{
			spawnindex = 0;
		}
	}

	/// <summary>
	/// Stores the enemy in the first empty slot. If all MaxEnemysOnMap slots are full it is not
	/// recorded, and WalkSoundStart only sees recorded enemies.
	/// </summary>
	private void SetEnemytoArray(GameObject enemy)
	{
		for (int i = 0; i < EnemysOnMap.Length; i++)
		{
			if (EnemysOnMap[i] == null)
			{
				EnemysOnMap[i] = enemy;
				break;
			}
		}
	}
}
