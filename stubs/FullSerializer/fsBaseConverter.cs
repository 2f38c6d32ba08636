// Stand-in for FullSerializer's fsBaseConverter: the common base of converters, with the member helpers they call.
using System;
using System.Collections.Generic;

namespace FullSerializer
{
    public abstract class fsBaseConverter
    {
        // Set by the serializer that uses this converter.
        public fsSerializer Serializer;

        // Without cycle support the instance is only a placeholder that TryDeserialize replaces,
        // so the storage type itself is handed over.
        public virtual object CreateInstance(fsData data, Type storageType)
        {
            if (RequestCycleSupport(storageType))
            {
                throw new InvalidOperationException("Please override CreateInstance for " + GetType().FullName + "; objects of " + storageType + " may form cycles, so they must be created before they are read");
            }
            return storageType;
        }

        public virtual bool RequestCycleSupport(Type storageType)
        {
            if (storageType == typeof(string)) return false;
            return storageType.IsClass || storageType.IsInterface;
        }

        public virtual bool RequestInheritanceSupport(Type storageType)
        {
            return storageType.IsSealed == false;
        }

        public abstract fsResult TrySerialize(object instance, out fsData serialized, Type storageType);

        public abstract fsResult TryDeserialize(fsData data, ref object instance, Type storageType);

        protected fsResult FailExpectedType(fsData data, params fsDataType[] types)
        {
            return fsResult.Fail(GetType().Name + " expected one of " + string.Join(", ", types) + " but got " + data.Type + " in " + data);
        }

        protected fsResult CheckType(fsData data, fsDataType type)
        {
            if (data.Type != type)
            {
                return fsResult.Fail(GetType().Name + " expected " + type + " but got " + data.Type + " in " + data);
            }
            return fsResult.Success;
        }

        protected fsResult CheckKey(fsData data, string key, out fsData subitem)
        {
            return CheckKey(data.AsDictionary, key, out subitem);
        }

        protected fsResult CheckKey(Dictionary<string, fsData> data, string key, out fsData subitem)
        {
            if (data.TryGetValue(key, out subitem) == false)
            {
                return fsResult.Fail(GetType().Name + " requires a <" + key + "> key in the data");
            }
            return fsResult.Success;
        }

        protected fsResult SerializeMember<T>(Dictionary<string, fsData> data, Type overrideConverterType, string name, T value)
        {
            fsData memberData;
            fsResult result = Serializer.TrySerialize(typeof(T), overrideConverterType, value, out memberData);
            if (result.Succeeded) data[name] = memberData;
            return result;
        }

        protected fsResult DeserializeMember<T>(Dictionary<string, fsData> data, Type overrideConverterType, string name, out T value)
        {
            fsData memberData;
            if (data.TryGetValue(name, out memberData) == false)
            {
                value = default(T);
                return fsResult.Fail("Unable to find member \"" + name + "\"");
            }
            object storage = null;
            fsResult result = Serializer.TryDeserialize(memberData, typeof(T), overrideConverterType, ref storage);
            // A null result for a value type T gives default(T) here, where FullSerializer's
            // direct cast (T)storage throws.
            value = storage is T ? (T)storage : default(T);
            return result;
        }
    }
}
