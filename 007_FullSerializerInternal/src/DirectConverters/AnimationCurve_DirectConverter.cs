/*
 * Converts a Unity AnimationCurve to and from a dictionary holding three members: its keyframes
 * and its pre- and post-wrap modes. Both directions use the same three member names, and each
 * member's result is chained with + so every member's outcome ends up in the returned result.
 */
using UnityEngine;

namespace FullSerializer.Internal.DirectConverters
{
    public class AnimationCurve_DirectConverter : fsDirectConverter<AnimationCurve>
    {
        public AnimationCurve_DirectConverter() { }
        protected override fsResult DoSerialize(AnimationCurve model, System.Collections.Generic.Dictionary<string, fsData> serialized)
        {
            return fsResult.Success + SerializeMember(serialized, null, "keys", model.keys) + SerializeMember(serialized, null, "preWrapMode", model.preWrapMode) + SerializeMember(serialized, null, "postWrapMode", model.postWrapMode);
        }
        public override object CreateInstance(fsData data, System.Type storageType)
        {
            // The data is ignored here; DoDeserialize fills in this empty curve afterwards.
            return new AnimationCurve();
        }
        protected override fsResult DoDeserialize(System.Collections.Generic.Dictionary<string, fsData> data, ref AnimationCurve model)
        {
            fsResult result = fsResult.Success;
            var keys = model.keys;
            result = result + DeserializeMember(data, null, "keys", out keys);
            // The out parameter only fills the local, so it is written back through the property
            // setter, even when that member failed.
            model.keys = keys;
            var preWrapMode = model.preWrapMode;
            var preWrapModeResult = result + DeserializeMember(data, null, "preWrapMode", out preWrapMode);
            model.preWrapMode = preWrapMode;
            var postWrapMode = model.postWrapMode;
            // Builds on preWrapModeResult, which already includes the keys result, so the returned
            // value covers all three members.
            var postWrapModeResult = preWrapModeResult + DeserializeMember(data, null, "postWrapMode", out postWrapMode);
            model.postWrapMode = postWrapMode;
            return postWrapModeResult;
        }
    }
}
