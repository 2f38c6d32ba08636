// Stand-in for FullSerializer's fsJsonPrinter: writes an fsData tree as compact or indented JSON text.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace FullSerializer
{
    public static class fsJsonPrinter
    {
        public static string CompressedJson(fsData data)
        {
            var builder = new StringBuilder();
            Build(data, builder, -1);
            return builder.ToString();
        }

        public static string PrettyJson(fsData data)
        {
            var builder = new StringBuilder();
            Build(data, builder, 0);
            return builder.ToString();
        }

        // depth < 0 writes everything on one line.
        private static void Build(fsData data, StringBuilder builder, int depth)
        {
            switch (data.Type)
            {
                case fsDataType.Null: builder.Append("null"); break;
                case fsDataType.Boolean: builder.Append(data.AsBool ? "true" : "false"); break;
                case fsDataType.Double: builder.Append(DoubleToString(data.AsDouble)); break;
                case fsDataType.Int64: builder.Append(data.AsInt64.ToString(CultureInfo.InvariantCulture)); break;
                case fsDataType.String: AppendString(builder, data.AsString); break;
                case fsDataType.Object:
                    {
                        Dictionary<string, fsData> dict = data.AsDictionary;
                        builder.Append('{');
                        bool first = true;
                        foreach (KeyValuePair<string, fsData> entry in dict)
                        {
                            if (!first) builder.Append(',');
                            first = false;
                            if (depth >= 0) NewLine(builder, depth + 1);
                            AppendString(builder, entry.Key);
                            builder.Append(depth < 0 ? ":" : ": ");
                            Build(entry.Value, builder, depth < 0 ? -1 : depth + 1);
                        }
                        if (!first && depth >= 0) NewLine(builder, depth);
                        builder.Append('}');
                        break;
                    }
                case fsDataType.Array:
                    {
                        List<fsData> list = data.AsList;
                        builder.Append('[');
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (i > 0) builder.Append(',');
                            if (depth >= 0) NewLine(builder, depth + 1);
                            Build(list[i], builder, depth < 0 ? -1 : depth + 1);
                        }
                        if (list.Count > 0 && depth >= 0) NewLine(builder, depth);
                        builder.Append(']');
                        break;
                    }
            }
        }

        private static void NewLine(StringBuilder builder, int depth)
        {
            builder.Append('\n');
            builder.Append(' ', depth * 4);
        }

        // A whole number keeps a ".0" so that it reads back as a double, not an Int64.
        private static string DoubleToString(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsPositiveInfinity(d)) return "Infinity";
            if (double.IsNegativeInfinity(d)) return "-Infinity";
            string text = d.ToString("R", CultureInfo.InvariantCulture);
            if (text.IndexOfAny(new[] { '.', 'E', 'e' }) < 0) text += ".0";
            return text;
        }

        private static void AppendString(StringBuilder builder, string str)
        {
            builder.Append('"');
            foreach (char c in str)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < 0x20) builder.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        else builder.Append(c);
                        break;
                }
            }
            builder.Append('"');
        }
    }
}
