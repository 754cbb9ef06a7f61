/*
 * Click handler that asks the loader to close itself.
 */
using UnityEngine;

public class CloseLoader : MonoBehaviour, IClickable
{
    public Loader loader;

    #region IClickable Members
	
	public float Clicked()
	{
        loader.CloseLoader();
		return 0;
	}

	#endregion
}
