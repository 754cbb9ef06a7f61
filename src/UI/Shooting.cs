using UnityEngine;

public class Shooting : MonoBehaviour , IClickable{
	
	public PlayerController playerController;
	
	
	// Update is called once per frame
	
	void Update () {
	}
    #region IClickable implementation

    /// <summary>
    /// Clicked takes no action and always returns 0.
    /// </summary>
    public float Clicked()
    {
        return 0;
    }
    #endregion
}
