// Stand-in for FullSerializer's fsData: one JSON value (null, bool, double, long, string, list or dictionary).
using System;
using System.Collections.Generic;

namespace FullSerializer
{
    public sealed class fsData
    {
        private object _value;

        public fsData()
        {
            _value = null;
        }

        public fsData(bool boolean)
        {
            _value = boolean;
        }

        public fsData(double f)
        {
            _value = f;
        }

        public fsData(long i)
        {
            _value = i;
        }

        public fsData(string str)
        {
            _value = str;
        }

        public fsData(Dictionary<string, fsData> dict)
        {
            _value = dict;
        }

        public fsData(List<fsData> list)
        {
            _value = list;
        }

        public static readonly fsData Null = new fsData();

        public static fsData CreateDictionary()
        {
            // Keys always compare case-sensitively here; FullSerializer picks ordinal or
            // ordinal-ignore-case comparison from its global case-sensitivity setting.
            return new fsData(new Dictionary<string, fsData>(StringComparer.Ordinal));
        }

        public static fsData CreateList()
        {
            return new fsData(new List<fsData>());
        }

        public static fsData CreateList(int capacity)
        {
            return new fsData(new List<fsData>(capacity));
        }

        // Lets the serializer wrap a node in place (adding "$id" or "$type" around it).
        internal object RawValue
        {
            get { return _value; }
            set { _value = value; }
        }

        public fsDataType Type
        {
            get
            {
                if (_value == null) return fsDataType.Null;
                if (_value is double) return fsDataType.Double;
                if (_value is long) return fsDataType.Int64;
                if (_value is bool) return fsDataType.Boolean;
                if (_value is string) return fsDataType.String;
                if (_value is Dictionary<string, fsData>) return fsDataType.Object;
                if (_value is List<fsData>) return fsDataType.Array;
                throw new InvalidOperationException("unknown JSON data type");
            }
        }

        public bool IsNull => _value == null;
        public bool IsDouble => _value is double;
        public bool IsInt64 => _value is long;
        public bool IsBool => _value is bool;
        public bool IsString => _value is string;
        public bool IsDictionary => _value is Dictionary<string, fsData>;
        public bool IsList => _value is List<fsData>;

        public double AsDouble => Cast<double>();
        public long AsInt64 => Cast<long>();
        public bool AsBool => Cast<bool>();
        public string AsString => Cast<string>();
        public Dictionary<string, fsData> AsDictionary => Cast<Dictionary<string, fsData>>();
        public List<fsData> AsList => Cast<List<fsData>>();

        private T Cast<T>()
        {
            if (_value is T) return (T)_value;
            throw new InvalidCastException("Unable to cast <" + this + "> (with type = " + Type + ") to type " + typeof(T).Name);
        }

        public override string ToString()
        {
            return fsJsonPrinter.CompressedJson(this);
        }
    }
}
