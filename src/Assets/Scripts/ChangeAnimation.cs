/*
 * Plays the Animator state called name on this object at Start, if it has an Animator.
 */
using UnityEngine;

public class ChangeAnimation : MonoBehaviour {
	
	Animator anim = null;
	public string name;
	
	void Start () 
	{
		anim = gameObject.GetComponent<Animator>();
		if (anim != null)
		{
			anim.Play(this.name);
		}
	}
	
}
