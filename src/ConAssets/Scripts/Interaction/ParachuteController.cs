/*
 * Slows a dropped object with a parachute as it nears the ground, then removes it once it has
 * rested long enough. Start finds the ground point below it once. Each frame, Update uses the
 * straight-line distance to that point to choose the drag, animations and parachute scale, and
 * counts down the rest time while the body is stopped.
 */
using UnityEngine;

public class ParachuteController : MonoBehaviour {

	public float TimeOnGround = 5.0f;

	public float DistanceOnGround;

	public GameObject Parachute;

	private Rigidbody rig;

	private Vector3 PointOnGround = Vector3.zero;
	
	// Use this for initialization
	void Start () {

		rig = gameObject.GetComponent<Rigidbody>();

		Parachute.gameObject.transform.localScale = Vector3.zero;

		// Must be assigned before SetOnGround runs, because that method raycasts against this
		// collider only.
		Ground = GameObject.FindGameObjectWithTag("Ground").collider;

		SetOnGround();
	}
	
	// Update is called once per frame
	void Update () {
		// Distance bands: beyond 40 units the object is nearly in free fall. From 10 to 40 units
		// the parachute opens with drag 3, so a box 25 units away gets it. Within 10 units the
		// parachute shrinks and drag drops.
		if(Vector3.Distance(PointOnGround, gameObject.transform.position)>40)
		{
			rig.drag = 0.1f;
		}
		else
			if(Vector3.Distance(PointOnGround, gameObject.transform.position) > 10)
			{
				AnimParachute.Play("Anim");
				AnimBox.Play("Anim");
				rig.drag = 3;
				iTween.ScaleTo(Parachute, iTween.Hash("scale", Vector3.one, "time", 0.5f));
			}
			else
			{
				AnimParachute.Play("Empty");
				AnimBox.Play("Empty");
				rig.drag = 0.01f;
				rig.angularDrag = 0.001f;
				iTween.ScaleTo(Parachute, iTween.Hash("scale", Vector3.zero, "time", 0.5f));
			}
		// Unity's Vector3 equality is approximate, so a body that has all but stopped also counts
		// down. With TimeOnGround 5, the object is destroyed about five seconds after it settles.
		if(rig.velocity == Vector3.zero)
		{
			TimeOnGround -= Time.deltaTime;
		}
		if(TimeOnGround < 0)
		{
			Destroy(gameObject);
		}
	}

	private void SetOnGround()
	{
		Vector3 position = gameObject.transform.position;
		position.y += 2;
		
		Ray ray = new Ray(position, Vector3.down);
		
		RaycastHit hitinfo;
		
		// Casts from 2 units above the object, reaching 50 units down. On a miss, PointOnGround
		// stays at the world origin.
		if (Ground.Raycast(ray, out hitinfo, 50))
		{
			PointOnGround = hitinfo.point;
		}
	}

	private Collider Ground;

	public Animator AnimParachute;
	public Animator AnimBox;
}
