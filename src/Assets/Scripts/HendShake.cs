/*
 * Shakes the object by working through Cycles in a loop. Each cycle lasts a random number of
 * seconds and is split into equal segments, one set for position and one for rotation. In each
 * segment, CycleCurve is sampled over progress 0 to 1 and multiplied by a random force. The result
 * offsets the pose captured in Start along one of four directions, drawn again for every segment.
 * When a cycle's time runs out, the next entry is loaded, wrapping back to the first.
 */
using UnityEngine;

public class HendShake : MonoBehaviour
{
    /// <summary>
    /// Needs at least one entry, because Start reads Cycles[0].
    /// </summary>
    public Cycle[] Cycles;
    private int index = 0;

    private float time = 0;
    private float timeoncurvepos = 0;
    private float timeoncurverot = 0;
    private float temptimeoncurvepos = 0;
    private float temptimeoncurverot = 0;
    private float forcepos = 0;
    private float forcerot = 0;

    private Direction positiondirectionpos;
    private Direction positiondirectionrot;

    private Vector3 temppos;
    private Vector3 temprot;

    // Use this for initialization
    void Start()
    {
        temppos = transform.position;
        temprot = transform.eulerAngles;
        StartCycles();
    }

    // Update is called once per frame
    void Update()
    {

        // All three timers count down before use, and segments restart only after the offset is
        // applied, so the last frame of a segment samples progress slightly past 1.
        time -= Time.deltaTime;
        temptimeoncurvepos -= Time.deltaTime;
        temptimeoncurverot -= Time.deltaTime;
        if (time >= 0)
        {
            switch (positiondirectionpos)
            {
                case Direction.UP:
                    // Progress is 1 - remaining/segment length: with a 0.5 s segment and 0.2 s
                    // left, it is 0.6. Position moves only on y for UP/DOWN and only on x for
                    // LEFT/RIGHT.
                    transform.position = new Vector3(temppos.x, temppos.y + (Cycles[index].CycleCurve.Evaluate(1 - (temptimeoncurvepos / timeoncurvepos))) * forcepos, temppos.z);
                    break;
                case Direction.DOWN:
                    transform.position = new Vector3(temppos.x, temppos.y - (Cycles[index].CycleCurve.Evaluate(1 - (temptimeoncurvepos / timeoncurvepos))) * forcepos, temppos.z);
                    break;
                case Direction.LEFT:
                    transform.position = new Vector3(temppos.x - (Cycles[index].CycleCurve.Evaluate(1 - (temptimeoncurvepos / timeoncurvepos))) * forcepos, temppos.y, temppos.z);
                    break;
                case Direction.RIGHT:
                    transform.position = new Vector3(temppos.x + (Cycles[index].CycleCurve.Evaluate(1 - (temptimeoncurvepos / timeoncurvepos))) * forcepos, temppos.y, temppos.z);
                    break;
            }

            switch (positiondirectionrot)
            {
                case Direction.UP:
                    // Rotation changes x for UP/DOWN (subtracted for UP) and y for LEFT/RIGHT.
                    transform.eulerAngles = new Vector3(temprot.x - Cycles[index].CycleCurve.Evaluate(1 - (temptimeoncurverot / timeoncurverot)) * forcerot, temprot.y, temprot.z);
                    break;
                case Direction.DOWN:
                    transform.eulerAngles = new Vector3(temprot.x + Cycles[index].CycleCurve.Evaluate(1 - (temptimeoncurverot / timeoncurverot)) * forcerot, temprot.y, temprot.z);
                    break;
                case Direction.LEFT:
                    transform.eulerAngles = new Vector3(temprot.x, temprot.y - Cycles[index].CycleCurve.Evaluate(1 - (temptimeoncurverot / timeoncurverot)) * forcerot, temprot.z);
                    break;
                case Direction.RIGHT:
                    transform.eulerAngles = new Vector3(temprot.x, temprot.y + Cycles[index].CycleCurve.Evaluate(1 - (temptimeoncurverot / timeoncurverot)) * forcerot, temprot.z);
                    break;
            }

            if (temptimeoncurvepos <= 0)
            {
                temptimeoncurvepos = timeoncurvepos;
                positiondirectionpos = (Direction)Random.Range(0, 4);
            }

            if (temptimeoncurverot <= 0)
            {
                temptimeoncurverot = timeoncurverot;
                positiondirectionrot = (Direction)Random.Range(0, 4);
            }
        }
        else
        {
            // The frame that ends a cycle applies no offset and only loads the next cycle's
            // values.
            NextCycle();
        }
    }

    void StartCycles()
    {
        forcepos = Random.Range(Cycles[index].MinForcePos, Cycles[index].MaxForcePos);
        forcerot = Random.Range(Cycles[index].MinForceRot, Cycles[index].MaxForceRot);
        time = Random.Range(Cycles[index].MinRangeSec, Cycles[index].MaxRangeSec);
        // Segment length example: a 2 s cycle with CurveInCyclePos 4 gives 0.5 s segments, so the
        // curve plays four times, each with a new direction.
        timeoncurvepos = time / Cycles[index].CurveInCyclePos;
        timeoncurverot = time / Cycles[index].CurveInCycleRot;
        temptimeoncurvepos = timeoncurvepos;
        temptimeoncurverot = timeoncurverot;
        // The int Random.Range excludes 4, so values 0 to 3 are cast to Direction.
        positiondirectionpos = (Direction)Random.Range(0, 4);
        positiondirectionrot = (Direction)Random.Range(0, 4);
    }

    void NextCycle()
    {
        index++;
        if (index >= Cycles.Length)
        {
            index = 0;
        }

        StartCycles();


    }
}

[System.Serializable]
public class Cycle
{
    public string name;
    public AnimationCurve CycleCurve;
    public int CurveInCyclePos;
    public int CurveInCycleRot;
    public float MinRangeSec;
    public float MaxRangeSec;
    public float MinForcePos;
    public float MaxForcePos;
    public float MinForceRot;
    public float MaxForceRot;
}
