/*
 * Each frame, snaps the object onto the Ground-tagged collider, turns it toward the Player-tagged
 * object and plays walkanim.
 */
using UnityEngine;

public class ZombieAnimator : MonoBehaviour 
{
	public GameObject target;
	public Collider Ground;
	private Animator anim;
	
	public string walkanim = "SlowWalk";
	
	void Start () 
	{
		target = GameObject.FindGameObjectWithTag("Player");
		Ground = GameObject.FindGameObjectWithTag("Ground").collider;
		anim = gameObject.GetComponent<Animator>();
	}
	
	void Update ()
	{		
		SetOnGround();
		Vector3 d = target.transform.position - transform.position;
		if (d != Vector3.zero)
		{
			Quaternion r = Quaternion.LookRotation(target.transform.position - transform.position);
			// Only the y and w parts of the look rotation are kept before it is assigned.
			r.x = 0;
			r.z = 0;
			transform.rotation = r;
			anim.Play(walkanim);
		}
	}
	
	void SetOnGround()
	{
		Vector3 t = gameObject.transform.position;
		t.y += 2;
		// The ray starts 2 units above the object and reaches 5 units down, so ground from 2 above
		// to 3 below is found; otherwise the position stays as it is.
		Ray ray = new Ray(t, Vector3.down);
		RaycastHit hitInfo;
		if (Ground.Raycast(ray, out hitInfo, 5.0f))
		{
			transform.position = hitInfo.point;	
		}
	}
}
