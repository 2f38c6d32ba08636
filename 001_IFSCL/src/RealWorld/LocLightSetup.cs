/*
 * Switches a room's lighting between an off and an on state by recolouring shared wall and ceiling
 * materials, the lamp and halo emission, each colorable light and the reflection probe intensity.
 * Setup_Lights reads index 0 of each colour array for off and index 1 for on, so those arrays need
 * at least two entries. With direct set it applies values at once; otherwise it fades lights and
 * probe over half a second. FlickerLights shows overload emission, then restores on or off
 * emission by reading the probe intensity that Setup_Lights left behind.
 */
using UnityEngine;

using DG.Tweening;

namespace IFSCL.RealWorld
{
    public class LocLightSetup : MonoBehaviour
    {
        public LocManager lcM;

        /// <summary>
        /// Index 0 is the off colour and index 1 the on colour, the same as unlitWallColors and
        /// ceilingColors.
        /// </summary>
        public Color[] lightColors;
        public MeshRenderer[] lightMR;
        public Material[] unlitMatRecolors;
        public Color[] unlitWallColors;
        public Material ceilingRecolor;
        public Color[] ceilingColors;
        public Material lightHALO;
        [ColorUsage(false, true)]
        public Color lightHaloOn;
        [ColorUsage(false, true)]
        public Color lightHaloOff;
        [ColorUsage(false, true)]
        public Color lightHaloOverload;
        [ColorUsage(false, true)]
        public Color lightOn;
        [ColorUsage(false, true)]
        public Color lightOff;
        [ColorUsage(false, true)]
        public Color lightOverload;

        /// <summary>
        /// Setter for the probe fade toward 0; it has the same body as SetProbeIntensityOn.
        /// </summary>
        void SetProbeIntensityOff(float x) {
        	lcM.reflectionProbe.intensity = x;
        }

        void SetProbeIntensityOn(float x) {
        	lcM.reflectionProbe.intensity = x;
        }

        /// <summary>
        /// With false, the state to restore is inferred from probe intensity, so a probe mid-fade
        /// at 0.3 counts as on.
        /// </summary>
        public void FlickerLights(bool onOff = true) { 
        	if (onOff) {
        		if (HasMR()) {
        			// Only the first renderer's shared material is changed, which also recolours
        			// any other renderer using that material.
        			lightMR[0].sharedMaterial.SetColor("_EmissionColor", lightOverload);
        		}

        		if (lightHALO) {
        			lightHALO.SetColor("_EmissionColor", lightHaloOverload);
        		}
        	} else {
        		if (lcM.reflectionProbe.intensity > 0) {
        			if (HasMR()) {
        				// Returning to "on" puts the lamp and the halo back to their on colours.
        				lightMR[0].sharedMaterial.SetColor("_EmissionColor", lightOn);
        			}

        			if (lightHALO) {
        				lightHALO.SetColor("_EmissionColor", lightHaloOn);
        			}
        		} else {
        			if (HasMR()) {
        				lightMR[0].sharedMaterial.SetColor("_EmissionColor", lightOff);
        			}

        			if (lightHALO) {
        				lightHALO.SetColor("_EmissionColor", lightHaloOff);
        			}
        		}
        	}
        }

        public bool HasMR() {
        	// The length test runs first, so an empty array returns false before index 0 is read.
        	return lightMR.Length != 0 && lightMR[0] != null;
        }

        void EteindreTout() {
        	// Outside play mode this passes direct as true, so values are set at once rather than
        	// tweened.
        	Setup_Lights(false, !Application.isPlaying);
        }

        public void Setup_Lights(bool onOff = false, bool direct = false) { 
        	if (onOff) {
        		foreach (Material m in unlitMatRecolors) {
        			m.SetColor("_BaseColor", unlitWallColors[1]);
        		}

        		ceilingRecolor.SetColor("_BaseColor", ceilingColors[1]);

        		if (HasMR()) {
        			lightMR[0].sharedMaterial.SetColor("_EmissionColor", lightOn);
        		}

        		if (lightHALO) {
        			lightHALO.SetColor("_EmissionColor", lightHaloOn);
        		}

        		if (direct) {
        			foreach (Light l in lcM.colorableLights) {
        				l.color = lightColors[1];
        			}

        			if (lcM.reflectionProbe) {
        				lcM.reflectionProbe.intensity = 1;
        			}
        		} else {
        			foreach (Light l in lcM.colorableLights) {
        				// Stops running tweens on each light without completing them, so the new
        				// fade starts from the current colour.
        				l.DOKill(false);
        			}

        			if (lcM.reflectionProbe) {
        				// Fades from the current intensity, so a probe at 0.4 reaches 1 in the
        				// same 0.5 seconds as one at 0.
        				DOTween.To(SetProbeIntensityOn, lcM.reflectionProbe.intensity, 1f, 0.5f);
        			}

        			foreach (Light l in lcM.colorableLights) {
        				l.DOColor(lightColors[1], 0.5f);
        			}
        		}
        	} else {
        		foreach (Material m in unlitMatRecolors) {
        			m.SetColor("_BaseColor", unlitWallColors[0]);
        		}

        		ceilingRecolor.SetColor("_BaseColor", ceilingColors[0]);

        		if (HasMR()) {
        			lightMR[0].sharedMaterial.SetColor("_EmissionColor", lightOff);
        		}

        		if (lightHALO) {
        			lightHALO.SetColor("_EmissionColor", lightHaloOff);
        		}

        		if (direct) {
        			foreach (Light l in lcM.colorableLights) {
        				l.color = lightColors[0];
        			}

        			if (lcM.reflectionProbe) {
        				lcM.reflectionProbe.intensity = 0;
        			}
        		} else {
        			foreach (Light l in lcM.colorableLights) {
        				l.DOKill(false);
        			}

        			if (lcM.reflectionProbe) {
        				DOTween.To(SetProbeIntensityOff, lcM.reflectionProbe.intensity, 0f, 0.5f);
        			}

        			foreach (Light l in lcM.colorableLights) {
        				l.DOColor(lightColors[0], 0.5f);
        			}
        		}
        	}
        }

        void AllumerTour() {
        	// Same as the off path, but with index 1 colours and a target probe intensity of 1.
        	Setup_Lights(true, !Application.isPlaying);
        }
    }
}
