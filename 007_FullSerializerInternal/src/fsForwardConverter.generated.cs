/*
 * Converts an object by standing in one named member for the whole object. Serializing reads that
 * member and emits its encoded value as the object's data. Deserializing decodes the data as the
 * member's storage type and writes the result back into the instance. Both directions find the
 * member the same way, by matching the stored name against the metadata properties of the
 * instance's runtime type.
 */
using System;
using FullSerializer;
using FullSerializer.Internal;

namespace FullSerializer.Internal {
    using UnityEngine;

    public class fsForwardConverter : fsConverter {
        private string _memberName;

        /// <summary>
        /// Builds the instance from the metadata of storageType, so that TryDeserialize has an
        /// object to write the member into.
        /// </summary>
        public override object CreateInstance(fsData data, System.Type storageType) {return fsMetaType.Get(Serializer.Config, storageType).CreateInstance(); }

        /// <summary>
        /// Always throws, so this converter is reached only through the attribute that constructs
        /// it.
        /// </summary>
        public override bool CanProcess(System.Type type) {throw new System.NotSupportedException("Please use the [fsForward(...)] attribute."); }

        public override fsResult TryDeserialize(fsData data, ref object instance, System.Type storageType) {
            var result = fsResult.Success;

            fsMetaProperty property;
            // The lookup calls instance.GetType(), so instance must already be non-null here.
            result = result + GetProperty(instance, out property);
            if (result.Failed) {
                return result;
            }

            object value = null;
            result = result + Serializer.TryDeserialize(data, property.StorageType, ref value);
            if (result.Failed) {
                return result;
            }

            // Runs only after both the lookup and the decode have succeeded, so a failure leaves
            // the instance unchanged.
            property.Write(instance, value);
            return result;
        }
private fsResult GetProperty(object instance, out fsMetaProperty property) {
            var metaType = fsMetaType.Get(Serializer.Config, instance.GetType());
            var properties = metaType.Properties;

            // Linear scan where the first property whose MemberName matches wins; with no match,
            // the failure message names both the member and the type.
            for (int i = 0; i < properties.Length; ++i) {
                if (properties[i].MemberName == _memberName) {
                    property = properties[i];
                    return fsResult.Success;
                }
            }

            property = null;
            return fsResult.Fail("No property named \"" + _memberName + "\" on " + fsTypeExtensions.CSharpName(instance.GetType()));
        }
        public fsForwardConverter(fsForwardAttribute attribute) {
            _memberName = attribute.MemberName;
        }

        public override fsResult TrySerialize(object instance, out fsData serialized, System.Type storageType) {
            serialized = fsData.Null;
            var result = fsResult.Success;

            fsMetaProperty property;
            result = result + GetProperty(instance, out property);
            if (result.Failed) {
                return result;
            }

            var value = property.Read(instance);

            // Encodes with the member's StorageType instead of the storageType parameter, so the
            // output has the member's shape.
            return Serializer.TrySerialize(property.StorageType, value, out serialized);
        }
    }
}
