// Stand-in for FullSerializer's built-in converter of bool, numbers, char and string (and DateTime, TimeSpan).
using System;
using System.Globalization;

namespace FullSerializer.Internal
{
    internal sealed class fsPrimitiveConverter : fsConverter
    {
        public override bool CanProcess(Type type)
        {
            // DateTime and TimeSpan are handled by this converter in the stub, where
            // FullSerializer gives them a date converter of their own.
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan);
        }

        public override bool RequestCycleSupport(Type storageType)
        {
            return false;
        }

        private static bool IsFloating(Type type)
        {
            return type == typeof(float) || type == typeof(double) || type == typeof(decimal);
        }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
        {
            Type type = instance.GetType();
            // A ulong above long.MaxValue is written as a string here; FullSerializer converts it
            // to long, which overflows, unless its config asks for 64-bit integers as strings.
            if (instance is bool b) serialized = new fsData(b);
            else if (instance is string s) serialized = new fsData(s);
            else if (instance is char c) serialized = new fsData(c.ToString());
            else if (instance is DateTime date) serialized = new fsData(date.ToString("o", CultureInfo.InvariantCulture));
            else if (instance is TimeSpan span) serialized = new fsData(span.ToString("c", CultureInfo.InvariantCulture));
            // A float goes through its shortest text, so 0.1f is written 0.1 and not 0.100000001490116.
            else if (instance is float f) serialized = new fsData(double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
            else if (IsFloating(type)) serialized = new fsData(Convert.ToDouble(instance, CultureInfo.InvariantCulture));
            else if (instance is ulong u && u > long.MaxValue) serialized = new fsData(u.ToString(CultureInfo.InvariantCulture));
            else serialized = new fsData(Convert.ToInt64(instance, CultureInfo.InvariantCulture));
            return fsResult.Success;
        }

        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType)
        {
            try
            {
                if (storageType == typeof(string))
                {
                    if (data.IsNull) instance = null;
                    else if (data.IsString) instance = data.AsString;
                    else return CheckType(data, fsDataType.String);
                    return fsResult.Success;
                }
                if (storageType == typeof(char))
                {
                    if (!data.IsString) return CheckType(data, fsDataType.String);
                    instance = data.AsString.Length > 0 ? data.AsString[0] : '\0';
                    return fsResult.Success;
                }
                if (storageType == typeof(DateTime))
                {
                    if (!data.IsString) return CheckType(data, fsDataType.String);
                    instance = DateTime.Parse(data.AsString, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                    return fsResult.Success;
                }
                if (storageType == typeof(TimeSpan))
                {
                    if (!data.IsString) return CheckType(data, fsDataType.String);
                    instance = TimeSpan.Parse(data.AsString, CultureInfo.InvariantCulture);
                    return fsResult.Success;
                }
                object raw;
                if (data.IsBool) raw = data.AsBool;
                else if (data.IsInt64) raw = data.AsInt64;
                else if (data.IsDouble) raw = data.AsDouble;
                else if (data.IsString) raw = data.AsString;
                else return FailExpectedType(data, fsDataType.Boolean, fsDataType.Int64, fsDataType.Double, fsDataType.String);
                instance = Convert.ChangeType(raw, storageType, CultureInfo.InvariantCulture);
                return fsResult.Success;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return fsResult.Fail("Cannot read " + data + " as " + storageType.CSharpName() + ": " + e.Message);
            }
        }
    }
}
