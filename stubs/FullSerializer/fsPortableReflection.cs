// Stand-in for FullSerializer's fsPortableReflection: the reflection helpers the converters call.
using System;
using System.Reflection;

namespace FullSerializer
{
    public static class fsPortableReflection
    {
        public static Type Resolve(Type type)
        {
            return type;
        }

        public static PropertyInfo GetDeclaredProperty(Type type, string propertyName)
        {
            return type.GetProperty(propertyName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }
}
