/*
 * Adds a random jitter each frame to the position and Euler angles captured in Start. Position and
 * rotation each run their own chain of cycles, each lasting a random time between mincykltime and
 * maxcykltime. Within a cycle the offset follows half a sine wave, rising from 0 and back, along a
 * direction drawn when that cycle begins. Every so many cycles, one whole cycle is scaled by an
 * extra multiplier for a larger movement.
 */
using UnityEngine;

public class HandShakev2 : MonoBehaviour
{
    [Range(0, 10)]
    public int IloscCykliDuzychPos = 0;
    private int CykleDoDuzegoPos = 0;
    [Range(0, 10)]
    public float WychylenieMinPos;
    [Range(0, 10)]
    public float WychylenieMaxPos;
    public float MnoznikPos;
    public float MnoznikDuzegoCykluPos;

    [Range(0, 10)]
    public int IloscCykliDuzychRot;
    private int CykleDoDuzegoRot;
    [Range(0, 10)]
    public float WychylenieMinRot;
    [Range(0, 10)]
    public float WychylenieMaxRot;
    public float MnoznikRot;
    public float MnoznikDuzegoCykluRot;

    public float mincykltime = 0.3f;
    public float maxcykltime = 0.7f;

    private float timepos;
    private float czascyklupos;

    private float timerot;
    private float czascyklurot;

    private float wychyleniepos;
    private float wychylenierot;

    private float mnozniksinusapos;
    private float mnozniksinusarot;

    private int licznikcyklimalychpos;
    private int licznikcyklimalychrot;

    private Vector3 temppos;
    private Vector3 temprot;
    private Vector3 przesunieciepos;
    private Vector3 przesuniecierot;

    void Start()
    {
        temppos = transform.position;
        temprot = transform.eulerAngles;
        // Integer division sets the spacing of the larger cycles: a value of 3 gives 20 / 3 = 6,
        // so every 6th cycle is enlarged, and 0 turns them off without dividing by zero.
        CykleDoDuzegoPos = IloscCykliDuzychPos > 0 ? 20 / IloscCykliDuzychPos : 0;
        CykleDoDuzegoRot = IloscCykliDuzychRot > 0 ? 20 / IloscCykliDuzychRot : 0;
        czascyklupos = Random.Range(mincykltime, maxcykltime);
        czascyklurot = Random.Range(mincykltime, maxcykltime);
        przesunieciepos = new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        przesuniecierot = new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
    }

    // Update is called once per frame
    void Update()
    {
        Position();
        Rotation();
    }

    void Position()
    {
        timepos += Time.deltaTime;
        if (timepos >= czascyklupos)
        {
            timepos = 0;
            czascyklupos = Random.Range(mincykltime, maxcykltime);
            // PI over the cycle length makes the sine run half a period per cycle, so the offset
            // starts and ends at 0 and never goes negative. For example, a 0.5 s cycle gives 2π,
            // with the peak at 0.25 s. This stays 0 until the first cycle ends, so there is no
            // offset before then.
            mnozniksinusapos = Mathf.PI / czascyklupos;
            licznikcyklimalychpos++;
            // Position draws each axis from -1 to 1, while Rotation draws from 0 to 1, so each
            // rotation axis leans only one way.
            przesunieciepos = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
        }
        wychyleniepos = Mathf.Sin(timepos * (mnozniksinusapos)) * MnoznikPos;
        // The counter must be above 0, so the frames before the first cycle ends never count as a
        // large cycle.
        if (licznikcyklimalychpos > 0 && CykleDoDuzegoPos > 0 && licznikcyklimalychpos % CykleDoDuzegoPos == 0)
        {
            // Offsets are added to temppos rather than to the current position, so any other
            // movement of this transform is overwritten every frame.
            gameObject.transform.position = new Vector3(
                temppos.x + wychyleniepos * przesunieciepos.x * MnoznikDuzegoCykluPos,
                temppos.y + wychyleniepos * przesunieciepos.y * MnoznikDuzegoCykluPos,
                temppos.z + wychyleniepos * przesunieciepos.z * MnoznikDuzegoCykluPos);
        }
        else
        {
            gameObject.transform.position = new Vector3(
                temppos.x + wychyleniepos * przesunieciepos.x,
                temppos.y + wychyleniepos * przesunieciepos.y,
                temppos.z + wychyleniepos * przesunieciepos.z);
        }
    }

    void Rotation()
    {
        timerot += Time.deltaTime;
        if (timerot >= czascyklurot)
        {
            timerot = 0;
            czascyklurot = Random.Range(mincykltime, maxcykltime);
            mnozniksinusarot = Mathf.PI / czascyklurot;
            licznikcyklimalychrot++;
            przesuniecierot = new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        }

        wychylenierot = Mathf.Sin(timerot * (mnozniksinusarot)) * MnoznikRot;
        if (licznikcyklimalychrot > 0 && CykleDoDuzegoRot > 0 && licznikcyklimalychrot % CykleDoDuzegoRot == 0)
        {
            gameObject.transform.eulerAngles = new Vector3(
                temprot.x + wychylenierot * przesuniecierot.x * MnoznikDuzegoCykluRot,
                temprot.y + wychylenierot * przesuniecierot.y * MnoznikDuzegoCykluRot,
                temprot.z + wychylenierot * przesuniecierot.z * MnoznikDuzegoCykluRot);
        }
        else
        {
            gameObject.transform.eulerAngles = new Vector3(
                temprot.x + wychylenierot * przesuniecierot.x,
                temprot.y + wychylenierot * przesuniecierot.y,
                temprot.z + wychylenierot * przesuniecierot.z);
        }
    }
}
