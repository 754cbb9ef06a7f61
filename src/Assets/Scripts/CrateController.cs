/*
 * Decides at scene start whether a supply crate appears, using a counter saved under CratesCounter
 * that defaults to 5. Below 5 the counter only increments. At 5 or more it resets to 1 and spawns
 * a crate, so with no saved value the first scene gets one, then every fifth scene after. The
 * crate's contents come from a weighted random pick over supplys.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Supply
{
    public int Amount;
    public ItemEnum itemEnum;
    public Sprite sprite;
    public float probability;
}

public class CrateController : MonoBehaviour {


    /// <summary>
    /// Static, so Start resets it each scene before deciding.
    /// </summary>
    public static bool CrateInGame = false;

    public GameController gameController;
    public GameObject CratePrefab;
    public GameObject CratePlaceHolders;

    public Supply[] supplys;
	// Use this for initialization
	void Start () {
        CrateInGame = false;
        int counter = PlayerPrefs.GetInt("CratesCounter", 5);
        if (counter < 5)
        {
            ++counter;
            PlayerPrefs.SetInt("CratesCounter", counter);
        }
        else
        {
            counter = 1;
            PlayerPrefs.SetInt("CratesCounter", counter);
            SpawnCrates();
            CrateInGame = true;
        }
	}

    void SpawnCrates()
    {
        GameObject Crate = (GameObject)Instantiate(CratePrefab, CratePlaceHolders.transform.position, CratePlaceHolders.transform.rotation);
        Supply _supply = RandSupply();
        Crate _Crate = Crate.GetComponent<Crate>();
        _Crate.Reward = _supply.Amount;
        _Crate.itemEnum = _supply.itemEnum;
        _Crate.sprite = _supply.sprite;
        _Crate.gameController = gameController;
        gameController.AddShootingDownObjects(Crate);

    }

    /// <summary>
    /// Weighted pick. With probabilities 1 and 3, rand lies in 0..4. A rand of 2.5 exceeds 1, drops
    /// to 1.5, which is within 3, so the second entry is picked. A rand of exactly 1 picks the
    /// first entry. Returns null only when supplys is empty.
    /// </summary>
    Supply RandSupply()
    {
        Supply _supply = null;
        float maxProbability = 0.0f;

        for (int i = 0; i < supplys.Length; ++i)
        {
            maxProbability += supplys[i].probability;
        }
        float rand = UnityEngine.Random.Range(0.0f, maxProbability);
        for (int i = 0; i < supplys.Length; ++i)
        {
            if (rand > supplys[i].probability)
            {
                rand -= supplys[i].probability;
            }
            else
            {
                _supply = supplys[i];
                return _supply;
            }
        }

        return _supply;


    }

}
