/*
 * Abstract base with empty touch-down, drag and touch-up callbacks, so subclasses override only
 * the ones they need.
 */
using UnityEngine;

public abstract class MultiTouchable : MonoBehaviour
{
	public virtual void OnTouchDown(Vector2 position)
	{}

	public virtual void OnTouchDrag(Vector2 position)
	{}

	public virtual void OnTouchUp()
	{}
}
