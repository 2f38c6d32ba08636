/*
 * Retextures and recolours one renderer's shared material to match the sky phase and weather
 * passed to Swap. Swap works in two passes. The first picks the day or night texture and writes it
 * to the slots that matType and the emission flags select. The second picks a tint from the colour
 * fields and writes it the same way. The listed rain, storm and snow weathers override the sky
 * phase in both passes: they force the night texture and, except for RedStorm, the night colour.
 * Because it edits sharedMaterial, every renderer using that material changes too.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld {
    /// <summary>
    /// Swaps material.
    /// </summary>
    public class AmbianceMaterialSwap : MonoBehaviour {
        /// <summary>
        /// Used for Night and MoonLight skies and for each listed rain, storm or snow weather; when
        /// unassigned, those cases change no texture.
        /// </summary>
        public Texture nightTexture;

        /// <summary>
        /// Applied for Day and Dusk skies; Dawn changes no texture, so whatever texture the
        /// previous call applied stays on the material.
        /// </summary>
        public Texture dayTexture;
        /// <summary>
        /// Lit materials only: the chosen texture also goes into _EmissionMap alongside _BaseMap.
        /// </summary>
        public bool changeEmissionMap;
        /// <summary>
        /// When set, the texture pass writes only _Emissive and skips the matType switch, for every
        /// matType including RealToon; the colour pass ignores this flag.
        /// </summary>
        public bool changeOnlyEmissionMap;
        /// <summary>
        /// For Lit and Unlit materials, sends the chosen tint to _EmissionColor instead of
        /// _BaseColor; None and RealToon ignore it.
        /// </summary>
        public bool changeEmissionColor;
        /// <summary>
        /// Selects property names in both passes: None uses the material's main texture and colour,
        /// Lit and Unlit use _BaseMap and _BaseColor, and RealToon gets only _MainColor plus a
        /// shadow colour, with no texture unless changeOnlyEmissionMap is set.
        /// </summary>
        public MatType matType;

        /// <summary>
        /// Must be assigned and carry a shared material, otherwise Swap logs a warning and writes
        /// nothing.
        /// </summary>
        public MeshRenderer meshRenderer;

        /// <summary>
        /// Tint for Day and for any sky value the colour pass does not list, when the weather is
        /// not one of the overriding ones.
        /// </summary>
        public Color dayColor;
        /// <summary>
        /// Also loads data serialized under the name sunsetColor, so existing scenes keep their
        /// dusk tint.
        /// </summary>
        [FormerlySerializedAs("sunsetColor")]
        public Color duskColor;
        /// <summary>
        /// Also loads data serialized under the name sunriseColor.
        /// </summary>
        [FormerlySerializedAs("sunriseColor")]
        public Color dawnColor;
        /// <summary>
        /// Used only for RedStorm, whatever the sky; RealToon materials pair it with
        /// dayShadowColor.
        /// </summary>
        public Color redSkyColor;
        /// <summary>
        /// Used for Night and MoonLight skies and for every listed wet weather except RedStorm.
        /// </summary>
        public Color nightColor;
        /// <summary>
        /// HDR colour without alpha; written to RealToon's _OverallShadowColor exactly when
        /// nightColor is the tint.
        /// </summary>
        [ColorUsage(false, true)] public Color nightShadowColor;

        /// <summary>
        /// Shadow colour that RealToon pairs with every tint other than nightColor, redSkyColor
        /// included.
        /// </summary>
        [ColorUsage(false, true)]
        public Color dayShadowColor;



        /// <summary>
        /// Example: Swap(SkyType.Dusk, a weather outside the listed set) with matType Lit,
        /// changeEmissionMap true and changeEmissionColor false puts dayTexture into _EmissionMap
        /// and _BaseMap, then sets _BaseColor to duskColor. Swap(SkyType.Day, WeatherType.RedStorm)
        /// on RealToon changes no texture, then sets _MainColor to redSkyColor and
        /// _OverallShadowColor to dayShadowColor.
        /// </summary>
        public void Swap(SkyType skyType, WeatherType weatherType) {
            // Both guards return before any write, so a missing renderer or material leaves the
            // object untouched instead of throwing further down.
            if (meshRenderer == null) {
                Debug.LogWarning("Cannot find MeshRenderer for " + gameObject.name + ", it might be out of the build");
                return;
            }

            if (meshRenderer.sharedMaterial == null) {
                Debug.LogWarning("Cannot find sharedMaterial for " + gameObject.name +
                                 ", it might be out of the build");
                return;
            }

            // Texture pass: these six weathers override the sky, so the night texture is used even
            // when the sky is Day.
            if (weatherType == WeatherType.Rain ||
                weatherType == WeatherType.StormNoLightning ||
                weatherType == WeatherType.RedStorm ||
                weatherType == WeatherType.GreenStorm ||
                weatherType == WeatherType.StormLightning ||
                weatherType == WeatherType.Snow) {
                // Without a night texture this branch writes nothing, leaving the texture from an
                // earlier call in place.
                if (nightTexture) {
                    if (changeOnlyEmissionMap) {
                        meshRenderer.sharedMaterial.SetTexture("_Emissive", nightTexture);
                    } else {
                        switch (matType) {
                            case MatType.None:
                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                break;
                            case MatType.Lit:
                                if (changeEmissionMap) {
                                    meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                }

                                meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                break;
                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                break;
                            // RealToon takes no texture in this pass.
                            case MatType.RealToon:
                            default:
                                break;
                        }
                    }
                }
            } else {
                // Any other weather follows the sky: Night and MoonLight get nightTexture, Day and
                // Dusk get dayTexture, and Dawn or any unlisted value changes no texture.
                switch (skyType) {
                    case SkyType.Night:
                    case SkyType.MoonLight:
                        if (nightTexture) {
                            if (changeOnlyEmissionMap) {
                                meshRenderer.sharedMaterial.SetTexture("_Emissive", nightTexture);
                            } else {
                                switch (matType) {
                                    case MatType.None:
                                        // An exception from this assignment is logged and
                                        // swallowed, so the colour pass below still runs.
                                        try {
                                            meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                        } catch {
                                            Debug.LogError("cannot find texture for " + gameObject.name);
                                        }
                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap) {
                                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                        }

                                        meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                        break;
                                    case MatType.RealToon:
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }


                        break;
                    case SkyType.Day:
                    case SkyType.Dusk:
                        // Dusk shares the day texture, although the colour pass gives it its own
                        // duskColor.
                        if (changeOnlyEmissionMap) {
                            meshRenderer.sharedMaterial.SetTexture("_Emissive", dayTexture);
                        } else {
                            switch (matType) {
                                case MatType.None:
                                    try {
                                        meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                    } catch {
                                        Debug.LogError("error setting _mainTexture on sharedMaterial " +
                                                     meshRenderer.sharedMaterial.name);
                                    }

                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap) {
                                        meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
                                    }

                                    // As in the None case, an exception here is logged and
                                    // swallowed so the colour pass still runs.
                                    try {
                                        meshRenderer.sharedMaterial.SetTexture("_BaseMap", dayTexture);
                                    } catch {
                                        Debug.LogError("error setting _BaseMap on sharedMaterial " +
                                                       meshRenderer.sharedMaterial.name);
                                    }

                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("_BaseMap", dayTexture);
                                    break;
                                case MatType.RealToon:
                                    break;
                                default:
                                    break;
                            }
                        }


                        break;
                    case SkyType.Dawn:
                    default:
                        break;
                }
            }

            // Colour pass. RedStorm is tested first because the texture pass treats it like the
            // other wet weathers; here it gets redSkyColor instead of nightColor.
            if (weatherType == WeatherType.RedStorm) {
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        // Only one slot is written; the other keeps whatever value it already had.
                        if (changeEmissionColor) {
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", redSkyColor);
                        } else {
                            meshRenderer.sharedMaterial.SetColor("_BaseColor", redSkyColor);
                        }

                        break;
                    // RealToon takes two colours; a red storm keeps the daytime shadow colour.
                    case MatType.RealToon: {
                            meshRenderer.sharedMaterial.SetColor("_MainColor", redSkyColor);
                            meshRenderer.sharedMaterial.SetColor("_OverallShadowColor", dayShadowColor);
                        }

                        break;
                    default:
                        break;
                }
            } else if (weatherType == WeatherType.Rain ||
                       weatherType == WeatherType.StormNoLightning ||
                       weatherType == WeatherType.GreenStorm ||
                       weatherType == WeatherType.StormLightning ||
                       weatherType == WeatherType.Snow) {
                // The remaining wet weathers tint with nightColor, and on RealToon with
                // nightShadowColor, whatever the sky phase.
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor) {
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                        } else {
                            meshRenderer.sharedMaterial.SetColor("_BaseColor", nightColor);
                        }

                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("_MainColor", nightColor);
                        meshRenderer.sharedMaterial.SetColor("_OverallShadowColor", nightShadowColor);
                        break;
                    default:
                        break;
                }
            } else {
                // Any other weather: each sky phase has its own tint here, unlike the texture
                // pass, where Dawn is skipped and Dusk shares the day texture.
                switch (skyType) {
                    // Dawn is the only phase that the texture pass skips but the colour pass
                    // tints, with dawnColor and dayShadowColor.
                    case SkyType.Dawn:
                        switch (matType) {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = dawnColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor) {
                                    meshRenderer.sharedMaterial.SetColor("_EmissionColor", dawnColor);
                                } else {
                                    meshRenderer.sharedMaterial.SetColor("_BaseColor", dawnColor);
                                }

                                break;
                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("_MainColor", dawnColor);
                                meshRenderer.sharedMaterial.SetColor("_OverallShadowColor", dayShadowColor);
                                break;
                            default:
                                break;
                        }

                        break;
                    case SkyType.Dusk:
                        switch (matType) {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = duskColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor) {
                                    meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);
                                } else {
                                    meshRenderer.sharedMaterial.SetColor("_BaseColor", duskColor);
                                }

                                break;
                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("_MainColor", duskColor);
                                meshRenderer.sharedMaterial.SetColor("_OverallShadowColor", dayShadowColor);
                                break;
                            default:
                                break;
                        }

                        break;
                    // Night and MoonLight share nightColor, just as they share nightTexture in the
                    // texture pass.
                    case SkyType.Night:
                    case SkyType.MoonLight:
                        switch (matType) {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = nightColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor) {
                                    meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                } else {
                                    meshRenderer.sharedMaterial.SetColor("_BaseColor", nightColor);
                                }

                                break;
                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("_MainColor", nightColor);
                                meshRenderer.sharedMaterial.SetColor("_OverallShadowColor", nightShadowColor);
                                break;
                            default:
                                break;
                        }

                        break;
                    // Day and any sky value not matched above end up here with dayColor and
                    // dayShadowColor.
                    default:
                        switch (matType) {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = dayColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor) {
                                    meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);
                                } else {
                                    meshRenderer.sharedMaterial.SetColor("_BaseColor", dayColor);
                                }

                                break;
                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("_MainColor", dayColor);
                                meshRenderer.sharedMaterial.SetColor("_OverallShadowColor", dayShadowColor);
                                break;
                            default:
                                break;
                        }

                        break;
                }
            }
        }
    }
}
