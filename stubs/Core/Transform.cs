// Stand-in of the Unity engine, written from the callers in src/: Transform and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        Vector3 _localPosition = Vector3.zero, _localScale = Vector3.one;
        Quaternion _localRotation = Quaternion.identity;

        internal Transform() { }

        public bool hasChanged { get; set; }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; hasChanged = true; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; hasChanged = true; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; hasChanged = true; } }

        public Vector3 position
        {
            get { return _parent != null ? _parent.TransformPoint(_localPosition) : _localPosition; }
            set { localPosition = _parent != null ? _parent.InverseTransformPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return _parent != null ? _parent.rotation * _localRotation : _localRotation; }
            set { localRotation = _parent != null ? Quaternion.Inverse(_parent.rotation) * value : value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get { return _parent != null ? Vector3.Scale(_parent.lossyScale, _localScale) : _localScale; }
        }

        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

        public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale); } }

        public Transform parent { get { return _parent; } set { SetParent(value, true); } }

        public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t._parent) if (t == parent) return true;
            return false;
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent || (p != null && p.IsChildOf(this))) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Transform old = _parent;
            GameObject go = gameObject;
            if (old != null) old.children.Remove(this); else go.sceneData?.roots.Remove(go);
            if (p != null) { p.children.Add(this); go.sceneData = null; }
            else go.sceneData = old.root.gameObject.sceneData;
            _parent = p;
            if (p == null) go.sceneData?.roots.Add(go);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (old != null && old.gameObject.activeInHierarchy) old.gameObject.Send("OnTransformChildrenChanged", null);
            if (p != null && p.gameObject.activeInHierarchy) p.gameObject.Send("OnTransformChildrenChanged", null);
            go.RefreshActive();
        }

        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        // A direct child by name, or a path of names separated by '/'.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
                if ((t = next) == null) return null;
            }
            return t;
        }

        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 w = _localPosition + _localRotation * Vector3.Scale(_localScale, p);
            return _parent != null ? _parent.TransformPoint(w) : w;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = _parent != null ? _parent.InverseTransformPoint(p) : p;
            Vector3 v = Quaternion.Inverse(_localRotation) * (l - _localPosition);
            return new Vector3(Div(v.x, _localScale.x), Div(v.y, _localScale.y), Div(v.z, _localScale.z));
        }

        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = _localRotation * q; else rotation = q * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir, worldUp);
        }

        internal void CopyFrom(Transform other)
        {
            _parent = other._parent;
            _localPosition = other._localPosition;
            _localRotation = other._localRotation;
            _localScale = other._localScale;
            children.AddRange(other.children);
            foreach (Transform c in children) c._parent = this;
            if (_parent != null) _parent.children[_parent.children.IndexOf(other)] = this;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }

        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - new Vector2(sizeDelta.x * pivot.x, sizeDelta.y * pivot.y); }
            set
            {
                Vector2 d = value - offsetMin;
                sizeDelta -= d;
                anchoredPosition += new Vector2(d.x * (1f - pivot.x), d.y * (1f - pivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + new Vector2(sizeDelta.x * (1f - pivot.x), sizeDelta.y * (1f - pivot.y)); }
            set
            {
                Vector2 d = value - offsetMax;
                sizeDelta += d;
                anchoredPosition += new Vector2(d.x * pivot.x, d.y * pivot.y);
            }
        }
    }
}
