// Stand-in for FullSerializer's fsMetaType: the members of a type that are written (public fields, fields marked
// [SerializeField], public auto-properties; never static, [NonSerialized] or delegate members), and how to make one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace FullSerializer
{
    public class fsMetaType
    {
        private static readonly Dictionary<fsConfig, Dictionary<Type, fsMetaType>> _metaTypes = new Dictionary<fsConfig, Dictionary<Type, fsMetaType>>();

        public static fsMetaType Get(fsConfig config, Type type)
        {
            lock (_metaTypes)
            {
                Dictionary<Type, fsMetaType> metaTypes;
                if (!_metaTypes.TryGetValue(config, out metaTypes))
                {
                    metaTypes = new Dictionary<Type, fsMetaType>();
                    _metaTypes[config] = metaTypes;
                }
                fsMetaType metaType;
                if (!metaTypes.TryGetValue(type, out metaType))
                {
                    metaType = new fsMetaType(config, type);
                    metaTypes[type] = metaType;
                }
                return metaType;
            }
        }

        public Type ReflectedType;

        public fsMetaProperty[] Properties;

        private fsMetaType(fsConfig config, Type reflectedType)
        {
            ReflectedType = reflectedType;
            var chain = new List<Type>();
            for (Type t = reflectedType; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) chain.Insert(0, t);

            // Base members first; a member that a derived type declares again under the same name replaces it.
            var byName = new Dictionary<string, fsMetaProperty>();
            var order = new List<string>();
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Type t in chain)
            {
                foreach (MemberInfo member in t.GetMembers(flags).OrderBy(m => m.MetadataToken))
                {
                    fsMetaProperty property = null;
                    if (member is FieldInfo field && CanSerializeField(field)) property = new fsMetaProperty(field);
                    else if (member is PropertyInfo prop && CanSerializeProperty(config, prop)) property = new fsMetaProperty(prop);
                    if (property == null) continue;
                    if (!byName.ContainsKey(property.JsonName)) order.Add(property.JsonName);
                    byName[property.JsonName] = property;
                }
            }
            Properties = order.Select(n => byName[n]).ToArray();
        }

        private static bool HasAttribute(MemberInfo member, string fullName)
        {
            return member.GetCustomAttributes(true).Any(a => a.GetType().FullName == fullName);
        }

        private static bool IsStorable(Type type)
        {
            return !typeof(Delegate).IsAssignableFrom(type) && !type.IsPointer && !type.IsByRef;
        }

        private static bool CanSerializeField(FieldInfo field)
        {
            if (field.IsStatic || field.IsLiteral || field.Name.Contains("<")) return false;
            if (field.IsDefined(typeof(NonSerializedAttribute), false) || !IsStorable(field.FieldType)) return false;
            // A member is written here only if it is public or carries UnityEngine.SerializeField,
            // whatever the config says. FullSerializer instead takes the attributes listed in its
            // config's SerializeAttributes, such as [fsProperty]. It also leaves out members that
            // carry one of IgnoreSerializeAttributes, such as [fsIgnore], which this stub does not
            // check.
            return field.IsPublic || HasAttribute(field, "UnityEngine.SerializeField");
        }

        private static bool CanSerializeProperty(fsConfig config, PropertyInfo property)
        {
            MethodInfo getter = property.GetGetMethod(true);
            MethodInfo setter = property.GetSetMethod(true);
            if (getter == null || setter == null || getter.IsStatic || property.GetIndexParameters().Length > 0) return false;
            if (!IsStorable(property.PropertyType) || HasAttribute(property, "System.NonSerializedAttribute")) return false;
            if (!getter.IsPublic) return false;
            if (!setter.IsPublic && !config.SerializeNonPublicSetProperties) return false;
            if (!config.SerializeNonAutoProperties)
            {
                FieldInfo backing = property.DeclaringType.GetField("<" + property.Name + ">k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                if (backing == null) return false;
            }
            return true;
        }

        // A type with no constructor without arguments is made without running one, as the saved data
        // then fills its members.
        public object CreateInstance()
        {
            if (ReflectedType.IsInterface || ReflectedType.IsAbstract)
            {
                throw new InvalidOperationException("Cannot create an instance of the interface or abstract type " + ReflectedType.CSharpName());
            }
            if (ReflectedType.IsValueType) return Activator.CreateInstance(ReflectedType);
            ConstructorInfo constructor = ReflectedType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (constructor != null) return constructor.Invoke(null);
            return RuntimeHelpers.GetUninitializedObject(ReflectedType);
        }
    }
}
