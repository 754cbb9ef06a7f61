// Stand-in for the iTween tweening library: MoveTo, ScaleTo, FadeTo, ColorTo and Stop, run over frames in scaled time by a hidden component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Tweens the position, scale or colours of a GameObject. Each call adds an iTweenRunner component
/// that waits out any delay, reads the start values, and then eases toward the target on each
/// Update in scaled time. On the last frame the runner destroys itself and calls the oncomplete
/// method by reflection. A runner that starts replaces any running runner of the same kind on that
/// object, with fade and colour counting as one kind.
/// </summary>
public static class iTween
{
    /// <summary>
    /// This stub has only these easings, whereas iTween also has others such as easeOutBounce,
    /// spring and punch, which cannot be passed here.
    /// </summary>
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeInQuint,
        easeOutQuint,
        easeInSine,
        easeInOutSine,
        easeOutExpo,
        linear,
    }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTweenRunner.Launch(target, iTweenRunner.Kind.Position, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTweenRunner.Launch(target, iTweenRunner.Kind.Scale, args);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        iTweenRunner.Launch(target, iTweenRunner.Kind.Fade, args);
    }

    public static void ColorTo(GameObject target, Hashtable args)
    {
        iTweenRunner.Launch(target, iTweenRunner.Kind.Color, args);
    }

    // Stops every tween of that object (not of its children), without their oncomplete.
    public static void Stop(GameObject target)
    {
        foreach (var runner in target.GetComponents<iTweenRunner>())
            runner.Finish();
    }

    internal static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
            case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
            case EaseType.easeInQuint: return t * t * t * t * t;
            case EaseType.easeOutQuint: return 1f - (float)Math.Pow(1f - t, 5);
            case EaseType.easeInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
            case EaseType.easeInOutSine: return (1f - (float)Math.Cos(t * Math.PI)) / 2f;
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            default: return t;
        }
    }
}

// One running tween, added to the tweened object: the frame loop drives it and it dies with the object.
internal class iTweenRunner : MonoBehaviour
{
    internal enum Kind { Position, Scale, Fade, Color }

    private Kind kind;
    private Dictionary<string, object> args;
    private float time;
    private float delay;
    private iTween.EaseType ease;
    private bool isLocal;
    private bool running;
    private bool finished;
    private float elapsed;

    private Vector3 fromVector;
    private Vector3 toVector;
    private readonly List<Action<float>> colorSetters = new List<Action<float>>();

    internal static void Launch(GameObject target, Kind kind, Hashtable table)
    {
        var args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry entry in table)
            args[entry.Key.ToString()] = entry.Value;

        var runner = target.AddComponent<iTweenRunner>();
        runner.kind = kind;
        runner.args = args;
        // Only time, delay, easetype, islocal, position, scale, alpha, color, oncomplete and
        // oncompletetarget are read. iTween arguments such as speed, x, y, z, looptype,
        // ignoretimescale and oncompleteparams are ignored here, and position and scale must be
        // given as a Vector3, where iTween also takes a Transform.
        runner.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        runner.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        runner.ease = !args.ContainsKey("easetype") ? iTween.EaseType.easeOutExpo
            : args["easetype"] is string name ? (iTween.EaseType)Enum.Parse(typeof(iTween.EaseType), name, true)
            : (iTween.EaseType)args["easetype"];
        runner.isLocal = args.ContainsKey("islocal") && Convert.ToBoolean(args["islocal"]);
    }

    private void Update()
    {
        if (finished)
            return;
        float dt = Time.deltaTime;
        if (!running)
        {
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f)
                    return;
                dt = -delay;
            }
            Begin();
        }

        elapsed += dt;
        float t = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
        Apply(iTween.Ease(ease, t));
        if (t >= 1f)
            Complete();
    }

    // Takes the start values and replaces any tween of the same kind already running on the object.
    private void Begin()
    {
        running = true;
        foreach (var other in gameObject.GetComponents<iTweenRunner>())
            if (other != this && other.running && !other.finished && Group(other.kind) == Group(kind))
                other.Finish();

        switch (kind)
        {
            case Kind.Position:
                fromVector = isLocal ? transform.localPosition : transform.position;
                toVector = (Vector3)args["position"];
                break;
            case Kind.Scale:
                fromVector = transform.localScale;
                toVector = (Vector3)args["scale"];
                break;
            default:
                bool alphaOnly = kind == Kind.Fade;
                float alpha = alphaOnly ? Convert.ToSingle(args["alpha"]) : 0f;
                Color target = alphaOnly ? default(Color) : (Color)args["color"];
                foreach (var renderer in GetComponentsInChildren<Renderer>(true))
                {
                    var sprite = renderer as SpriteRenderer;
                    if (sprite != null)
                        AddColorSetter(sprite.color, c => sprite.color = c, alphaOnly, alpha, target);
                    else
                    {
                        var material = renderer.material;
                        AddColorSetter(material.color, c => material.color = c, alphaOnly, alpha, target);
                    }
                }
                foreach (var text in GetComponentsInChildren<TextMesh>(true))
                    AddColorSetter(text.color, c => text.color = c, alphaOnly, alpha, target);
                break;
        }
    }

    // FadeTo and ColorTo both drive the colours, so they replace each other.
    private static Kind Group(Kind kind)
    {
        return kind == Kind.Fade ? Kind.Color : kind;
    }

    private void AddColorSetter(Color from, Action<Color> set, bool alphaOnly, float alpha, Color target)
    {
        Color to = alphaOnly ? new Color(from.r, from.g, from.b, alpha) : target;
        colorSetters.Add(p => set(new Color(
            from.r + (to.r - from.r) * p,
            from.g + (to.g - from.g) * p,
            from.b + (to.b - from.b) * p,
            from.a + (to.a - from.a) * p)));
    }

    private void Apply(float p)
    {
        switch (kind)
        {
            case Kind.Position:
                Vector3 position = fromVector + (toVector - fromVector) * p;
                if (isLocal)
                    transform.localPosition = position;
                else
                    transform.position = position;
                break;
            case Kind.Scale:
                transform.localScale = fromVector + (toVector - fromVector) * p;
                break;
            default:
                foreach (var set in colorSetters)
                    set(p);
                break;
        }
    }

    internal void Finish()
    {
        finished = true;
        Destroy(this);
    }

    // Ends the tween, then calls the oncomplete method on every MonoBehaviour of the target that has it, as SendMessage does.
    private void Complete()
    {
        Finish();
        if (!args.ContainsKey("oncomplete"))
            return;
        string method = (string)args["oncomplete"];
        GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
        if (target == null)
            return;
        foreach (var behaviour in target.GetComponents<MonoBehaviour>())
        {
            if (behaviour is iTweenRunner)
                continue;
            for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info == null)
                    continue;
                info.Invoke(behaviour, null);
                break;
            }
        }
    }
}
