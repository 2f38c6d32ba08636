// Stand-in for FullSerializer's built-in converter of one-dimensional arrays, written as JSON lists.
using System;
using System.Collections.Generic;

namespace FullSerializer.Internal
{
    internal sealed class fsArrayConverter : fsConverter
    {
        public override bool CanProcess(Type type)
        {
            return type.IsArray && type.GetArrayRank() == 1;
        }

        public override bool RequestInheritanceSupport(Type storageType)
        {
            return false;
        }

        // The array is made only once its length is read, so it cannot be referenced before that.
        public override bool RequestCycleSupport(Type storageType)
        {
            return false;
        }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
        {
            var array = (Array)instance;
            Type elementType = storageType.GetElementType();
            var result = fsResult.Success;
            var list = new List<fsData>(array.Length);
            foreach (object item in array)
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
            Type elementType = storageType.GetElementType();
            List<fsData> list = data.AsList;
            Array array = Array.CreateInstance(elementType, list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                object item = null;
                fsResult itemResult = Serializer.TryDeserialize(list[i], elementType, ref item);
                result.AddMessages(itemResult);
                // A failed element leaves its slot at the element type's default, so the array
                // keeps the data's length; FullSerializer instead skips it and builds a shorter
                // array from the elements that were read.
                if (itemResult.Failed) continue;
                if (item != null || !elementType.IsValueType) array.SetValue(item, i);
            }
            instance = array;
            return result;
        }
    }
}
