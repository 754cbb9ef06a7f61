/*
 * Acts as a clickable control that either kills every enemy on the map or makes every enemy
 * retreat, depending on the Retreat flag. Each mode has its own 30-second cooldown. Update counts
 * both cooldowns down, and Clicked returns 0.
 */
using UnityEngine;

public class GranadeController : MonoBehaviour,IClickable {

	public GUIController controller;
	public WaveManagerv2		wavemanager;
	private float WaitTime;
	private float RetreatWaitTime;

	public bool Retreat;

	private float Timeforgranade=30f;
	private float RetreatTimeforgranade=30f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Clamping at zero lets the equality checks in the grenade methods work.
		WaitTime=Mathf.Max(0,WaitTime-Time.deltaTime);
		RetreatWaitTime=Mathf.Max(0,RetreatWaitTime-Time.deltaTime);
	}

	public float Clicked()
	{
		if(Retreat)
		{
			RetreatGranade();
		}
		else
		{	
			NormalGranade();
		}
		return 0;
	}

	void NormalGranade()
	{
		if(WaitTime==0)
		{
			WaitTime=Timeforgranade;
			for(int i=0;i<wavemanager.EnemysOnMap.Length;i++)
			{
				if(wavemanager.EnemysOnMap[i]!=null)
				{
					// Expects every non-null entry to carry an EnemyController.
					wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Kill();
				}
			}
		}
	}
	void RetreatGranade()
	{
		if(RetreatWaitTime==0)
		{
			RetreatWaitTime=RetreatTimeforgranade;
			for(int i=0;i<wavemanager.EnemysOnMap.Length;i++)
			{
				if(wavemanager.EnemysOnMap[i]!=null)
				{
					wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Retreat();
				}
			}
		}
	}
}
