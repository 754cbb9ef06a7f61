using UnityEngine;

// The end screen's share button (the screen shows or hides it).
public class ShareButton : MonoBehaviour
{
}
