using System;
using System.CodeDom.Compiler;

namespace Unity.Cloud.UserReporting.Plugin.SimpleJson
{

    [GeneratedCode("simple-json", "1.0.0")]
    public interface IJsonSerializerStrategy
    {
        object DeserializeObject(object value, Type type);
        bool TrySerializeNonPrimitiveObject(object input, out object output);
    }
}
