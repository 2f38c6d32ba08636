/*
 * Converts a Unity LayerMask to and from an object with one integer member named "value", which
 * holds the mask's bits. Serializing writes that member, and deserializing reads it back into the
 * model passed by reference.
 */
using System;
using System.Collections.Generic;
using FullSerializer;
using UnityEngine;

namespace FullSerializer.Internal.DirectConverters {
    public class LayerMask_DirectConverter : fsDirectConverter<LayerMask> {
        protected override fsResult DoDeserialize(Dictionary<string, fsData> data, ref LayerMask model) {
            fsResult header = fsResult.Success;
            int temp = model.value;
            // Adding the results merges the read's outcome with success, so any failure from the
            // member read is returned.
            fsResult result = header + this.DeserializeMember<int>(data, null, "value", out temp);
            model.value = temp;
            return result;
        }
        
        public LayerMask_DirectConverter() {
        }
        
        protected override fsResult DoSerialize(LayerMask model, Dictionary<string, fsData> serialized) {
            return fsResult.Success + this.SerializeMember(serialized, null, "value", model.value);
        }
        
        public override object CreateInstance(fsData data, Type storageType) {
            // LayerMask is a struct, so the empty mask, whose value is zero, is returned here, and
            // DoDeserialize then fills it.
            return default(LayerMask);
        }
    }
}
