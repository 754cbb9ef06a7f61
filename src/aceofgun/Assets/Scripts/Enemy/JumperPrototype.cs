/*
 * Moves an enemy toward the Player-tagged object in JumpToTarget arcing hops. Start splits the
 * gap, less 3 units, evenly between the hops. Each Jump runs only while unlocked, starts an
 * animation timeline and a movement coroutine side by side, and the lock lifts when the 5 s
 * animation ends.
 */
using System.Collections;
using UnityEngine;

public class JumperPrototype : MonoBehaviour
{
	public int JumpToTarget = 3;

	public Animator anim;

	public AnimationCurve loop;

	public GameObject target;

	private float time;

	private float DistanceToJump;

	private bool JumpIsLocked;

	private void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		// Example: 15 units away with JumpToTarget 3 gives (15 - 3) / 3 = 4 units per hop.
		DistanceToJump = (Vector3.Distance(target.transform.position, transform.position) - 3f) / JumpToTarget;
	}

	private void Jump()
	{
		if (!JumpIsLocked && JumpToTarget > 0)
		{
			JumpToTarget--;
			JumpIsLocked = true;
			this.StartCoroutine(JumpAnim);
			this.StartCoroutine(JumpPos);
		}
	}

	private IEnumerator JumpAnim()
	{
		anim.Play("Jump");
		yield return new WaitForSeconds(1.45f);
		anim.speed = 0.2f;
		yield return new WaitForSeconds(2.15f);
		anim.speed = 1f;
		yield return new WaitForSeconds(1.4f);
		JumpIsLocked = false;
	}

	private IEnumerator JumpPos()
	{
		float originalY = transform.position.y;
		yield return new WaitForSeconds(1.1f);
		time = 0f;
		while (time < 2.5f)
		{
			time += Time.deltaTime;
			// Speed DistanceToJump / 2.5 over the 2.5 s loop covers one hop; the curve, scaled by
			// 5, sets the height above the starting y.
			transform.position += DistanceToJump / 2.5f * Time.deltaTime * transform.TransformDirection(Vector3.forward);
			transform.position = new Vector3(transform.position.x, originalY + loop.Evaluate(time / 2.5f) * 5f, transform.position.z);
			yield return null;
		}
	}
}
