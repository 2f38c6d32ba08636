// Stand-in for the game engine's UnityEngine.GameObject: components, active flags with the life cycle calls they cause,
// tag and layer, the searches by name and tag. Draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_isAsset;
        internal Scene m_scene;
        bool m_activeSelf = true;
        string m_tag = "Untagged";
        int m_layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_isAsset = asset;
            var t = new Transform();
            t.m_gameObject = this;
            m_components.Add(t);
            if (!asset)
            {
                m_scene = SceneManager.GetActiveScene();
                EngineLoop.s_gameObjects.Add(this);
            }
        }

        internal GameObject(string name, bool asset, bool rect) : this(name, asset)
        {
            if (rect)
            {
                var rt = new RectTransform();
                rt.m_gameObject = this;
                m_components[0] = rt;
            }
        }

        public Transform transform => (Transform)m_components[0];

        public GameObject gameObject => this;

        public Scene scene => transform.parent != null ? transform.root.gameObject.scene : (m_dontDestroyOnLoad ? SceneManager.DontDestroyOnLoadScene : m_scene);

        public bool isStatic { get; set; }

        public string tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                // Any tag is accepted here, and null or empty becomes "Untagged". Unity rejects a
                // tag that is not defined in the Tag Manager with an error.
                m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value;
            }
        }

        public int layer
        {
            get
            {
                return m_layer;
            }
            set
            {
                // Any number is stored here, whereas Unity logs an error for a layer outside 0 to
                // 31.
                m_layer = value;
            }
        }

        public bool CompareTag(string tag)
        {
            // This is a plain string comparison. Unity logs an error when the tag is not defined.
            return m_tag == tag;
        }

        public bool activeSelf => m_activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed && !m_destroying)
                {
                    return false;
                }
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return !m_isAsset && !transform.root.gameObject.m_isAsset;
            }
        }

        internal bool m_destroying;

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_activeSelf = value;
            HierarchyActiveChanged(wasActive);
        }

        /// <summary>Gives the life cycle calls that follow a change of activeInHierarchy of this hierarchy.</summary>
        internal void HierarchyActiveChanged(bool wasActive)
        {
            bool isActive = activeInHierarchy;
            if (wasActive == isActive || m_destroyed)
            {
                return;
            }
            if (isActive)
            {
                ActivateHierarchy();
                return;
            }
            foreach (Component c in HierarchyBehaviours())
            {
                if (c is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                }
                if (c is Behaviour b && b.m_enabledCalled)
                {
                    b.CallDisable();
                }
            }
        }

        IEnumerable<Component> HierarchyBehaviours()
        {
            var list = new List<Component>();
            Collect(transform, list);
            return list;
        }

        static void Collect(Transform t, List<Component> list)
        {
            list.AddRange(t.gameObject.m_components);
            foreach (Transform child in t.m_children.ToArray())
            {
                Collect(child, list);
            }
        }

        /// <summary>Gives Awake and OnEnable to the active components of this hierarchy that have not had them.</summary>
        internal void ActivateHierarchy()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            var list = HierarchyBehaviours().ToList();
            foreach (Component c in list)
            {
                if (!c.m_destroyed && c.gameObject.activeInHierarchy)
                {
                    c.OnActivated();
                }
            }
        }

        internal void AwakeHierarchy()
        {
            ActivateHierarchy();
        }

        // ---- Components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: '" + componentType + "' is not a component type that can be added.");
                return null;
            }
            if (componentType == typeof(Transform))
            {
                return transform;
            }
            if (componentType == typeof(RectTransform))
            {
                if (!(transform is RectTransform))
                {
                    ReplaceTransformWithRect();
                }
                return transform;
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true))
            {
                Component existing = GetComponent(componentType);
                if (existing != null)
                {
                    return null;
                }
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type need in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (need != null && GetComponent(need) == null)
                    {
                        AddComponent(need);
                    }
                }
            }
            var c = (Component)CreateRaw(componentType);
            SerializedDefaults.Fill(c);
            c.m_gameObject = this;
            m_components.Add(c);
            if (activeInHierarchy)
            {
                c.OnActivated();
            }
            return c;
        }

        internal Component AddComponentForClone(Type componentType)
        {
            var c = (Component)CreateRaw(componentType);
            c.m_gameObject = this;
            m_components.Add(c);
            return c;
        }

        void ReplaceTransformWithRect()
        {
            Transform old = transform;
            var rt = new RectTransform();
            rt.m_gameObject = this;
            old.ReplaceWith(rt);
            m_components[0] = rt;
            old.m_destroyed = true;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (!c.m_destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
            {
                if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
                {
                    return c;
                }
            }
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null && !(component is Object o && o == null);
        }

        public bool TryGetComponent(Type type, out Component component)
        {
            component = GetComponent(type);
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            return Components(typeof(T)).Cast<T>().ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            results.AddRange(Components(typeof(T)).Cast<T>());
        }

        public Component[] GetComponents(Type type)
        {
            return Components(type).ToArray();
        }

        internal IEnumerable<Component> Components(Type type)
        {
            return m_components.Where(c => !c.m_destroyed && type.IsInstanceOfType(c)).ToList();
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return InChildren(type, includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return InChildren(typeof(T), false).Cast<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return InChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            results.Clear();
            results.AddRange(InChildren(typeof(T), false).Cast<T>());
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            results.AddRange(InChildren(typeof(T), includeInactive).Cast<T>());
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return InChildren(type, false).ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return InChildren(type, includeInactive).ToArray();
        }

        internal IEnumerable<Component> InChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            CollectChildren(transform, type, includeInactive, list);
            return list;
        }

        static void CollectChildren(Transform t, Type type, bool includeInactive, List<Component> list)
        {
            GameObject go = t.gameObject;
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            list.AddRange(go.Components(type));
            foreach (Transform child in t.m_children.ToArray())
            {
                CollectChildren(child, type, includeInactive, list);
            }
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)InParents(typeof(T), false).FirstOrDefault();
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return (T)(object)InParents(typeof(T), includeInactive).FirstOrDefault();
        }

        public Component GetComponentInParent(Type type)
        {
            return InParents(type, false).FirstOrDefault();
        }

        public T[] GetComponentsInParent<T>()
        {
            return InParents(typeof(T), false).Cast<T>().ToArray();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            return InParents(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        internal IEnumerable<Component> InParents(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    list.AddRange(t.gameObject.Components(type));
                }
            }
            return list;
        }

        // ---- Searches ----

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.Contains('/'))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in EngineLoop.s_gameObjects.ToArray())
                {
                    if (!go.m_destroyed && go.transform.parent == null && go.name == rootName && go.activeInHierarchy)
                    {
                        if (slash < 0)
                        {
                            return go;
                        }
                        Transform found = go.transform.Find(path.Substring(slash + 1));
                        if (found != null && found.gameObject.activeInHierarchy)
                        {
                            return found.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject go in EngineLoop.s_gameObjects.ToArray())
            {
                if (!go.m_destroyed && go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries gives null in this stub, and so does a tag that is not
            // defined. Unity throws for an undefined tag.
            return EngineLoop.s_gameObjects.FirstOrDefault(go => !go.m_destroyed && go.m_tag == tag && go.activeInHierarchy);
        }

        /// <summary>A primitive as the engine makes it: a mesh filter, a mesh renderer and the collider of its shape.</summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            // The mesh filter gets no mesh in this stub, whereas Unity fills it with the built-in
            // mesh of the shape.
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            switch (type)
            {
                case PrimitiveType.Sphere:
                    go.AddComponent<SphereCollider>();
                    break;
                case PrimitiveType.Capsule:
                case PrimitiveType.Cylinder:
                    go.AddComponent<CapsuleCollider>();
                    break;
                case PrimitiveType.Cube:
                    go.AddComponent<BoxCollider>();
                    break;
                default:
                    go.AddComponent<MeshCollider>();
                    break;
            }
            return go;
        }

        // ---- Stand-in internals: destroy and clone ----

        internal void DestroyNow()
        {
            if (m_destroyed)
            {
                return;
            }
            var all = HierarchyBehaviours().ToList();
            var gos = all.Select(c => c.gameObject).Distinct().ToList();
            foreach (Component c in all)
            {
                if (c is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                }
                if (c is Behaviour b && b.m_enabledCalled)
                {
                    b.CallDisable();
                }
            }
            foreach (GameObject go in gos)
            {
                go.m_destroying = true;
            }
            foreach (Component c in all)
            {
                c.CallDestroy();
            }
            transform.DetachFromParent();
            foreach (GameObject go in gos)
            {
                go.m_destroying = false;
                go.m_destroyed = true;
                foreach (Component c in go.m_components)
                {
                    c.m_destroyed = true;
                }
                EngineLoop.s_gameObjects.Remove(go);
            }
        }

        internal void RemoveComponentNow(Component c)
        {
            if (c.m_destroyed)
            {
                return;
            }
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
            }
            if (c is Behaviour b && b.m_enabledCalled)
            {
                b.CallDisable();
            }
            c.CallDestroy();
            c.m_destroyed = true;
            m_components.Remove(c);
        }

        internal GameObject CloneHierarchy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, false, transform is RectTransform);
            map[this] = copy;
            copy.m_activeSelf = m_activeSelf;
            copy.m_tag = m_tag;
            copy.m_layer = m_layer;
            copy.isStatic = isStatic;
            copy.hideFlags = hideFlags;
            map[transform] = copy.transform;
            copy.transform.CopyFrom(transform);
            foreach (Component c in m_components)
            {
                if (c is Transform || c.m_destroyed)
                {
                    continue;
                }
                map[c] = copy.AddComponentForClone(c.GetType());
            }
            foreach (Transform child in transform.m_children)
            {
                GameObject childCopy = child.gameObject.CloneHierarchy(map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }
}
