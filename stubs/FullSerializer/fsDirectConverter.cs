// Stand-in for FullSerializer's fsDirectConverter and fsDirectConverter<TModel>: converters bound to exactly
// one type, that read and write its members as the entries of a JSON object.
using System;
using System.Collections.Generic;

namespace FullSerializer
{
    public abstract class fsDirectConverter : fsBaseConverter
    {
        public abstract Type ModelType { get; }
    }

    public abstract class fsDirectConverter<TModel> : fsDirectConverter
    {
        public override Type ModelType => typeof(TModel);

        public sealed override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
        {
            var serializedDictionary = new Dictionary<string, fsData>(StringComparer.Ordinal);
            fsResult result = DoSerialize((TModel)instance, serializedDictionary);
            serialized = new fsData(serializedDictionary);
            return result;
        }

        public sealed override fsResult TryDeserialize(fsData data, ref object instance, Type storageType)
        {
            fsResult result = CheckType(data, fsDataType.Object);
            if (result.Failed) return result;
            // An instance that is not a TModel, such as the storage type that CreateInstance hands
            // back, starts as default(TModel) here; FullSerializer casts it directly, which
            // throws.
            TModel model = instance is TModel ? (TModel)instance : default(TModel);
            result += DoDeserialize(data.AsDictionary, ref model);
            instance = model;
            return result;
        }

        protected abstract fsResult DoSerialize(TModel model, Dictionary<string, fsData> serialized);

        protected abstract fsResult DoDeserialize(Dictionary<string, fsData> data, ref TModel model);
    }
}
