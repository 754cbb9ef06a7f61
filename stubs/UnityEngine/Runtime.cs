// Stand-in for the Unity engine: the scene runtime (frame loop, messages, coroutines, Invoke, Destroy, Instantiate, level loading).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal sealed class CoroutineState
    {
        internal MonoBehaviour owner;
        internal string name;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double waitUntil;
        internal int steppedFrame;
        internal bool done;
    }

    internal sealed class InvokeEntry
    {
        internal MonoBehaviour owner;
        internal string name;
        internal double due;
        internal float rate;
        internal int createdFrame;
        internal bool cancelled;
    }

    internal static class Runtime
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<CoroutineState> coroutines = new List<CoroutineState>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static string pendingLevel;
        static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
        static Collider mouseTarget;
        static bool inFrame;
        internal static int frameIndex;

        internal static void Clear()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingLevel = null;
            pendingOps.Clear();
            mouseTarget = null;
            frameIndex = 0;
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            (Type, string, int) key = (type, name, argc);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc) { found = m; break; }
            methods[key] = found;
            return found;
        }

        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Host.Exceptions.Add(e);
            Host.Log.Add("Exception: " + e.GetType().Name + ": " + e.Message);
        }

        internal static object Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try { return m.Invoke(b, args); }
            catch (Exception e) { Report(e); return null; }
        }

        internal static object Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), message, args.Length);
            return m == null ? null : Call(b, m, args.Length == 0 ? null : args);
        }

        internal static void Activate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (!b.destroyed && b.enabled && b.go.activeInHierarchy) Send(b, "OnEnable");
        }

        static void Collect(GameObject g, List<GameObject> list)
        {
            list.Add(g);
            foreach (Transform c in g.tr.children.ToArray()) Collect(c.go, list);
        }

        internal static void ChangeActivation(GameObject root, Action change)
        {
            if (root.isAsset || root.destroyed) { change(); return; }
            List<GameObject> list = new List<GameObject>();
            Collect(root, list);
            bool[] before = new bool[list.Count];
            for (int i = 0; i < list.Count; i++) before[i] = list[i].activeInHierarchy;
            change();
            for (int i = 0; i < list.Count; i++)
            {
                GameObject g = list[i];
                if (g.destroyed || g.activeInHierarchy == before[i]) continue;
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || b.destroyed) continue;
                    if (g.activeInHierarchy)
                    {
                        Activate(b);
                    }
                    else
                    {
                        if (b.enabled) Send(b, "OnDisable");
                        StopCoroutines(b, null);
                    }
                }
            }
        }

        // ---- frame ----

        internal static void Frame()
        {
            if (inFrame) throw new InvalidOperationException("Host.Frame can't run inside a frame");
            inFrame = true;
            frameIndex++;
            try
            {
                ApplyPendingLoad();
                foreach (MonoBehaviour b in Behaviours())
                {
                    if (b.started || !b.awoken || !b.enabled || b.destroyed || !b.go.activeInHierarchy) continue;
                    b.started = true;
                    IEnumerator routine = Send(b, "Start") as IEnumerator;
                    if (routine != null) StartCoroutine(b, routine, "Start");
                }
                MouseMessages();
                // Only Update is sent each frame: FixedUpdate, LateUpdate and OnGUI never run
                // here, unlike Unity.
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && b.enabled && !b.destroyed && b.go.activeInHierarchy) Send(b, "Update");
                RunCoroutines();
                RunInvokes();
                RunDestroys();
            }
            finally
            {
                inFrame = false;
            }
            Time.Advance(Host.FrameTime);
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b) list.Add(b);
            }
            return list;
        }

        static void MouseMessages()
        {
            // Only OnMouseDown, OnMouseDrag and OnMouseUp are sent; Unity also sends OnMouseEnter,
            // OnMouseOver, OnMouseExit and OnMouseUpAsButton.
            if (Input.mouseDown)
            {
                mouseTarget = null;
                Camera cam = Camera.main;
                RaycastHit hit;
                if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
                {
                    mouseTarget = hit.collider;
                    SendMouse("OnMouseDown");
                }
            }
            else if (Input.mouseHeld && mouseTarget != null)
            {
                SendMouse("OnMouseDrag");
            }
            if (Input.mouseUp && mouseTarget != null)
            {
                SendMouse("OnMouseUp");
                mouseTarget = null;
            }
        }

        static void SendMouse(string message)
        {
            GameObject g = mouseTarget.go;
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b && b.enabled && !b.destroyed) Send(b, message);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.go == null || owner.go.isAsset || owner.destroyed || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            CoroutineState st = new CoroutineState { owner = owner, name = name };
            st.stack.Push(routine);
            coroutines.Add(st);
            Step(st);
            return new Coroutine(st);
        }

        static void Step(CoroutineState st)
        {
            st.steppedFrame = frameIndex;
            st.wait = null;
            while (!st.done)
            {
                IEnumerator top = st.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); st.done = true; return; }
                if (st.done) return;
                if (!moved)
                {
                    st.stack.Pop();
                    if (st.stack.Count == 0) { st.done = true; return; }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { st.stack.Push(nested); continue; }
                st.wait = current;
                if (current is WaitForSeconds w) st.waitUntil = Time.timeD + w.seconds;
                return;
            }
        }

        static bool Ready(CoroutineState st)
        {
            if (frameIndex <= st.steppedFrame) return false;
            object w = st.wait;
            if (w is WaitForSeconds) return Time.timeD + 1e-6 >= st.waitUntil;
            if (w is Coroutine c) return c.state.done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is WWW www) return www.isDone;
            // Any other yield value, null included, resumes on the next frame after Update; in
            // Unity WaitForEndOfFrame and WaitForFixedUpdate resume at other points in the frame.
            return true;
        }

        static void RunCoroutines()
        {
            foreach (CoroutineState st in coroutines.ToArray())
            {
                if (st.done) continue;
                if (st.owner.destroyed || !st.owner.go.activeInHierarchy) { st.done = true; continue; }
                if (Ready(st)) Step(st);
            }
            coroutines.RemoveAll(s => s.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (CoroutineState st in coroutines)
                if (st.owner == (object)owner && (name == null || st.name == name))
                    st.done = true;
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            if (FindMethod(owner.GetType(), name, 0) == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry { owner = owner, name = name, due = Time.timeD + time, rate = rate, createdFrame = frameIndex });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in invokes)
                if (e.owner == (object)owner && e.name == name) e.cancelled = true;
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.cancelled) continue;
                if (e.owner.destroyed) { e.cancelled = true; continue; }
                if (frameIndex <= e.createdFrame || Time.timeD + 1e-6 < e.due) continue;
                if (e.rate > 0f) e.due += e.rate; else e.cancelled = true;
                Send(e.owner, e.name);
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, Time.timeD + t));
        }

        static void RunDestroys()
        {
            for (int round = 0; round < 10; round++)
            {
                List<Object> due = new List<Object>();
                destroys.RemoveAll(p =>
                {
                    if (Time.timeD + 1e-6 < p.Value) return false;
                    due.Add(p.Key);
                    return true;
                });
                if (due.Count == 0) return;
                foreach (Object o in due) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if ((object)o == null || o.destroyed) return;
            if (o is GameObject g)
            {
                List<GameObject> list = new List<GameObject>();
                Collect(g, list);
                // Assets are destroyed too, just without messages, where Unity refuses Destroy on
                // an asset with an error.
                if (!g.isAsset)
                {
                    foreach (GameObject x in list)
                        if (x.activeInHierarchy)
                            foreach (Component c in x.components.ToArray())
                                if (c is MonoBehaviour b && b.enabled && !b.destroyed) Send(b, "OnDisable");
                    foreach (GameObject x in list)
                        foreach (Component c in x.components.ToArray())
                            if (c is MonoBehaviour b && b.awoken && !b.destroyed) Send(b, "OnDestroy");
                }
                foreach (GameObject x in list)
                {
                    x.destroyed = true;
                    foreach (Component c in x.components) c.destroyed = true;
                }
                if ((object)g.tr.parentT != null) g.tr.parentT.children.Remove(g.tr);
                objects.RemoveAll(x => x.destroyed);
            }
            else if (o is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && (object)c.go != null && !c.go.isAsset)
                {
                    if (b.enabled && c.go.activeInHierarchy) Send(b, "OnDisable");
                    if (b.awoken) Send(b, "OnDestroy");
                }
                c.destroyed = true;
                if ((object)c.go != null) c.go.components.Remove(c);
            }
            else
            {
                o.destroyed = true;
            }
        }

        // ---- level loading ----

        internal static void RequestLoad(string name, AsyncOperation op)
        {
            pendingLevel = name;
            if (op != null) pendingOps.Add(op);
        }

        static void ApplyPendingLoad()
        {
            if (pendingLevel == null) return;
            string name = pendingLevel;
            AsyncOperation[] ops = pendingOps.ToArray();
            pendingLevel = null;
            pendingOps.Clear();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && (object)g.tr.parentT == null && !Kept(g)) DestroyNow(g);
            Application.loadedLevelName = name;
            Action build;
            if (scenes.TryGetValue(name, out build))
            {
                try { build(); }
                catch (Exception e) { Report(e); }
            }
            else
            {
                // An unknown scene name still clears the old scene and loads nothing; Unity logs
                // an error and leaves the current scene as it is.
                Host.Log.Add("Scene '" + name + "' has no registered builder: loaded an empty scene");
            }
            foreach (AsyncOperation op in ops) op.isDone = true;
        }

        static bool Kept(GameObject g)
        {
            if (g.keepOnLoad) return true;
            foreach (Transform c in g.tr.children)
                if (Kept(c.go)) return true;
            return false;
        }

        // ---- finding ----

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (Component c in g.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- instantiate ----

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            // Only game objects and components can be copied here; any other Object fails this
            // cast, where Unity would clone it.
            GameObject source = original as GameObject ?? ((Component)original).go;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> clones = new List<GameObject>();
            GameObject root = CloneTree(source, map, clones);
            root.nameValue = source.nameValue + "(Clone)";
            if ((object)source.tr.parentT != null)
            {
                root.tr.localPos = source.tr.position;
                root.tr.localRot = source.tr.rotation;
                root.tr.localScl = source.tr.lossyScale;
            }
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Key is Component c && !(c is Transform)) CopyFields(c, p.Value, map, 0);
            if (position.HasValue) root.tr.localPos = position.Value;
            if (rotation.HasValue) root.tr.localRotation = rotation.Value;
            objects.AddRange(clones);
            foreach (GameObject g in clones)
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (!c.destroyed) Activate(c);
            return map[original];
        }

        // As in Unity, a component class without a parameterless constructor is still made: only the engine's base constructors run.
        internal static Component NewComponent(Type t)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            Type b = t;
            while (b.GetConstructor(all, null, Type.EmptyTypes, null) == null) b = b.BaseType;
            object c = b == t ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            if (b != t) b.GetConstructor(all, null, Type.EmptyTypes, null).Invoke(c, null);
            return (Component)c;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> clones)
        {
            GameObject g = new GameObject(src.nameValue, false);
            g.isAsset = false;
            g.tag = src.tag;
            g.activeSelfValue = src.activeSelfValue;
            g.tr.localPos = src.tr.localPos;
            g.tr.localRot = src.tr.localRot;
            g.tr.localScl = src.tr.localScl;
            map[src] = g;
            map[src.tr] = g.tr;
            clones.Add(g);
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = NewComponent(c.GetType());
                copy.go = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.tr.children)
            {
                GameObject cc = CloneTree(child.go, map, clones);
                cc.tr.parentT = g.tr;
                g.tr.children.Add(cc.tr);
            }
            return g;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (f.DeclaringType.Assembly == typeof(Object).Assembly) return true;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f)) continue;
                    object value;
                    if (CopyValue(f.GetValue(from), map, depth, out value)) f.SetValue(to, value);
                }
        }

        static bool CopyValue(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            // A null field stays null in the copy; Unity's serializer gives a null field of a
            // serializable class a new instance instead.
            if (v == null) return true;
            if (v is Object o)
            {
                Object mapped;
                if (map.TryGetValue(o, out mapped)) result = mapped;
                return true;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return true;
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
            if (depth > 7) return false;
            if (t.IsArray)
            {
                Array a = (Array)v;
                if (a.Rank != 1) return false;
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e;
                    if (CopyValue(a.GetValue(i), map, depth + 1, out e)) copy.SetValue(e, i);
                }
                result = copy;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)v;
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                {
                    object e;
                    copy.Add(CopyValue(item, map, depth + 1, out e) ? e : null);
                }
                result = copy;
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(t) || !t.IsDefined(typeof(SerializableAttribute), false)) return false;
            string assembly = t.Assembly.GetName().Name;
            if (assembly.StartsWith("System") || assembly == "mscorlib" || assembly == "netstandard") return false;
            object clone = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null
                ? RuntimeHelpers.GetUninitializedObject(t)
                : Activator.CreateInstance(t, true);
            CopyFields(v, clone, map, depth + 1);
            result = clone;
            return true;
        }
    }
}
