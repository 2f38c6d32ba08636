// Stand-in for FullSerializer's fsTypeExtensions: a type's name as C# source writes it (List<int>, not List`1).
using System;
using System.Linq;

namespace FullSerializer
{
    public static class fsTypeExtensions
    {
        public static string CSharpName(this Type type)
        {
            if (type.IsArray) return CSharpName(type.GetElementType()) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
            if (type.IsGenericParameter) return type.Name;
            string name = type.IsNested ? CSharpName(type.DeclaringType) + "." + type.Name : type.Name;
            if (!type.IsGenericType) return name;
            int tick = name.LastIndexOf('`');
            if (tick >= 0) name = name.Substring(0, tick);
            return name + "<" + string.Join(", ", type.GetGenericArguments().Select(CSharpName)) + ">";
        }
    }
}
