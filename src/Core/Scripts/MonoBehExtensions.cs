/*
 * Extension overloads that take a method delegate and pass only its name to MonoBehaviour's
 * string-based Invoke, CancelInvoke, InvokeRepeating, StartCoroutine and StopCoroutine, so the
 * named method is checked when compiling. The Re- variants first cancel or stop everything under
 * that name, then schedule or start once more.
 */
using System.Collections;
using UnityEngine;

public static class MonoBehExtensions {
  // This is just a substitute for the Func<T>, which we don't have available
  // in Unity.
  public delegate void Task();

  public static void Invoke(this MonoBehaviour monoBeh, Task task,
      float newTime) {
    // Only the method name reaches Unity. The delegate's target is ignored and the call runs on
    // monoBeh, so the method must belong to monoBeh's own script.
    monoBeh.Invoke(task.Method.Name, newTime);
  }

  public static void Reinvoke(this MonoBehaviour monoBeh, Task task,
      float newTime) {
    string funcName = task.Method.Name;
    monoBeh.CancelInvoke(funcName);
    monoBeh.Invoke(funcName, newTime);
  }

  public static void Reinvoke(this MonoBehaviour monoBeh, string funcName,
      float newTime) {
    monoBeh.CancelInvoke(funcName);
    monoBeh.Invoke(funcName, newTime);
  }

  public static void CancelInvoke(this MonoBehaviour monoBeh, Task task) {
    monoBeh.CancelInvoke(task.Method.Name);
  }

  public static void InvokeRepeating(this MonoBehaviour monoBeh, Task task,
      float delay, float rate) {
    monoBeh.InvokeRepeating(task.Method.Name, delay, rate);
  }

  public static void ReinvokeRepeating(this MonoBehaviour monoBeh, Task task,
      float delay, float rate) {
    string funcName = task.Method.Name;
    monoBeh.CancelInvoke(funcName);
    monoBeh.InvokeRepeating(funcName, delay, rate);
  }

  // Coroutines
  // Need to specify shadow type for compile time checking
  public delegate IEnumerator CoroutineTask();

  public static Coroutine StartCoroutine(this MonoBehaviour monoBeh,
      CoroutineTask task) {
    return monoBeh.StartCoroutine(task.Method.Name);
  }

  public static void StopCoroutine(this MonoBehaviour monoBeh,
      CoroutineTask task) {
    monoBeh.StopCoroutine(task.Method.Name);
  }

  public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh,
      string coroName) {
    // Only coroutines started by name can be stopped by name, so the restart also starts by name.
    monoBeh.StopCoroutine(coroName);
    return monoBeh.StartCoroutine(coroName);
  }

  public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh,
      CoroutineTask task) {
    monoBeh.StopCoroutine(task.Method.Name);
    return monoBeh.StartCoroutine(task.Method.Name);
  }
}
