// Stand-in for the game engine's UnityEngine.Transform: the parent/child tree with sibling order, local position,
// rotation and scale, and the world values computed through the parents.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized]
        internal readonly List<Transform> m_children = new List<Transform>();
        [NonSerialized]
        Transform m_parent;
        Vector3 m_localPosition;
        Quaternion m_localRotation = Quaternion.identity;
        Vector3 m_localScale = Vector3.one;

        public bool hasChanged { get; set; } = true;

        // ---- Tree ----

        public Transform parent
        {
            get
            {
                return m_parent;
            }
            set
            {
                SetParent(value, true);
            }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_parent != null)
                {
                    t = t.m_parent;
                }
                return t;
            }
        }

        public int childCount => m_children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_children.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            }
            return m_children[index];
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent)
            {
                return;
            }
            for (Transform t = p; t != null; t = t.m_parent)
            {
                if (t == this)
                {
                    Debug.LogError("SetParent: a transform cannot be parented to itself or to its own child.");
                    return;
                }
            }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            gameObject.m_scene = gameObject.scene;
            DetachFromParent();
            if (!ReferenceEquals(p, null) && !p.m_destroyed)
            {
                m_parent = p;
                p.m_children.Add(this);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                if (m_parent != null)
                {
                    Vector3 ps = m_parent.lossyScale;
                    m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
                }
                else
                {
                    m_localScale = scale;
                }
            }
            hasChanged = true;
            gameObject.HierarchyActiveChanged(wasActive);
        }

        internal void DetachFromParent()
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
                m_parent = null;
            }
        }

        public void DetachChildren()
        {
            foreach (Transform child in m_children.ToArray())
            {
                child.SetParent(null, true);
            }
        }

        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.m_children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        List<Transform> Siblings
        {
            get
            {
                if (m_parent != null)
                {
                    return m_parent.m_children;
                }
                var roots = new List<Transform>();
                foreach (GameObject go in EngineLoop.s_gameObjects)
                {
                    if (go.transform.m_parent == null)
                    {
                        roots.Add(go.transform);
                    }
                }
                return roots;
            }
        }

        public int GetSiblingIndex()
        {
            return Siblings.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            // A transform with no parent keeps its place here, so SetAsFirstSibling and
            // SetAsLastSibling do nothing on roots either; Unity reorders the scene's root
            // objects.
            if (m_parent == null)
            {
                return;
            }
            List<Transform> list = m_parent.m_children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the child list, so children added or removed during a foreach
            // don't change the pass, whereas Unity's enumerator reads the children by index as it
            // goes.
            return m_children.ToArray().GetEnumerator();
        }

        // ---- Local values ----

        public Vector3 localPosition
        {
            get
            {
                return m_localPosition;
            }
            set
            {
                m_localPosition = value;
                hasChanged = true;
            }
        }

        public Quaternion localRotation
        {
            get
            {
                return m_localRotation;
            }
            set
            {
                m_localRotation = value;
                hasChanged = true;
            }
        }

        public Vector3 localScale
        {
            get
            {
                return m_localScale;
            }
            set
            {
                m_localScale = value;
                hasChanged = true;
            }
        }

        public Vector3 localEulerAngles
        {
            get
            {
                return m_localRotation.eulerAngles;
            }
            set
            {
                localRotation = Quaternion.Euler(value);
            }
        }

        // ---- World values ----

        public Vector3 position
        {
            get
            {
                return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition);
            }
            set
            {
                localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value);
            }
        }

        public Quaternion rotation
        {
            get
            {
                return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation;
            }
            set
            {
                localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
            }
        }

        public Vector3 eulerAngles
        {
            get
            {
                return rotation.eulerAngles;
            }
            set
            {
                rotation = Quaternion.Euler(value);
            }
        }

        public Vector3 lossyScale => m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale);

        public Vector3 forward
        {
            get
            {
                return rotation * Vector3.forward;
            }
            set
            {
                rotation = Quaternion.LookRotation(value);
            }
        }

        public Vector3 right => rotation * Vector3.right;

        public Vector3 up => rotation * Vector3.up;

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 v = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, point);
            return m_parent == null ? v : m_parent.TransformPoint(v);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = m_parent == null ? point : m_parent.InverseTransformPoint(point);
            Vector3 v = Quaternion.Inverse(m_localRotation) * (local - m_localPosition);
            return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
        }

        public Vector3 InverseTransformPoint(float x, float y, float z)
        {
            return InverseTransformPoint(new Vector3(x, y, z));
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z), Space.Self);
        }

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            Translate(new Vector3(x, y, z), relativeTo);
        }

        public void Translate(Vector3 translation, Transform relativeTo)
        {
            position += relativeTo != null ? relativeTo.TransformDirection(translation) : translation;
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRotation = m_localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            Rotate(axis, angle, Space.Self);
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion q = Quaternion.AngleAxis(angle, relativeTo == Space.Self ? TransformDirection(axis) : axis);
            rotation = q * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position, Vector3.up);
        }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            LookAt(target.position, worldUp);
        }

        public void LookAt(Vector3 worldPosition)
        {
            LookAt(worldPosition, Vector3.up);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-12f)
            {
                rotation = Quaternion.LookRotation(dir, worldUp);
            }
        }

        internal void ReplaceWith(Transform other)
        {
            other.CopyFrom(this);
            other.m_parent = m_parent;
            if (m_parent != null)
            {
                m_parent.m_children[m_parent.m_children.IndexOf(this)] = other;
            }
            foreach (Transform child in m_children)
            {
                child.m_parent = other;
                other.m_children.Add(child);
            }
            m_children.Clear();
            m_parent = null;
        }

        internal void CopyFrom(Transform other)
        {
            m_localPosition = other.m_localPosition;
            m_localRotation = other.m_localRotation;
            m_localScale = other.m_localScale;
            if (this is RectTransform rt && other is RectTransform src)
            {
                rt.CopyRect(src);
            }
        }

        static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }
    }
}
