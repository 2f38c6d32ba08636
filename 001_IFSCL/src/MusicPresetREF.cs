/*
 * Holds one music preset's tracks for each time of day and for rainy weather, tied to its
 * MusicPreset value through Setup; GetByEnum looks up the matching instance in MusicPresetList.
 */
using System;
using UnityEngine;

using UnityEngine.Serialization;
using System.Linq;

namespace IFSCL
{
    [Serializable]
    public class MusicPresetREF
    {
        [SerializeField] public MusicPreset obj;

		public MusicTrack morning;
        public MusicTrack afternoon;
        /// <summary>
        /// Data saved under the older names dusk or sunset still loads into this field.
        /// </summary>
        [FormerlySerializedAs("dusk")] [FormerlySerializedAs("sunset")] public MusicTrack twilight;
        public MusicTrack evening;
        public MusicTrack rainyDay;

        public static MusicPresetREF GetByEnum(MusicPreset _enum, bool canBeNull = false)
        {
            return MusicPresetList.GetREF(_enum, canBeNull);
        }

        public void Setup(MusicPreset _obj)
        {
            obj = _obj;
        }
        
        public float GetCurrentValue()
        {
            return 0;
        }

        /// <summary>
        /// Gray marks any preset whose enum name contains "none" (case-sensitive); every other
        /// preset shows white.
        /// </summary>
        public UnityEngine.Color GetGUIColor() { if (!obj.ToString().Contains("none")) return UnityEngine.Color.white; return Color.gray; }
    }
}
