/*
 * Checks that StringSerializationAPI carries a saved class's fields through JSON and back. The
 * fields cover engine value types, an AnimationCurve, a GUIStyleState, a UnityEvent, a
 * KeyValuePair, an int-keyed dictionary and a class that receives serialization callbacks. The
 * round trip must restore each value, run each callback once, and give the same JSON when
 * serialized again. Truncated JSON must throw.
 */
using System;
using System.Collections.Generic;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests
{
    // Part 007's converters and processor, found by the serializer, carry their types through
    // JSON and back as a saved class's fields, through the saves' StringSerializationAPI.
    public class SerializerConvertersTests
    {
        /// <summary>
        /// Counts the serialization callbacks it receives.
        /// </summary>
        public class CallbackData : ISerializationCallbackReceiver
        {
            public int value;
            /// <summary>
            /// These counters are NonSerialized, so they never travel through JSON and count only
            /// the calls on their own instance.
            /// </summary>
            [NonSerialized] public int beforeSerialize, afterDeserialize;
            public void OnBeforeSerialize() { beforeSerialize++; }
            public void OnAfterDeserialize() { afterDeserialize++; }
        }

        public class SavedHolder
        {
            public Bounds bounds;
            public Keyframe key;
            public LayerMask mask;
            public AnimationCurve curve;
            public GUIStyleState style;
            /// <summary>
            /// The event starts non-null, and the test checks it is non-null again after loading.
            /// </summary>
            public UnityEvent onLoaded = new UnityEvent();
            public KeyValuePair<string, int> pair;
            public Dictionary<int, Vector3> byId = new Dictionary<int, Vector3>();
            public CallbackData callback;
        }

        [Fact]
        public void EachConvertedTypeComesBackFromJson()
        {
            var key = new Keyframe { time = 0.5f, value = 2f, inTangent = 0.25f, outTangent = -1f };
            var saved = new SavedHolder
            {
                bounds = new Bounds(new Vector3(1, 2, 3), new Vector3(4, 5, 6)),
                key = key,
                mask = 5,
                curve = new AnimationCurve { keys = new[] { key, new Keyframe() }, postWrapMode = WrapMode.Loop },
                style = new GUIStyleState { textColor = new Color(0.5f, 0.25f, 1f, 1f) },
                pair = new KeyValuePair<string, int>("a", 3),
                callback = new CallbackData { value = 3 },
            };
            // The dictionary has an int key, which JSON object keys must carry as text.
            saved.byId[7] = new Vector3(7, 8, 9);

            string json = StringSerializationAPI.Serialize(typeof(SavedHolder), saved);
            var back = (SavedHolder)StringSerializationAPI.Deserialize(typeof(SavedHolder), json);

            Assert.Equal(new Vector3(1, 2, 3), back.bounds.center);
            Assert.Equal(new Vector3(4, 5, 6), back.bounds.size);
            Assert.Equal(0.25f, back.key.inTangent);
            Assert.Equal(-1f, back.key.outTangent);
            Assert.Equal(5, back.mask.value);
            Assert.Equal(2, back.curve.keys.Length);
            Assert.Equal(WrapMode.Loop, back.curve.postWrapMode);
            Assert.Equal(0.25f, back.style.textColor.g);
            Assert.NotNull(back.onLoaded);
            Assert.Equal("a", back.pair.Key);
            Assert.Equal(3, back.pair.Value);
            Assert.Equal(9f, back.byId[7].z);
            Assert.Equal(3, back.callback.value);
            // The callbacks ran once each: before writing on the saved object, and after reading
            // on the loaded one.
            Assert.Equal(1, saved.callback.beforeSerialize);
            Assert.Equal(1, back.callback.afterDeserialize);
            // Serializing the loaded object must give the same JSON, so nothing is lost or
            // reordered by one round trip.
            Assert.Equal(json, StringSerializationAPI.Serialize(typeof(SavedHolder), back));
        }

        [Fact]
        public void BrokenJsonIsRefused()
        {
            // Any exception type is accepted for the truncated input.
            Assert.ThrowsAny<Exception>(() => StringSerializationAPI.Deserialize(typeof(SavedHolder), "{\"bounds\": [1, "));
        }
    }
}
