// Stand-in for FullSerializer's reflected converter, the last resort: an object is written as a JSON object of
// the members that fsMetaType lists.
using System;
using System.Collections.Generic;

namespace FullSerializer.Internal
{
    internal sealed class fsReflectedConverter : fsConverter
    {
        public override bool CanProcess(Type type)
        {
            return !type.IsArray && !typeof(Delegate).IsAssignableFrom(type);
        }

        public override object CreateInstance(fsData data, Type storageType)
        {
            return fsMetaType.Get(Serializer.Config, storageType).CreateInstance();
        }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
        {
            serialized = fsData.CreateDictionary();
            var result = fsResult.Success;
            foreach (fsMetaProperty property in fsMetaType.Get(Serializer.Config, instance.GetType()).Properties)
            {
                fsData memberData;
                fsResult memberResult = Serializer.TrySerialize(property.StorageType, property.Read(instance), out memberData);
                result.AddMessages(memberResult);
                if (memberResult.Failed) continue;
                serialized.AsDictionary[property.JsonName] = memberData;
            }
            return result;
        }

        // Members missing from the data keep the value they have.
        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType)
        {
            fsResult result = CheckType(data, fsDataType.Object);
            if (result.Failed) return result;
            Dictionary<string, fsData> members = data.AsDictionary;
            foreach (fsMetaProperty property in fsMetaType.Get(Serializer.Config, storageType).Properties)
            {
                fsData memberData;
                if (!members.TryGetValue(property.JsonName, out memberData)) continue;
                // Each member is read starting from null; FullSerializer starts from the member's
                // current value, so an existing nested object is filled in place rather than
                // replaced.
                object value = null;
                fsResult memberResult = Serializer.TryDeserialize(memberData, property.StorageType, ref value);
                result.AddMessages(memberResult);
                if (memberResult.Failed) continue;
                property.Write(instance, value);
            }
            return result;
        }
    }
}
