// Stand-in for FullSerializer's built-in converter of Nullable<T>: null, or the value as T writes it.
using System;

namespace FullSerializer.Internal
{
    internal sealed class fsNullableConverter : fsConverter
    {
        public override bool CanProcess(Type type)
        {
            return Nullable.GetUnderlyingType(type) != null;
        }

        public override bool RequestCycleSupport(Type storageType)
        {
            return false;
        }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
        {
            return Serializer.TrySerialize(Nullable.GetUnderlyingType(storageType) ?? storageType, instance, out serialized);
        }

        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType)
        {
            instance = null;
            if (data.IsNull) return fsResult.Success;
            return Serializer.TryDeserialize(data, Nullable.GetUnderlyingType(storageType), ref instance);
        }
    }
}
