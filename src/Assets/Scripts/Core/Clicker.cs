using UnityEngine;

// The scene's touch dispatcher: a tap on a collider calls Clicked() of the IClickable on it,
// and the seconds it returns lock all touches until they have run out.
public class Clicker : MonoBehaviour
{
    public static float lockTime;

    public static bool touchLock
    {
        get { return lockTime > 0; }
    }

    // A new scene starts unlocked.
    void Awake()
    {
        lockTime = 0;
    }

    void Update()
    {
        // Unscaled: popups pause the game with timeScale 0 and must still unlock.
        lockTime = Mathf.Max(0, lockTime - Time.unscaledDeltaTime);

        if (touchLock || !Input.GetMouseButtonDown(0) || Camera.main == null)
        {
            return;
        }

        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            IClickable clickable = hit.collider.GetComponent(typeof(IClickable)) as IClickable;
            if (clickable != null)
            {
                lockTime += clickable.Clicked();
            }
        }
    }
}
