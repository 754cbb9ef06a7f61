/*
 * Shows GameObjects one after another: Start hides each entry and schedules one SwitchCamera call
 * per entry, and each call shows the next object in array order and deactivates the previous one.
 */
using UnityEngine;
using System;

public class GameObjectController : MonoBehaviour
{
	public GameObjectWithTime[] GameObjectWithTime;
	private int index = 0;
	
	void Start ()
	{
		for (int i = 0; i < this.GameObjectWithTime.Length; i++)
		{
			GameObjectWithTime[i].gameObject.SetActive(false);
		}
		
		for (int i = 0; i < this.GameObjectWithTime.Length; i++)
		{
			// Times are counted from Start, and the k-th call to fire shows element k, whatever
			// entry's time triggered it.
			this.Invoke("SwitchCamera", GameObjectWithTime[i].time);
		}
	}
	
	private void SwitchCamera()
	{
		if (index > 0)
		{
			GameObjectWithTime[index-1].gameObject.SetActive(false);
		}
		GameObjectWithTime[index].gameObject.SetActive(true);
		index++;	
	}
}

[System.Serializable]
public class GameObjectWithTime
{
	public GameObject gameObject;
	public float time;
}
