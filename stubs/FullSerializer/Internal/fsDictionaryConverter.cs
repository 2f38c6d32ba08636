// Stand-in for FullSerializer's built-in dictionary converter: a JSON object when every key writes as a string
// (string and enum keys), otherwise a list of {"Key": ..., "Value": ...} entries read as KeyValuePair<TKey, TValue>.
using System;
using System.Collections;
using System.Collections.Generic;

namespace FullSerializer.Internal
{
    internal sealed class fsDictionaryConverter : fsConverter
    {
        public override bool CanProcess(Type type)
        {
            return typeof(IDictionary).IsAssignableFrom(type) || (type.IsInterface && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDictionary<,>));
        }

        private static void GetKeyValueTypes(Type type, out Type keyType, out Type valueType)
        {
            Type generic = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDictionary<,>) ? type : null;
            if (generic == null)
            {
                foreach (Type i in type.GetInterfaces())
                {
                    if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>)) generic = i;
                }
            }
            keyType = generic != null ? generic.GetGenericArguments()[0] : typeof(object);
            valueType = generic != null ? generic.GetGenericArguments()[1] : typeof(object);
        }

        public override object CreateInstance(fsData data, Type storageType)
        {
            if (storageType.IsInterface)
            {
                Type keyType, valueType;
                GetKeyValueTypes(storageType, out keyType, out valueType);
                return Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, valueType));
            }
            return fsMetaType.Get(Serializer.Config, storageType).CreateInstance();
        }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
        {
            var dictionary = (IDictionary)instance;
            Type keyType, valueType;
            GetKeyValueTypes(instance.GetType(), out keyType, out valueType);
            var result = fsResult.Success;
            var keys = new List<fsData>(dictionary.Count);
            var values = new List<fsData>(dictionary.Count);
            bool allStringKeys = true;
            IDictionaryEnumerator entry = dictionary.GetEnumerator();
            while (entry.MoveNext())
            {
                fsData keyData, valueData;
                fsResult keyResult = Serializer.TrySerialize(keyType, entry.Key, out keyData);
                fsResult valueResult = Serializer.TrySerialize(valueType, entry.Value, out valueData);
                result.AddMessages(keyResult);
                result.AddMessages(valueResult);
                if (keyResult.Failed || valueResult.Failed) continue;
                keys.Add(keyData);
                values.Add(valueData);
                allStringKeys &= keyData.IsString;
            }
            if (allStringKeys)
            {
                serialized = fsData.CreateDictionary();
                for (int i = 0; i < keys.Count; i++) serialized.AsDictionary[keys[i].AsString] = values[i];
            }
            else
            {
                serialized = fsData.CreateList(keys.Count);
                for (int i = 0; i < keys.Count; i++)
                {
                    fsData pair = fsData.CreateDictionary();
                    pair.AsDictionary["Key"] = keys[i];
                    pair.AsDictionary["Value"] = values[i];
                    serialized.AsList.Add(pair);
                }
            }
            return result;
        }

        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType)
        {
            var dictionary = (IDictionary)instance;
            Type keyType, valueType;
            GetKeyValueTypes(instance.GetType(), out keyType, out valueType);
            var result = fsResult.Success;
            if (data.IsDictionary)
            {
                // Keys such as "$id" and "$type" are read as ordinary entries here, while
                // FullSerializer skips the serializer's reserved keys when it reads an object-form
                // dictionary.
                foreach (KeyValuePair<string, fsData> entry in data.AsDictionary)
                {
                    object key = null, value = null;
                    fsResult entryResult = Serializer.TryDeserialize(new fsData(entry.Key), keyType, ref key);
                    entryResult += Serializer.TryDeserialize(entry.Value, valueType, ref value);
                    result.AddMessages(entryResult);
                    if (entryResult.Succeeded && key != null) dictionary[key] = value;
                }
                return result;
            }
            if (!data.IsList) return FailExpectedType(data, fsDataType.Object, fsDataType.Array);
            Type pairType = typeof(KeyValuePair<,>).MakeGenericType(keyType, valueType);
            foreach (fsData item in data.AsList)
            {
                object pair = null;
                fsResult itemResult = Serializer.TryDeserialize(item, pairType, ref pair);
                result.AddMessages(itemResult);
                if (itemResult.Failed || pair == null) continue;
                object key = pairType.GetProperty("Key").GetValue(pair, null);
                if (key != null) dictionary[key] = pairType.GetProperty("Value").GetValue(pair, null);
            }
            return result;
        }
    }
}
