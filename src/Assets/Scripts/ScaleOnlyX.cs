/*
 * Applies the same aspect correction as Scale, but stretches only the x of the local scale;
 * ScalelocalScale returns the factor times x with no equality check.
 */
using UnityEngine;

public class ScaleOnlyX : MonoBehaviour {
	
	void Start () 
	{
		if (((float)Global.WIDTH/(float)Global.HEIGHT) != ((float)Screen.width/(float)Screen.height))
		{
			gameObject.transform.localScale = new Vector3((float)Screen.width/(float)Screen.height/((float)Global.WIDTH/(float)Global.HEIGHT) * gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
		}
	}
	
	public static float ScalelocalScale(float x)
	{
        return ((float)Screen.width / (float)Screen.height /((float)Global.WIDTH/(float)Global.HEIGHT) * x);
	}
	
}
