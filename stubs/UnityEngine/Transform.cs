// Stand-in for the Unity engine: Transform (local and world position, rotation, scale; parent and children).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = Quaternion.Normalized(value); } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 position
        {
            get { return (object)parentT == null ? localPos : parentT.TransformPoint(localPos); }
            set { localPos = (object)parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)parentT == null ? localRot : parentT.rotation * localRot; }
            set
            {
                Quaternion q = Quaternion.Normalized(value);
                localRot = (object)parentT == null ? q : Quaternion.Normalized(Quaternion.Inverse(parentT.rotation) * q);
            }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            // Here lossyScale is the plain per-axis product of local scales up the chain, which
            // matches Unity only while parent rotations keep the axes aligned.
            get { return (object)parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        // The world position, rotation and scale stay, as with SetParent(parent, true).
        public Transform parent
        {
            // This stub gives parent only a setter, unlike Unity, where transform.parent can also
            // be read.
            set
            {
                if (ReferenceEquals(value, parentT)) return;
                for (Transform p = value; (object)p != null; p = p.parentT)
                    if (ReferenceEquals(p, this)) { Debug.LogError("Can't parent a transform to its own child"); return; }
                Vector3 wp = position;
                Quaternion wr = rotation;
                Vector3 ws = lossyScale;
                Runtime.ChangeActivation(go, () =>
                {
                    if ((object)parentT != null) parentT.children.Remove(this);
                    parentT = value;
                    if ((object)value != null) value.children.Add(this);
                    position = wp;
                    rotation = wr;
                    Vector3 ps = (object)value == null ? Vector3.one : value.lossyScale;
                    localScl = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
                });
            }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while ((object)t.parentT != null) t = t.parentT;
                return t;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.children)
                    if (c.go.nameValue == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        static float Div(float a, float b) { return Math.Abs(b) < 1e-12f ? a : a / b; }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 v = localPos + localRot * Vector3.Scale(localScl, position);
            return (object)parentT == null ? v : parentT.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 v = (object)parentT == null ? position : parentT.InverseTransformPoint(position);
            v = Quaternion.Inverse(localRot) * (v - localPos);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self) localRotation = localRot * q;
            else rotation = q * rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }
    }
}
