// Stand-in for FullSerializer's built-in enum converter: an enum is written as its name ("A, B" for flags).
using System;

namespace FullSerializer.Internal
{
    internal sealed class fsEnumConverter : fsConverter
    {
        public override bool CanProcess(Type type)
        {
            return type.IsEnum;
        }

        public override bool RequestCycleSupport(Type storageType)
        {
            return false;
        }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
        {
            serialized = new fsData(instance.ToString());
            return fsResult.Success;
        }

        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType)
        {
            if (data.IsInt64)
            {
                instance = Enum.ToObject(storageType, data.AsInt64);
                return fsResult.Success;
            }
            if (!data.IsString) return FailExpectedType(data, fsDataType.String, fsDataType.Int64);
            object value;
            // Enum.TryParse also accepts numeric text such as "7", even a value no member has,
            // where FullSerializer accepts only defined names.
            if (!Enum.TryParse(storageType, data.AsString, false, out value))
            {
                return fsResult.Fail("Cannot find a value \"" + data.AsString + "\" in enum " + storageType.CSharpName());
            }
            instance = value;
            return fsResult.Success;
        }
    }
}
