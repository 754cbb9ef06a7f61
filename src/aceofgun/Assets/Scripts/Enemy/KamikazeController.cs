using UnityEngine;

public class KamikazeController : MonoBehaviour
{
	public GameObject TnT;

	public GameObject off1;

	public GameObject off2;

	public void Explosion()
	{
		TnT.SetActive(value: true);
		off1.SetActive(value: false);
		off2.SetActive(value: false);
	}
}
