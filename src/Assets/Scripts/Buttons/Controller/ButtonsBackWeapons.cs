/*
 * Click handler that moves the guns menu controller back one page.
 */
using UnityEngine;

public class ButtonsBackWeapons : MonoBehaviour, IClickable
{
    public GunsMenuController controller;
	#region IClickable Members
	
	public float Clicked()
	{
        controller.BackPage();
		return 0;
	}

	#endregion
}
