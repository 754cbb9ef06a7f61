/*
 * Menu component whose Unity callbacks and public grenade watch-movie and buy handlers all have
 * empty bodies.
 */
using UnityEngine;

public class GranadesMenuController : MonoBehaviour {

	void Start () 
	{
	}
	

	void Update () {
	}
	public void NormalGranadeWatchMovie()
	{
	}
	public void RetreatGranadeWatchMovie()
	{
	}
	public void NormalGranadeBuy()
	{
	}
	public void RetreatGranadeBuy()
	{
	}
}
