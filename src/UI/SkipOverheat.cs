/*
 * Turns a touch on this button into an overheat skip. While time runs, each frame checks every
 * touch against the button's screen position from the GUI camera. The first touch that begins
 * inside spawns a cost popup with the value SkipOverheat returns and hides the button, which stops
 * its Update.
 */
using UnityEngine;

public class SkipOverheat : MonoBehaviour
{
	public GameController gameController;
	public GameObject OverHeatParticle;
	private float posforOHAmmox;
    private float posforOHAmmoy;
    private Vector2 temppos;

    void Update()
    {
        if (Time.timeScale != 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                temppos = gameController.playercontroller.cameragui.WorldToScreenPoint(transform.position);
                posforOHAmmox = Input.GetTouch(i).position.x - temppos.x;
                posforOHAmmoy = Input.GetTouch(i).position.y - temppos.y;

                // The hit box is 300 by 80 pixels: with the button at (500, 100), a touch at (620,
                // 130) hits and one at (660, 100) misses.
                if (posforOHAmmox < (150) && posforOHAmmox > (-150) && posforOHAmmoy < (40) && posforOHAmmoy > (-40))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        GameObject cost = (GameObject)Instantiate(OverHeatParticle);
                        cost.GetComponent<TextMesh>().text = "-" + gameController.SkipOverheat();
                        gameObject.SetActive(false);
                        break;
                    }
                }
            }
        }
	}
}
