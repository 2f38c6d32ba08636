using System;
using FullSerializer;

namespace IFSCL.Save
{
    /// <summary>
    /// Turns the saved classes into JSON text and back through one shared FullSerializer serializer.
    /// A failure, or a result that carries warnings, throws.
    /// </summary>
    public static class StringSerializationAPI
    {
        private static readonly fsSerializer _serializer = new fsSerializer();

        public static string Serialize(Type type, object value)
        {
            lock (_serializer)
            {
                fsData data;
                _serializer.TrySerialize(type, value, out data).AssertSuccessWithoutWarnings();
                return fsJsonPrinter.CompressedJson(data);
            }
        }

        public static object Deserialize(Type type, string serializedState)
        {
            lock (_serializer)
            {
                fsData data = fsJsonParser.Parse(serializedState);
                object deserialized = null;
                _serializer.TryDeserialize(data, type, ref deserialized).AssertSuccessWithoutWarnings();
                return deserialized;
            }
        }
    }
}
