/*
 * Converts KeyValuePair<,> values to and from dictionary data holding "Key" and "Value" entries.
 * Each half goes through the Serializer, with the pair's generic arguments as its declared type.
 * Reading needs both entries, then builds the pair through its constructor, because the struct's
 * properties are read-only.
 */
namespace FullSerializer.Internal {
    public class fsKeyValuePairConverter : fsConverter {
        public override bool RequestInheritanceSupport(System.Type storageType) {
            return false;
        }
        public fsKeyValuePairConverter() {
        }
        public override bool CanProcess(System.Type type) {
            // IsGenericType is tested first because GetGenericTypeDefinition throws on non-generic
            // types, so only constructed KeyValuePair types match.
            return fsPortableReflection.Resolve(type).IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.KeyValuePair<,>);
        }
        public override fsResult TryDeserialize(fsData data, ref object instance, System.Type storageType) {
            fsResult result = fsResult.Success;
            fsData keyData, valueData;
            System.Type keyType, valueType;
            object keyObject, valueObject;
            // A failed check returns at once, leaving instance untouched.
            fsResult check = result = result + CheckKey(data, "Key", out keyData);
            if (check.Failed) {
                return result;
            }
            check = result = result + CheckKey(data, "Value", out valueData);
            if (check.Failed) {
                return result;
            }
            System.Type[] genericArguments = storageType.GetGenericArguments();
            keyType = genericArguments[0];
            valueType = genericArguments[1];
            keyObject = null;
            valueObject = null;
            // Failures while reading the key or value are merged into the result rather than
            // returned early, so the pair is still built from whatever objects came back.
            result.AddMessages(Serializer.TryDeserialize(keyData, keyType, ref keyObject));
            result.AddMessages(Serializer.TryDeserialize(valueData, valueType, ref valueObject));
            // Arguments go in constructor order, key then value.
            instance = System.Activator.CreateInstance(storageType, new object[]{keyObject, valueObject});
            return result;
        }
        public override fsResult TrySerialize(object instance, out fsData serialized, System.Type storageType) {
            // The instance is read through reflection on storageType, so it must be a KeyValuePair
            // of that exact type.
            System.Reflection.PropertyInfo keyProperty = fsPortableReflection.GetDeclaredProperty(storageType, "Key");
            System.Reflection.PropertyInfo valueProperty = fsPortableReflection.GetDeclaredProperty(storageType, "Value");
            object keyObject = keyProperty.GetValue(instance, null);
            object valueObject = valueProperty.GetValue(instance, null);
            System.Type[] genericArguments = storageType.GetGenericArguments();
            System.Type keyType = genericArguments[0];
            System.Type valueType = genericArguments[1];
            fsResult result = fsResult.Success;
            fsData keyData;
            result.AddMessages(Serializer.TrySerialize(keyType, keyObject, out keyData));
            fsData valueData;
            result.AddMessages(Serializer.TrySerialize(valueType, valueObject, out valueData));
            serialized = fsData.CreateDictionary();
            // An entry is written only when its half produced data, so a failed half leaves its
            // entry missing.
            if (keyData != null) {
                serialized.AsDictionary["Key"] = keyData;
            }
            if (valueData != null) {
                serialized.AsDictionary["Value"] = valueData;
            }
            return result;
        }
        public override bool RequestCycleSupport(System.Type storageType) {
            return false;
        }
    }
}
