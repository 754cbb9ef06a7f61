/*
 * Shadows UnityEngine.Debug for code in the global namespace, so existing Debug.Log calls bind
 * here. Because of Conditional("DEBUG"), each logging, drawing and Assert call is dropped at
 * compile time, argument evaluation included, unless the calling code defines DEBUG. Only
 * isDebugBuild is always kept.
 */
using System;
using UnityEngine;
using System.Diagnostics;
 
public static class Debug
{
    public static bool isDebugBuild
    {
        get
        {
            return UnityEngine.Debug.isDebugBuild;
        }
    }
 
    [Conditional("DEBUG")]
    public static void Log(object message)
    {
        UnityEngine.Debug.Log(message);
    }
 
    [Conditional("DEBUG")]
    public static void Log(object message, UnityEngine.Object context)
    {
        UnityEngine.Debug.Log(message, context);
    }
 
    [Conditional("DEBUG")]
    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }
 
    [Conditional("DEBUG")]
    public static void LogError(object message, UnityEngine.Object context)
    {
        UnityEngine.Debug.LogError(message, context);
    }
 
    /// <summary>
    /// Unlike Log, this calls ToString itself, so a null message throws a NullReferenceException.
    /// </summary>
    [Conditional("DEBUG")]
    public static void LogWarning(object message)
    {
        UnityEngine.Debug.LogWarning(message.ToString());	
    }
 
    [Conditional("DEBUG")]
    public static void LogWarning(object message, UnityEngine.Object context)
    {
        UnityEngine.Debug.LogWarning(message.ToString(), context);
    }
 
    /// <summary>
    /// default(Color) is transparent black (all components 0).
    /// </summary>
    [Conditional("DEBUG")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0, bool depthTest = true)
    {
        UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest);
    }
 
    [Conditional("DEBUG")]
    public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0, bool depthTest = true)
    {
        UnityEngine.Debug.DrawRay(start, dir, color, duration, depthTest);
    }
 
    /// <summary>
    /// A false condition throws a plain Exception with no message. The check exists only in builds
    /// that define DEBUG.
    /// </summary>
    [Conditional("DEBUG")]
    public static void Assert(bool condition)
    {
        if(!condition)
            throw new System.Exception ();
    }
}
