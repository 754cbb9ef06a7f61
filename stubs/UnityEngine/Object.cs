// Stand-in for the Unity engine: Object, the base of engine objects (null semantics of destroyed objects, Destroy, Instantiate, Find).
using System;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal string nameValue = "";

        public string name
        {
            get { return this is Component c && (object)c.go != null ? c.go.nameValue : nameValue; }
            set { if (this is Component c && (object)c.go != null) c.go.nameValue = value; else nameValue = value; }
        }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if ((object)obj == null) return;
            Runtime.ScheduleDestroy(obj, t);
        }

        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }

        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        /// <summary>
        /// A child is marked without any warning, and a load then keeps the whole root above it;
        /// Unity warns and applies this only to root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject g) g.keepOnLoad = true;
            else if (target is Component c && (object)c.go != null) c.go.keepOnLoad = true;
        }

        public static Object Instantiate(Object original) { return Runtime.Instantiate(original, null, null); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Runtime.Instantiate(original, null, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Runtime.Instantiate(original, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object o in Runtime.FindObjects(typeof(T))) return (T)o;
            return null;
        }
    }
}
