// Stand-in for the game engine's UnityEngine.Object: identity, name, destroyed-is-null comparison, Destroy,
// Instantiate (a copy of the serialized fields, references inside the copied hierarchy pointed at the copies) and the Find* searches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        readonly int m_instanceId = System.Threading.Interlocked.Increment(ref s_nextId);
        [NonSerialized]
        internal bool m_destroyed;
        [NonSerialized]
        internal bool m_dontDestroyOnLoad;
        string m_name = "";

        public virtual string name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value ?? "";
            }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return m_instanceId;
        }

        public override int GetHashCode()
        {
            return m_instanceId;
        }

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && m_destroyed;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x);
            bool yn = IsNull(y);
            if (xn || yn)
            {
                return xn && yn;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        // ---- Destroy ----

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
                return;
            }
            EngineLoop.DestroyLater(obj, Math.Max(0f, t));
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is ignored here. Unity refuses to destroy an asset unless it
            // is true.
            if (IsNull(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.DestroyNow();
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not allowed.");
                    return;
                }
                c.gameObject.RemoveComponentNow(c);
            }
            else
            {
                obj.m_destroyed = true;
                if (obj is ScriptableObject so)
                {
                    so.CallDestroyMessages();
                    EngineLoop.s_scriptables.Remove(so);
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target))
            {
                return;
            }
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.m_dontDestroyOnLoad = true;
            }
            else
            {
                target.m_dontDestroyOnLoad = true;
            }
        }

        // ---- Instantiate ----

        public static Object Instantiate(Object original)
        {
            return CloneObject(original, null, false, null, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return CloneObject(original, parent, false, null, null);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return CloneObject(original, parent, instantiateInWorldSpace, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return CloneObject(original, null, true, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return CloneObject(original, parent, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)CloneObject(original, null, false, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)CloneObject(original, parent, false, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)CloneObject(original, parent, worldPositionStays, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)CloneObject(original, null, true, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)CloneObject(original, parent, true, position, rotation);
        }

        static Object CloneObject(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is GameObject || original is Component)
            {
                GameObject srcGo = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<Object, Object>();
                GameObject copy = srcGo.CloneHierarchy(map);
                foreach (var pair in map.ToList())
                {
                    if (pair.Key is Component src && !(src is Transform))
                    {
                        CopyFields(src, pair.Value, map, typeof(Component));
                    }
                }
                Transform t = copy.transform;
                if (position.HasValue)
                {
                    t.SetParent(parent, false);
                    t.position = position.Value;
                    t.rotation = rotation.Value;
                }
                else if (parent == null)
                {
                    t.position = srcGo.transform.position;
                    t.rotation = srcGo.transform.rotation;
                }
                else
                {
                    if (worldStays)
                    {
                        t.localPosition = srcGo.transform.position;
                        t.localRotation = srcGo.transform.rotation;
                        t.SetParent(parent, true);
                    }
                    else
                    {
                        t.SetParent(parent, false);
                    }
                }
                copy.name = srcGo.name + "(Clone)";
                copy.AwakeHierarchy();
                return original is GameObject ? copy : map[original];
            }
            Object clone = (Object)CreateRaw(original.GetType());
            CopyFields(original, clone, new Dictionary<Object, Object> { { original, clone } }, typeof(Object));
            clone.name = original.name + "(Clone)";
            if (clone is ScriptableObject so)
            {
                EngineLoop.s_scriptables.Add(so);
                so.CallCreateMessages();
            }
            return clone;
        }

        internal static object CreateRaw(Type t)
        {
            return Activator.CreateInstance(t, true);
        }

        /// <summary>Copies the fields the engine would serialize (all fields for the stand-ins' own types) from src to dst, down to (not including) the stop type.</summary>
        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, Type stop)
        {
            for (Type t = src.GetType(); t != null && t != stop && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || (f.IsInitOnly && !engineType))
                    {
                        continue;
                    }
                    if (!engineType && !IsSerializedField(f))
                    {
                        continue;
                    }
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, 0, engineType));
                }
            }
        }

        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || (f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly)
            {
                return false;
            }
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth, bool engineType)
        {
            // A null value stays null here, whereas Unity's serializer gives a null field of a
            // serializable class a new instance in the copy.
            if (value == null)
            {
                return null;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || depth > 10)
            {
                return value;
            }
            if (value is Array arr)
            {
                var copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1, engineType), i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map, depth + 1, engineType));
                }
                return list;
            }
            if (t.IsValueType)
            {
                if (t.Assembly == typeof(Object).Assembly || t.Namespace == "System")
                {
                    return value;
                }
                object boxed = Activator.CreateInstance(t);
                CopyFields(value, boxed, map, typeof(ValueType));
                return boxed;
            }
            if ((t.Attributes & TypeAttributes.Serializable) != 0 && !(value is Delegate) && t.Namespace != "System" && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object copy = CreateRaw(t);
                CopyFieldsOfPlain(value, copy, map, depth + 1, engineType);
                return copy;
            }
            return value;
        }

        static void CopyFieldsOfPlain(object src, object dst, Dictionary<Object, Object> map, int depth, bool engineType)
        {
            for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsStatic || (!engineType && !IsSerializedField(f)))
                    {
                        continue;
                    }
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth, engineType));
                }
            }
        }

        // ---- Find ----

        internal static Object FindByInstanceID(int id, Type type)
        {
            foreach (Object o in Search(typeof(Object), true).Concat(EngineLoop.s_scriptables).Concat(Resources.Loaded))
            {
                if (o.m_instanceId == id && type.IsInstanceOfType(o))
                {
                    return o;
                }
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T), false);
        }

        public static T FindObjectOfType<T>(bool includeInactive) where T : Object
        {
            return (T)FindObjectOfType(typeof(T), includeInactive);
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectOfType(type, false);
        }

        public static Object FindObjectOfType(Type type, bool includeInactive)
        {
            return Search(type, includeInactive).FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Search(typeof(T), false).Cast<T>().ToArray();
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            return Search(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Search(type, false).ToArray();
        }

        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            return Search(type, includeInactive).ToArray();
        }

        static IEnumerable<Object> Search(Type type, bool includeInactive)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                foreach (ScriptableObject so in EngineLoop.s_scriptables.ToArray())
                {
                    if (!so.m_destroyed && type.IsInstanceOfType(so))
                    {
                        yield return so;
                    }
                }
                yield break;
            }
            foreach (GameObject go in EngineLoop.s_gameObjects.ToArray())
            {
                if (go.m_destroyed || (!includeInactive && !go.activeInHierarchy))
                {
                    continue;
                }
                // For a type that a GameObject matches, such as Object, the object's components
                // are not searched. Unity's search for Object returns components too.
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                    continue;
                }
                foreach (Component c in go.m_components.ToArray())
                {
                    if (!c.m_destroyed && type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
        }
    }
}
