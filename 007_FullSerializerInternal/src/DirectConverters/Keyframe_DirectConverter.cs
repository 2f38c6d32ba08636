/*
 * Converts a UnityEngine.Keyframe to and from a dictionary of fsData holding four float entries:
 * time, value, inTangent and outTangent. Serializing copies the struct's fields into entries, and
 * deserializing writes each entry back into the struct passed by ref. CreateInstance supplies that
 * struct as a default value. Every member call's fsResult is added to a running total returned to
 * the caller.
 */
using FullSerializer;
using System;
using System.Collections.Generic;
namespace FullSerializer.Internal.DirectConverters
{
	public class Keyframe_DirectConverter : fsDirectConverter<UnityEngine.Keyframe>
	{
		public Keyframe_DirectConverter()
		{
		}
		protected override fsResult DoSerialize(UnityEngine.Keyframe model, Dictionary<string, fsData> serialized)
		{
			fsResult success = fsResult.Success;
			// The + chain goes on through all four members instead of stopping at the first failed
			// one.
			fsResult timeResult = success + base.SerializeMember<float>(serialized, null, "time", model.time);
			fsResult valueResult = timeResult + base.SerializeMember<float>(serialized, null, "value", model.value);
			fsResult inTangentResult = valueResult + base.SerializeMember<float>(serialized, null, "inTangent", model.inTangent);
			return inTangentResult + base.SerializeMember<float>(serialized, null, "outTangent", model.outTangent);
		}
		protected override fsResult DoDeserialize(Dictionary<string, fsData> data, ref UnityEngine.Keyframe model)
		{
			fsResult success = fsResult.Success;
			float time = model.time;
			fsResult timeResult = success + base.DeserializeMember<float>(data, null, "time", out time);
			// Keyframe is a struct, so each out value is written back to the ref model field by
			// field.
			model.time = time;
			float value = model.value;
			fsResult valueResult = timeResult + base.DeserializeMember<float>(data, null, "value", out value);
			model.value = value;
			float inTangent = model.inTangent;
			fsResult inTangentResult = valueResult + base.DeserializeMember<float>(data, null, "inTangent", out inTangent);
			model.inTangent = inTangent;
			float outTangent = model.outTangent;
			fsResult outTangentResult = inTangentResult + base.DeserializeMember<float>(data, null, "outTangent", out outTangent);
			model.outTangent = outTangent;
			return outTangentResult;
		}
		public override object CreateInstance(fsData data, Type storageType)
		{
			// All fields start at zero until DoDeserialize fills them.
			return default(UnityEngine.Keyframe);
		}
	}
}
