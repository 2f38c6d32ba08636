/*
 * Converts a UnityEngine.Bounds to and from a dictionary of fsData holding two Vector3 entries,
 * "center" and "size". Deserialization starts from the default Bounds that CreateInstance returns
 * and then assigns each member that is read.
 */
using System;
using System.Collections.Generic;

namespace FullSerializer.Internal.DirectConverters {
    public class Bounds_DirectConverter : fsDirectConverter<UnityEngine.Bounds> {
        protected override fsResult DoSerialize(UnityEngine.Bounds model, System.Collections.Generic.Dictionary<string, fsData> serialized) {
            // Adding the fsResult values merges the outcomes of both member writes into one
            // result.
            return fsResult.Success + this.SerializeMember<UnityEngine.Vector3>(serialized, null, "center", model.center) + this.SerializeMember<UnityEngine.Vector3>(serialized, null, "size", model.size);
        }

        public override object CreateInstance(fsData data, System.Type storageType) {
            // Bounds is a struct, so this yields a zero center and size, which DoDeserialize then
            // overwrites.
            return default(UnityEngine.Bounds);
        }

        protected override fsResult DoDeserialize(System.Collections.Generic.Dictionary<string, fsData> data, ref UnityEngine.Bounds model) {
            var result = fsResult.Success;
            UnityEngine.Vector3 value = model.center;
            var centerResult = result + base.DeserializeMember<UnityEngine.Vector3>(data, null, "center", out value);
            model.center = value;
            UnityEngine.Vector3 value2 = model.size;
            // Chaining onto centerResult lets the returned result carry the outcomes of both the
            // center and size reads.
            var sizeResult = centerResult + base.DeserializeMember<UnityEngine.Vector3>(data, null, "size", out value2);
            model.size = value2;
            return sizeResult;
        }
    }
}
