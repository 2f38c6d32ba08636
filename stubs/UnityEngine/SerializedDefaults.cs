// Stand-in internals (not engine API): the engine gives a new script or asset an empty value for each serialized
// field left null (string "", empty list or array, a new instance of a [Serializable] class); this does the same.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedDefaults
    {
        internal static void Fill(object target)
        {
            Fill(target, typeof(Object), 0);
        }

        static void Fill(object target, Type stop, int depth)
        {
            // Nested [Serializable] classes are filled only down to this depth here, while Unity's
            // serializer goes to a depth of 10.
            if (depth > 7)
            {
                return;
            }
            for (Type t = target.GetType(); t != null && t != stop && t != typeof(object); t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly && !(target is Events.UnityEventBase))
                {
                    continue;
                }
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Object.IsSerializedField(f) || f.GetValue(target) != null)
                    {
                        continue;
                    }
                    object value = Empty(f.FieldType, depth);
                    if (value != null)
                    {
                        f.SetValue(target, value);
                    }
                }
            }
        }

        static object Empty(Type type, int depth)
        {
            if (type == typeof(string))
            {
                return "";
            }
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (type.IsClass && !type.IsAbstract && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                && !type.IsGenericTypeDefinition && (type.Attributes & TypeAttributes.Serializable) != 0
                && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                && !typeof(IDictionary).IsAssignableFrom(type))
            {
                object value = Activator.CreateInstance(type, true);
                Fill(value, typeof(object), depth + 1);
                return value;
            }
            return null;
        }
    }
}
