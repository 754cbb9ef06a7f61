/*
 * Scales the viewfinder's parts by the aim value. Start records each object's starting world
 * position, and Shot multiplies it by aim, so positions spread out from the world origin. For
 * example, (0, 20, 0) at aim 1.5 becomes (0, 30, 0).
 */
using UnityEngine;

public class ViewFinder : MonoBehaviour {

    public GameObject[] ObjectToScale;
    private Vector3[] PosObjectToScale;

	void Start () {
        PosObjectToScale = new Vector3 [ObjectToScale.Length];
        for(int i = 0; i < ObjectToScale.Length; i++)
        {
            PosObjectToScale[i] = ObjectToScale[i].transform.position;
        }
	}

    public void Shot(float aim)
    {
        // The null check skips scaling if Start has not yet recorded the positions.
        if(PosObjectToScale != null)
        {
            for(int i = 0; i < ObjectToScale.Length; i++)
            {
                ObjectToScale[i].transform.position = PosObjectToScale[i]*aim;
            }
        }
    }
}
