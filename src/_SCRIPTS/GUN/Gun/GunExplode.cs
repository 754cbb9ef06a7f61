/*
 * Area blast for a fired projectile. Bang schedules Explode after the given delay with Invoke.
 * Explode spawns ExplodeFX, then applies the flat Dmg, with no falloff, to every non-null enemy in
 * the wave manager's list and every shooting-down object within Range. gameController and Dmg must
 * be set before the delay runs out.
 */
using UnityEngine;

public class GunExplode : MonoBehaviour {
	public GameObject ExplodeFX;
	public float Dmg = 20;
	public float Range = 5;
	public GameController gameController;

	public void Bang(float time){
		Invoke ("Explode", time);
	}
	void Explode(){
				Instantiate (ExplodeFX, gameObject.transform.position, transform.rotation);
		for (int i = 0; i < gameController.wavemanager.EnemysOnMap.Length; i++)
		{
			if (gameController.wavemanager.EnemysOnMap[i] != null)
			{
				float Distance = Mathf.Abs(Vector3.Distance(transform.position, gameController.wavemanager.EnemysOnMap[i].transform.position));
				if (Distance < Range)
				{
					Distance = Mathf.Clamp(Distance, 1, Range);
					// Uses the enemy Hit overload that takes only damage, without a hit point.
					gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Hit(Dmg);
				}
			}
		}
        for (int i = 0; i < gameController.ShootingDownObjects.Length; i++)
        {
            if (gameController.ShootingDownObjects[i] != null)
            {
                float Distance = Mathf.Abs(Vector3.Distance(transform.position, gameController.ShootingDownObjects[i].transform.position));
                if (Distance < Range)
                {
                    Distance = Mathf.Clamp(Distance, 1, Range);
                    IShootingDown ih = gameController.ShootingDownObjects[i].GetComponent(typeof(IShootingDown)) as IShootingDown;
                    ih.Shot(Dmg);
                }
            }
        }
	}
}
