/*
 * Explodes once when shot: spawns the optional effect, deals Dmg to each enemy closer than Range,
 * then removes itself.
 */
using UnityEngine;

// An explosive barrel: a shot blows it up and hurts the enemies in range.
public class Barrel : MonoBehaviour, IShootingDown
{
    public GameController gameController;
    public GameObject ExplodeFXPrefab;
    public float Dmg = 20;
    public float Range = 5;

    private bool exploded;

    public void Shot(float dmg)
    {
        // Destruction waits for the end of the frame, so without this flag a second shot in that
        // frame would explode again.
        if (exploded)
        {
            return;
        }
        exploded = true;

        if (ExplodeFXPrefab != null)
        {
            Instantiate(ExplodeFXPrefab, transform.position, transform.rotation);
        }
        for (int i = 0; i < gameController.wavemanager.EnemysOnMap.Length; i++)
        {
            GameObject enemy = gameController.wavemanager.EnemysOnMap[i];
            // Empty slots are skipped, and an enemy exactly at Range is not hit.
            if (enemy != null && Vector3.Distance(transform.position, enemy.transform.position) < Range)
            {
                enemy.GetComponent<EnemyController>().Hit(Dmg);
            }
        }
        DestroyObject(gameObject);
    }
}
