// Stand-in for the game engine's UnityEngine.ScriptableObject: a data object made by CreateInstance (or read by
// Resources.Load), with its Awake/OnEnable calls on creation and OnDisable/OnDestroy on destruction.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("Instance of " + type + " couldn't be created: it is not a ScriptableObject type that can be made.");
                return null;
            }
            var so = (ScriptableObject)CreateRaw(type);
            SerializedDefaults.Fill(so);
            EngineLoop.s_scriptables.Add(so);
            so.CallCreateMessages();
            return so;
        }

        public static ScriptableObject CreateInstance(string className)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type t in SafeTypes(a))
                {
                    if (t.Name == className && typeof(ScriptableObject).IsAssignableFrom(t))
                    {
                        return CreateInstance(t);
                    }
                }
            }
            // A name that matches no loaded type gives null here with no message, unlike Unity,
            // which also logs an error.
            return null;
        }

        static Type[] SafeTypes(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return Array.FindAll(e.Types, t => t != null);
            }
        }

        internal void CallCreateMessages()
        {
            Call("Awake");
            Call("OnEnable");
        }

        internal void CallDestroyMessages()
        {
            Call("OnDisable");
            Call("OnDestroy");
        }

        /// <summary>Reads the object's messages (private ones too) by reflection, as the engine does.</summary>
        internal void Call(string method)
        {
            for (Type t = GetType(); t != null && t != typeof(ScriptableObject); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    EngineLoop.Guard(() => m.Invoke(this, null));
                    return;
                }
            }
        }
    }
}
