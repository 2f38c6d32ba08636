// Stand-in for FullSerializer's fsJsonParser: reads JSON text into an fsData tree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace FullSerializer
{
    public class fsJsonParser
    {
        private readonly string _input;
        private int _start;

        private fsJsonParser(string input)
        {
            _input = input;
            _start = 0;
        }

        public static fsResult Parse(string input, out fsData data)
        {
            if (string.IsNullOrEmpty(input))
            {
                data = default(fsData);
                return fsResult.Fail("No input");
            }
            var parser = new fsJsonParser(input);
            return parser.RunParse(out data);
        }

        public static fsData Parse(string input)
        {
            fsData data;
            Parse(input, out data).AssertSuccess();
            return data;
        }

        private fsResult RunParse(out fsData data)
        {
            SkipSpace();
            fsResult result = ParseValue(out data);
            if (result.Failed) return result;
            SkipSpace();
            if (_start < _input.Length) return MakeFailure("Unexpected text after the JSON value");
            return result;
        }

        private fsResult MakeFailure(string message)
        {
            int start = Math.Max(0, _start - 20);
            int length = Math.Min(50, _input.Length - start);
            return fsResult.Fail("Error while parsing: " + message + "; context = <" + _input.Substring(start, length) + ">");
        }

        private bool HasValue => _start < _input.Length;

        private char Character => _input[_start];

        private void SkipSpace()
        {
            while (HasValue && char.IsWhiteSpace(Character)) _start++;
        }

        private fsResult ParseValue(out fsData data)
        {
            data = null;
            SkipSpace();
            if (!HasValue) return MakeFailure("Unexpected end of input");
            switch (Character)
            {
                case '{': return ParseObject(out data);
                case '[': return ParseArray(out data);
                case '"':
                    {
                        string str;
                        fsResult result = ParseString(out str);
                        if (result.Succeeded) data = new fsData(str);
                        return result;
                    }
            }
            if (TryWord("true")) { data = new fsData(true); return fsResult.Success; }
            if (TryWord("false")) { data = new fsData(false); return fsResult.Success; }
            if (TryWord("null")) { data = new fsData(); return fsResult.Success; }
            if (TryWord("NaN")) { data = new fsData(double.NaN); return fsResult.Success; }
            if (TryWord("Infinity")) { data = new fsData(double.PositiveInfinity); return fsResult.Success; }
            if (TryWord("-Infinity")) { data = new fsData(double.NegativeInfinity); return fsResult.Success; }
            return ParseNumber(out data);
        }

        private bool TryWord(string word)
        {
            if (string.CompareOrdinal(_input, _start, word, 0, word.Length) != 0) return false;
            int end = _start + word.Length;
            if (end < _input.Length && char.IsLetterOrDigit(_input[end])) return false;
            _start = end;
            return true;
        }

        private fsResult ParseNumber(out fsData data)
        {
            data = null;
            int start = _start;
            while (HasValue && "+-.eE0123456789".IndexOf(Character) >= 0) _start++;
            string text = _input.Substring(start, _start - start);
            if (text.Length == 0) return MakeFailure("Unexpected character");
            if (text.IndexOfAny(new[] { '.', 'e', 'E' }) < 0)
            {
                long l;
                if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                {
                    data = new fsData(l);
                    return fsResult.Success;
                }
            }
            double d;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                data = new fsData(d);
                return fsResult.Success;
            }
            return MakeFailure("Bad number <" + text + ">");
        }

        private fsResult ParseString(out string str)
        {
            str = null;
            _start++; // opening quote
            var builder = new StringBuilder();
            while (true)
            {
                if (!HasValue) return MakeFailure("Unterminated string");
                char c = Character;
                _start++;
                if (c == '"') break;
                if (c != '\\')
                {
                    builder.Append(c);
                    continue;
                }
                if (!HasValue) return MakeFailure("Unterminated escape");
                char e = Character;
                _start++;
                switch (e)
                {
                    case '"': builder.Append('"'); break;
                    case '\\': builder.Append('\\'); break;
                    case '/': builder.Append('/'); break;
                    case 'b': builder.Append('\b'); break;
                    case 'f': builder.Append('\f'); break;
                    case 'n': builder.Append('\n'); break;
                    case 'r': builder.Append('\r'); break;
                    case 't': builder.Append('\t'); break;
                    case 'u':
                        {
                            int code;
                            if (_start + 4 > _input.Length || !int.TryParse(_input.Substring(_start, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                                return MakeFailure("Bad unicode escape");
                            builder.Append((char)code);
                            _start += 4;
                            break;
                        }
                    default: return MakeFailure("Bad escape \\" + e);
                }
            }
            str = builder.ToString();
            return fsResult.Success;
        }

        private fsResult ParseArray(out fsData data)
        {
            data = null;
            _start++; // [
            var list = new List<fsData>();
            SkipSpace();
            if (HasValue && Character == ']')
            {
                _start++;
                data = new fsData(list);
                return fsResult.Success;
            }
            while (true)
            {
                fsData item;
                fsResult result = ParseValue(out item);
                if (result.Failed) return result;
                list.Add(item);
                SkipSpace();
                if (!HasValue) return MakeFailure("Unterminated array");
                char c = Character;
                _start++;
                if (c == ']') break;
                if (c != ',') return MakeFailure("Expected , or ] in array");
            }
            data = new fsData(list);
            return fsResult.Success;
        }

        private fsResult ParseObject(out fsData data)
        {
            data = null;
            _start++; // {
            // Keys here always compare ordinally and case-sensitively; FullSerializer's parser
            // chooses a case-insensitive comparer when fsGlobalConfig.IsCaseSensitive is off.
            var dict = new Dictionary<string, fsData>(StringComparer.Ordinal);
            SkipSpace();
            if (HasValue && Character == '}')
            {
                _start++;
                data = new fsData(dict);
                return fsResult.Success;
            }
            while (true)
            {
                SkipSpace();
                if (!HasValue || Character != '"') return MakeFailure("Expected a key string in object");
                string key;
                fsResult result = ParseString(out key);
                if (result.Failed) return result;
                SkipSpace();
                if (!HasValue || Character != ':') return MakeFailure("Expected : after key");
                _start++;
                fsData value;
                result = ParseValue(out value);
                if (result.Failed) return result;
                dict[key] = value;
                SkipSpace();
                if (!HasValue) return MakeFailure("Unterminated object");
                char c = Character;
                _start++;
                if (c == '}') break;
                if (c != ',') return MakeFailure("Expected , or } in object");
            }
            data = new fsData(dict);
            return fsResult.Success;
        }
    }
}
