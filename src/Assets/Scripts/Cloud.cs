using UnityEngine;

public class Cloud : MonoBehaviour
{
	public float Time = 20f;

	private void Start()
	{
		this.MoveTo();
	}

	private void MoveTo()
	{
		Vector3 a = new Vector3(((Component)this).gameObject.transform.localPosition.x + 1200f, ((Component)this).gameObject.transform.localPosition.y + 1200f, ((Component)this).gameObject.transform.localPosition.z);
		iTween.MoveTo(((Component)this).gameObject, iTween.Hash(new object[]
		{
			"position",
			a,
			"islocal",
			true,
			"time",
			this.Time,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"Reset"
		}));
	}

	private void Reset()
	{
		((Component)this).gameObject.transform.localPosition = new Vector3(((Component)this).gameObject.transform.localPosition.x - 1200f, ((Component)this).gameObject.transform.localPosition.y - 1200f, ((Component)this).gameObject.transform.localPosition.z);
		this.MoveTo();
	}

	private void Update()
	{
		if (((Component)this).gameObject.transform.localPosition.x > 700f || ((Component)this).gameObject.transform.localPosition.y > 700f)
		{
			iTween.Stop(((Component)this).gameObject);
			this.Reset();
		}
	}
}
