namespace FullSerializer.Internal {


// A fs processor for objects that are derived from ISerializationCallbackReceiver.
// We use a processor instead of customizing the reflected serializer because
// ISerializationCallbackReceiver should only operate on runtime actions. For
// example, you would not want to call `OnAfterDeserialize` when deserializing
// into an editor-time SerializedProperty instance.
public class fsSerializationCallbackReceiverProcessor : fsObjectProcessor {
    public fsSerializationCallbackReceiverProcessor() {
    }
    public override bool CanProcess(global::System.Type type) {
                // Matches any type assignable to the callback interface, including derived classes
                // and implementers, so those get both hooks.
                return typeof(global::UnityEngine.ISerializationCallbackReceiver).IsAssignableFrom(type);
    }
    public override void OnAfterDeserialize(global::System.Type storageType, object instance) {
                // A null instance has nothing to notify, so return before the cast would
                // dereference it.
                if (instance == null) {
                    return;
                }
                ((global::UnityEngine.ISerializationCallbackReceiver)(instance)).OnAfterDeserialize();
    }
    public override void OnBeforeSerialize(global::System.Type storageType, object instance) {
                // Skip null values being written; only a live instance can run its before-save
                // callback.
                if (instance == null) {
                    return;
                }
                ((global::UnityEngine.ISerializationCallbackReceiver)(instance)).OnBeforeSerialize();
    }
}
}
