// Stand-in for the Unity engine: AnimationCurve and Keyframe (Hermite interpolation between keys).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> keyList = new List<Keyframe>();

        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < keyList.Count && keyList[i].time < key.time) i++;
            if (i < keyList.Count && keyList[i].time == key.time) return -1;
            keyList.Insert(i, key);
            return i;
        }

        /// <summary>
        /// The weight argument is ignored in this stub, which always uses the slope between the
        /// neighbouring keys; Unity uses weight to shape the smoothed tangents.
        /// </summary>
        public void SmoothTangents(int index, float weight)
        {
            if (index < 0 || index >= keyList.Count || keyList.Count < 2) return;
            Keyframe a = keyList[Math.Max(index - 1, 0)], b = keyList[Math.Min(index + 1, keyList.Count - 1)];
            float slope = b.time > a.time ? (b.value - a.value) / (b.time - a.time) : 0f;
            Keyframe k = keyList[index];
            k.inTangent = slope;
            k.outTangent = slope;
            keyList[index] = k;
        }

        public float Evaluate(float time)
        {
            int n = keyList.Count;
            if (n == 0) return 0f;
            if (time <= keyList[0].time) return keyList[0].value;
            if (time >= keyList[n - 1].time) return keyList[n - 1].value;
            int i = 1;
            while (keyList[i].time < time) i++;
            Keyframe k0 = keyList[i - 1], k1 = keyList[i];
            float dt = k1.time - k0.time;
            float t = (time - k0.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * k0.outTangent * dt
                + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * k1.inTangent * dt;
        }
    }
}
