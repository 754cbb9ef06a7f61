/*
 * A thrown projectile aimed at the object tagged Player. Start finds that target and runs two
 * coroutines: one spins the Object child, the other flies the projectile for 2.5 s, then deals DMG
 * through the player's PlayerController and destroys itself. Shooting it first, with any damage,
 * spawns DestroyParticle and removes it, which also ends both coroutines.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ThrowObject : MonoBehaviour, IShootingDown
{
    public GameObject Object;
    public GameObject target;
    public AnimationCurve animationCurve;
    public GameObject DestroyParticle;
    public float DMG;
    float time;
	void Start ()
	{
	    target = GameObject.FindGameObjectWithTag("Player");
        this.StartCoroutine(Position);
        this.StartCoroutine(Rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator Rotation()
    {
        while (true)
        {
            yield return null;
            // Fixed degrees per frame, so the spin speed follows the frame rate.
            Object.transform.Rotate(new Vector3(20,10,10));
        }
    }

    public void Shot(float dmg)
    {
         

        Instantiate(DestroyParticle, gameObject.transform.position,
                        gameObject.transform.rotation);
        DestroyObject(gameObject);
    }


    /// <summary>
    /// Covers the start distance minus 1 in 2.5 s along transform.TransformDirection(rotVec).
    /// Height is a sinking base plus animationCurve at time/2.5 times 2.5.
    /// </summary>
    IEnumerator Position()
    {
        Vector3 rotVec = target.transform.position - transform.position;
        rotVec.Normalize();
        float distance = Vector3.Distance(target.transform.position, transform.position)-1;
        float originalY = transform.position.y;
        // originalY was just read from this same position, so YDiff is always -2. The base height
        // sinks 2 units over the flight, 0.8 per second.
        float YDiff = originalY - gameObject.transform.position.y-2;
        time = 0;
        while (time <= 2.5f)
        {
            time += Time.deltaTime;

            originalY += (YDiff / 2.5f) * Time.deltaTime;
            transform.position += ((distance / 2.5f)) * Time.deltaTime * transform.TransformDirection(rotVec);
            transform.position = new Vector3(transform.position.x, originalY + animationCurve.Evaluate(time / 2.5f) * 2.5f, transform.position.z);
            yield return null;
   
        }
        // Reached only if the projectile isn't shot within 2.5 s. The hit lands wherever it ended
        // up.
        target.GetComponent<PlayerController>().Hit(DMG);
        DestroyObject(gameObject);
    }
}
