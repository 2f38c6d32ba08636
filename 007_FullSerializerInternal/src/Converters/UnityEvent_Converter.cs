/*
 * Converts non-generic UnityEvent objects by round-tripping through Unity's JsonUtility:
 * serializing parses its JSON text into fsData, and deserializing prints fsData as compact JSON
 * for JsonUtility to rebuild.
 */
using System;
using FullSerializer;
using FullSerializer.Internal;
using UnityEngine.Events;
using UnityEngine;
using Object = UnityEngine.Object;

namespace FullSerializer.Internal.Converters {
	public class UnityEvent_Converter : fsConverter {
		public override fsResult TrySerialize(object instance, out fsData serialized, System.Type storageType) {
			var result = fsResult.Success;
			string json = JsonUtility.ToJson(instance);
			serialized = fsJsonParser.Parse(json);
			return result;
		}

		public override fsResult TryDeserialize(fsData data, ref object instance, System.Type storageType) {
			// The incoming instance must hold the target Type; the cast throws otherwise.
			var instanceType = (Type)instance;
			fsResult m_RootResult = fsResult.Success;
            instance = JsonUtility.FromJson(fsJsonPrinter.CompressedJson(data), instanceType);
			return m_RootResult;
		}

		public override bool RequestCycleSupport(Type storageType) {
			return false;
		}

		public override bool CanProcess(Type type) {
			// Generic UnityEvent subclasses are rejected even when assignable.
			return typeof(UnityEvent).IsAssignableFrom(type) && !type.IsGenericType;
		}
	}
}
