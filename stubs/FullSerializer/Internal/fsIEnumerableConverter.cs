// Stand-in for FullSerializer's built-in converter of collections that have an Add method (List<T>, HashSet<T>, ...),
// written as JSON lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace FullSerializer.Internal
{
    internal sealed class fsIEnumerableConverter : fsConverter
    {
        public override bool CanProcess(Type type)
        {
            if (!typeof(IEnumerable).IsAssignableFrom(type) || type.IsArray || type == typeof(string)) return false;
            if (type.IsInterface) return GetElementType(type) != null;
            return GetAddMethod(type, GetElementType(type) ?? typeof(object)) != null;
        }

        private static Type GetElementType(Type type)
        {
            if (type.IsInterface && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)) return type.GetGenericArguments()[0];
            foreach (Type i in type.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)) return i.GetGenericArguments()[0];
            }
            return null;
        }

        private static MethodInfo GetAddMethod(Type type, Type elementType)
        {
            return type.GetMethod("Add", BindingFlags.Instance | BindingFlags.Public, null, new[] { elementType }, null);
        }

        public override object CreateInstance(fsData data, Type storageType)
        {
            if (storageType.IsInterface) return Activator.CreateInstance(typeof(List<>).MakeGenericType(GetElementType(storageType)));
            return fsMetaType.Get(Serializer.Config, storageType).CreateInstance();
        }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
        {
            Type elementType = GetElementType(instance.GetType()) ?? typeof(object);
            var result = fsResult.Success;
            var list = new List<fsData>();
            foreach (object item in (IEnumerable)instance)
            {
                fsData itemData;
                fsResult itemResult = Serializer.TrySerialize(elementType, item, out itemData);
                result.AddMessages(itemResult);
                if (itemResult.Failed) continue;
                list.Add(itemData);
            }
            serialized = new fsData(list);
            return result;
        }

        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType)
        {
            fsResult result = CheckType(data, fsDataType.Array);
            if (result.Failed) return result;
            Type elementType = GetElementType(instance.GetType()) ?? typeof(object);
            MethodInfo add = GetAddMethod(instance.GetType(), elementType);
            // Items are only appended, so a collection that already holds items keeps them;
            // FullSerializer clears such a collection first, or overwrites a list's existing items
            // by index.
            foreach (fsData itemData in data.AsList)
            {
                object item = null;
                fsResult itemResult = Serializer.TryDeserialize(itemData, elementType, ref item);
                result.AddMessages(itemResult);
                if (itemResult.Failed) continue;
                if (item == null && elementType.IsValueType) item = Activator.CreateInstance(elementType);
                add.Invoke(instance, new[] { item });
            }
            return result;
        }
    }
}
