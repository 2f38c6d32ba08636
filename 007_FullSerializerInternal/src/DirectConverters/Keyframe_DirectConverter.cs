using FullSerializer;
using System;
using System.Collections.Generic;
namespace FullSerializer.Internal.DirectConverters
{
	/// <summary>
	/// Keyframe is a struct, so DoDeserialize takes it by ref; without that, the field writes would
	/// not reach the caller.
	/// </summary>
	public class Keyframe_DirectConverter : fsDirectConverter<UnityEngine.Keyframe>
	{
		public Keyframe_DirectConverter()
		{
		}
		protected override fsResult DoSerialize(UnityEngine.Keyframe model, Dictionary<string, fsData> serialized)
		{
			fsResult success = fsResult.Success;
			// Each field's result is added to the running result. A failure in one field is
			// combined into the returned result, and the remaining fields are still written.
			fsResult result = success + base.SerializeMember<float>(serialized, null, "time", model.time);
			fsResult result2 = result + base.SerializeMember<float>(serialized, null, "value", model.value);
			fsResult result3 = result2 + base.SerializeMember<float>(serialized, null, "inTangent", model.inTangent);
			return result3 + base.SerializeMember<float>(serialized, null, "outTangent", model.outTangent);
		}
		protected override fsResult DoDeserialize(Dictionary<string, fsData> data, ref UnityEngine.Keyframe model)
		{
			fsResult success = fsResult.Success;
			float num = model.time;
			// Reads accumulate the same way. Every field is attempted even after an earlier one
			// fails.
			fsResult result = success + base.DeserializeMember<float>(data, null, "time", out num);
			model.time = num;
			float num2 = model.value;
			fsResult result2 = result + base.DeserializeMember<float>(data, null, "value", out num2);
			model.value = num2;
			float num3 = model.inTangent;
			fsResult result3 = result2 + base.DeserializeMember<float>(data, null, "inTangent", out num3);
			model.inTangent = num3;
			float num4 = model.outTangent;
			fsResult result4 = result3 + base.DeserializeMember<float>(data, null, "outTangent", out num4);
			model.outTangent = num4;
			return result4;
		}
		public override object CreateInstance(fsData data, Type storageType)
		{
			// The data argument is ignored. All fields start at zero, and DoDeserialize fills them
			// in afterwards.
			return default(UnityEngine.Keyframe);
		}
	}
}
