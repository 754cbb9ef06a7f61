/*
 * Animates the camera's field of view for weapon shots and reloads. Shot and Reload store a
 * duration and a 1-based animation index in shared fields, call StopCoroutine by name, and start a
 * coroutine. Each frame that coroutine sets the field of view to 35 plus the selected curve,
 * sampled at elapsed/duration and multiplied by its scale value, and it resets the view to 35 at
 * the end. A separate shake coroutine rotates the transform randomly with a decaying force, then
 * restores the rotation captured in Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Per-weapon tuning: each curve is sampled from 0 to 1 over its animation and multiplied by the
/// matching value, giving degrees added to the base field of view of 35.
/// </summary>
[System.Serializable]
public class CameraAnim
{
    public string Name;
    public AnimationCurve ShotAC;
    public AnimationCurve ReloadAC;

    public float Shotvalue;
    public float Reloadvalue;
    
}


public class CameraController : MonoBehaviour {

    public GameController gameController;
    public CameraAnim[] CameraAnimations;

    public Camera camera;

    int focusID;
    float _Time;

    private Vector3 rot;

    void Start()
    {
        rot = transform.eulerAngles;
        camera = gameObject.GetComponent<Camera>();
    }

    public void Shot(int ID, float time)
    {
        _Time = time;
        // ID is 1-based, so ID 1 selects CameraAnimations[0].
        focusID = ID - 1;
        StopCoroutine("ShotCorutine");
        this.StartCoroutine(ShotCorutine);
    }

    public void Hited()
    {
    }

    IEnumerator HitedCorutine()
    {
        Vector3 direction = new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f),
                                        UnityEngine.Random.Range(-1.0f, 1.0f),
                                        UnityEngine.Random.Range(-1.0f, 1.0f));

        float force = 3.0f;
        float duration = 0.4f;
        float time = 0.0f;
        while (time <= duration)
        {
            time += Time.deltaTime;
            float temp = Force(time, force, duration);
            transform.Rotate(direction.x * temp, direction.y * temp, direction.z * temp);
            yield return null;

        }
        transform.eulerAngles = rot;

    }
    /// <summary>
    /// Decaying shake amplitude. With force 3 and duration 0.4, at time 0.2 it is 3 × sin(0.4) ×
    /// 0.5^1.2 ≈ 3 × 0.389 × 0.435 ≈ 0.51 degrees, and it reaches 0 at time = duration.
    /// </summary>
    float Force(float time, float force, float duration)
    {
        return force * Mathf.Sin(time*2) * Mathf.Pow(1 - (time / duration), 1.2f);
    }

    IEnumerator ShotCorutine()
    {
        float AnimTime = 0;
        while (_Time > AnimTime)
        {
            AnimTime += Time.deltaTime;
            camera.fieldOfView = 35 + CameraAnimations[focusID].ShotAC.Evaluate(AnimTime / _Time) * CameraAnimations[focusID].Shotvalue;
            yield return null;
        }
        camera.fieldOfView = 35;
        
    }

    public void Reload(int ID, float time)
    {
        _Time = time;
        focusID = ID - 1;
        StopCoroutine("ShotCorutine");
        StopCoroutine("ReloadCorutine");
        this.StartCoroutine(ReloadCorutine);
    }

    IEnumerator ReloadCorutine()
    {
        float AnimTime = 0;
        while (_Time > AnimTime)
        {
            AnimTime += Time.deltaTime;
            camera.fieldOfView = 35 + CameraAnimations[focusID].ReloadAC.Evaluate(AnimTime / _Time) * CameraAnimations[focusID].Reloadvalue;
            yield return null;
        }
        camera.fieldOfView = 35;

    }

}
