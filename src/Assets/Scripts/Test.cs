/*
 * Sets shooting from touches in a screen region to the right of and above a point derived from
 * ShootSpritePosition.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	
	public GameObject ShootSpritePosition;
	
	public bool shooting;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			// The threshold is half the screen size plus the sprite's x or y, minus 160; a width
			// of 1280 and x of 100 give 740. Touches outside the region leave shooting unchanged.
			if(Input.GetTouch(i).position.x > Screen.width/2 + ShootSpritePosition.transform.position.x - 160f 				&& Input.GetTouch(i).position.y > Screen.height/2 + ShootSpritePosition.transform.position.y - 160f)
			{
				if(Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary)
				{
					shooting = true;
				}
				else
				{
					shooting = false;
				}
			}
		}
	}
}
