/*
 * Maps a Unity GUIStyleState to and from an fsData dictionary with two entries, "background" and
 * "textColor", reading or writing each field by that key.
 */
namespace FullSerializer.Internal.DirectConverters {
    public class GUIStyleState_DirectConverter : fsDirectConverter<UnityEngine.GUIStyleState> {
        protected override FullSerializer.fsResult DoDeserialize(System.Collections.Generic.Dictionary<string, FullSerializer.fsData> data, ref UnityEngine.GUIStyleState model) {
            // Each member's result is added with += instead of returning early, so a failed
            // "background" still lets "textColor" be read, and the returned result carries both
            // outcomes.
            FullSerializer.fsResult result = (FullSerializer.fsResult.Success);
            UnityEngine.Texture2D background = model.background;
            result += (this.DeserializeMember<UnityEngine.Texture2D>(data, null, "background", out background));
            model.background = background;
            UnityEngine.Color textColor = model.textColor;
            result += (this.DeserializeMember<UnityEngine.Color>(data, null, "textColor", out textColor));
            model.textColor = textColor;
            return result;
        }
        public override object CreateInstance(fsData data, System.Type storageType) {
            // The data argument is not consulted; a default-constructed state is returned.
            return new UnityEngine.GUIStyleState();
        }
        protected override FullSerializer.fsResult DoSerialize(UnityEngine.GUIStyleState model, System.Collections.Generic.Dictionary<string, FullSerializer.fsData> serialized) {
            // Writes the same two keys DoDeserialize reads, so renaming a key on one side only
            // would break round-trips.
            return FullSerializer.fsResult.Success + this.SerializeMember<UnityEngine.Texture2D>(serialized, null, "background", model.background) + this.SerializeMember<UnityEngine.Color>(serialized, null, "textColor", model.textColor);
        }
    }
}
