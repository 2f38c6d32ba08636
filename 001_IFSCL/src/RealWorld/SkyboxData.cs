/*
 * Holds a post-processing volume profile for each sky and weather state as a Unity asset, and
 * GetPPP picks one from the current sky and weather. The choice applies only when the latest
 * camera view location has a config with sky influence; otherwise it logs and falls back to the
 * day profile.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld {
	[CreateAssetMenu(fileName = "SkyboxData", menuName = "Evdevo/SkyboxData")]
	public class SkyboxData : SerializedScriptableObject {
		public VolumeProfile dayPP;
		public VolumeProfile dayRainPP;
		public VolumeProfile nightRainPP;
		public VolumeProfile nightPP;
		/// <summary>
		/// The FormerlySerializedAs attribute lets assets saved under the old field name still load
		/// into this field.
		/// </summary>
		[FormerlySerializedAs("sunsetPP")] public VolumeProfile duskPP;
		[FormerlySerializedAs("sunrisePP")] public VolumeProfile dawnPP;
		public VolumeProfile neuralSpacePP;
		public VolumeProfile redStormPP;
		public VolumeProfile greenStormPP;

		/// <summary>
		/// Odin's SerializedScriptableObject base lets this dictionary serialize, which Unity's own
		/// serializer cannot do.
		/// </summary>
		public Dictionary<Material, float> dico = new Dictionary<Material, float>();


		public VolumeProfile GetPPP(SkyType _currentSky, WeatherType _weatherType) {
			if (LocConfig.Get(CameraBrain.GetLatestVIEW_Location(), true) != null &&
			    LocConfig.Get(CameraBrain.GetLatestVIEW_Location(), false).hasSkyInfluence) {
				// Storms override the sky type, so Night with RedStorm returns redStormPP.
				if (_weatherType == WeatherType.GreenStorm) {
					return greenStormPP;
				}

				if (_weatherType == WeatherType.RedStorm) {
					return redStormPP;
				}

				switch (_currentSky) {
					case SkyType.Night:
					case SkyType.MoonLight:
						// Any weather other than Clear at night uses the rain profile.
						if (_weatherType == WeatherType.Clear) {
							return nightPP;
						}

						return nightRainPP;
					case SkyType.Dusk: return duskPP;
					case SkyType.Dawn: return dawnPP;
					case SkyType.Day:
					// Sky types that are not listed fall through to the day profiles.
					default: {
						if (_weatherType == WeatherType.Clear) {
							return dayPP;
						}

						return dayRainPP;
					}
				}
			}
			else {
				if (CameraBrain.instance != null) {
					DebugLogList.LogAmbiance("no PP_Real Influence for loc " +
					                         CameraBrain.GetLatestVIEW_Location().ToString());
				}
				else {
					DebugLogList.LogAmbiance("no PP_Real Influence");
				}
			}

			// Reached only when the location has no sky influence.
			return dayPP;
		}
	}
}
