/*
 * Pairs an AtmospherePreset with day, night and dusk audio clips in a serializable holder;
 * GetByEnum delegates lookup to AtmospherePresetList, and GetGUIColor greys presets whose name
 * contains "none".
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL {
    [System.Serializable]
    public class AtmospherePresetREF {
        [SerializeField] public AtmospherePreset obj;
        public AudioClip day, night;
        /// <summary>
        /// Loads clips serialized under the former field name "sunset" into dusk.
        /// </summary>
        [FormerlySerializedAs("sunset")] public AudioClip dusk;


        public void Setup(AtmospherePreset _obj) {
            obj = _obj;
        }
        
        
        public static AtmospherePresetREF GetByEnum(AtmospherePreset _enum, bool canBeNull = false) {
            return AtmospherePresetList.GetREF(_enum, canBeNull);
        }



        public float GetCurrentValue() {
            return 0;
        }

        public Color GetGUIColor() {
            // The match is case-sensitive, so only lowercase "none" gives grey.
            if (obj.ToString().Contains("none")) return Color.grey;
            return Color.white;
        }
    }
}
