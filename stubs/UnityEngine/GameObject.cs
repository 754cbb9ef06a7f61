// Stand-in for the Unity engine: GameObject (name, tag, active state, components).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal Transform tr;
        internal bool activeSelfValue = true;
        internal bool isAsset;
        internal bool keepOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            nameValue = name;
            tr = new Transform();
            tr.go = this;
            components.Add(tr);
            isAsset = !inScene;
            if (inScene) Runtime.objects.Add(this);
        }

        /// <summary>
        /// Any string can be set as a tag here, where Unity throws for a tag that is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && ((object)tr.parentT == null || tr.parentT.go.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            Runtime.ChangeActivation(this, () => activeSelfValue = value);
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            List<T> list = new List<T>();
            AddInChildren(list, includeInactive);
            return list.ToArray();
        }

        void AddInChildren<T>(List<T> list, bool includeInactive) where T : Component
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(GetComponents<T>());
            foreach (Transform child in tr.children) child.go.AddInChildren(list, includeInactive);
        }

        public T AddComponent<T>() where T : Component
        {
            Component c = Runtime.NewComponent(typeof(T));
            c.go = this;
            components.Add(c);
            if (!isAsset && activeInHierarchy) Runtime.Activate(c);
            return (T)c;
        }

        /// <summary>
        /// A tag that is not defined simply gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Runtime.objects.ToArray())
                if (!g.destroyed && g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
    }
}
