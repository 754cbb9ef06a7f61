/*
 * Closes the linked share popup when clicked and returns 0.
 */
using UnityEngine;

public class CloseSharePopup : MonoBehaviour, IClickable
{
	public SharePopup sharePopup;
	
	#region IClickable implementation
	
	public float Clicked ()
	{
		sharePopup.Close();
		
		return 0.0f;
	}
	
	#endregion
	
}
