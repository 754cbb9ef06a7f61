/*
 * Makes an enemy throw on a loop. Start finds the Player-tagged object and starts Throw, which
 * plays the Throw animation, spawns ThrowObject at ThrowPosition 1.15 s in, and restarts itself 3
 * s later, so one cycle takes 4.15 s.
 */
using System.Collections;
using UnityEngine;

public class ThrowPrototype : MonoBehaviour
{
	public Animator anim;

	public GameObject target;

	public GameObject ThrowObject;

	public GameObject ThrowPosition;

	private void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		this.StartCoroutine(Throw);
	}

	private void Update()
	{
	}

	private IEnumerator Throw()
	{
		anim.Play("Throw");
		yield return new WaitForSeconds(1.15f);
		Object.Instantiate(ThrowObject, ThrowPosition.transform.position, gameObject.transform.rotation);
		yield return new WaitForSeconds(3f);
		this.StartCoroutine(Throw);
	}
}
