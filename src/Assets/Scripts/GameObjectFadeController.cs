/*
 * Reveals GameObjects one after another with iTween: each scheduled call activates the next entry
 * and fades it in over one second, and fades the previous one to alpha 0 without deactivating it.
 */
using UnityEngine;

public class GameObjectFadeController : MonoBehaviour {
	public GameObjectWithTime[] GameObjectWithTime;
	private int index = 0;
	
	// Use this for initialization
	void Start () {
		for (int i = 0; i < this.GameObjectWithTime.Length; i++)
		{
			GameObjectWithTime[i].gameObject.SetActive(false);
		}
		
		for (int i = 0; i < this.GameObjectWithTime.Length; i++)
		{
			// Times count from Start, and call k shows element k whichever entry's time fired it.
			this.Invoke("SwitchCamera", GameObjectWithTime[i].time);
		}
	}
	
	private void SwitchCamera()
	{
		if (index > 0)
		{
			iTween.FadeTo(GameObjectWithTime[index-1].gameObject, iTween.Hash("alpha",0f,"time",1f));
		}
		GameObjectWithTime[index].gameObject.SetActive(true);
		iTween.FadeTo(GameObjectWithTime[index].gameObject, iTween.Hash("alpha",1f,"time",1f));
		index++;	
	}
}
