using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld {
	/// <summary>
	/// Retextures and recolors the material on one MeshRenderer for a given sky and weather,
	/// through ChangeMaterial or SwapMaterial. Each call first picks a texture, then a color. Both
	/// steps write to sharedMaterial, so every renderer using that material sees the change.
	/// meshRenderer must already be set, by FindMat or the inspector, before either call does
	/// anything.
	/// </summary>
	public class AmbianceMaterialSwap : MonoBehaviour {
		
		/// <summary>
		/// Used for night skies and for the weather types each method treats as overcast. The
		/// texture step is skipped whenever this is unassigned.
		/// </summary>
		public Texture nightTexture;
		/// <summary>
		/// Unlike nightTexture, this is not checked before use, so whatever it holds is written
		/// into the material as is.
		/// </summary>
		public Texture dayTexture;
		public bool changeEmissionMap;
		/// <summary>
		/// When set, the texture step swaps only _EmissionMap and ignores matType. Colors still
		/// follow matType.
		/// </summary>
		public bool changeOnlyEmissionMap;
		/// <summary>
		/// For Lit and Unlit materials, writes _EmissionColor instead of the base tint property.
		/// None and RealToon ignore this flag.
		/// </summary>
		public bool changeEmissionColor;
		public MatType matType;
		public MeshRenderer meshRenderer;
		public Color dayColor;
		/// <summary>
		/// FormerlySerializedAs lets values serialized under the listed names load into these
		/// fields.
		/// </summary>
		[FormerlySerializedAs("sunsetColor")] public Color duskColor;
		[FormerlySerializedAs("sunriseColor")] public Color dawnColor;
		public Color redSkyColor;
		public Color nightColor;
		/// <summary>
		/// HDR colors without alpha, read only as RealToon's second shade color.
		/// </summary>
		[ColorUsage(false, true)] public Color nightShadowColor;
		[ColorUsage(false, true)] public Color dayShadowColor;

		/// <summary>
		/// Runs two phases: the texture is chosen by weather then sky, and then the color is chosen
		/// by weather then sky. Rain, SameAsPrevious and RedStorm force the night texture whatever
		/// the sky. Example: Rain at Day on a Lit material gets nightTexture but, because Rain is
		/// in neither color weather list, dayColor.
		/// </summary>
		public void ChangeMaterial(SkyType skyType, WeatherType weatherType) {
			// Both guards log and return before any write, so a call made before meshRenderer is
			// found changes nothing.
			if (meshRenderer == null) {
				Debug.LogWarning("FIND ME" + gameObject.name);
				return;
			}

			if (meshRenderer.sharedMaterial == null) {
				Debug.LogWarning("V" + gameObject.name);
				return;
			}

			if (weatherType is WeatherType.Rain or WeatherType.SameAsPrevious or WeatherType.RedStorm) {
				if (nightTexture) {
					if (!changeOnlyEmissionMap) {
						// RealToon keeps its textures here. Only its shade colors change in the
						// color phase.
						switch (matType) {
							case MatType.None:
								meshRenderer.sharedMaterial.mainTexture = nightTexture;
								break;
							case MatType.Lit:
								if(changeEmissionMap)
									meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
								meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
								break;
							case MatType.Unlit:
								meshRenderer.sharedMaterial.SetTexture("_MainTexcloud", nightTexture);
								break;
							case MatType.RealToon:
								break;
						}
					}
					else {
						meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
					}
				}
			}
			else {
				// Sky types other than Night, MoonLight, Day and Dusk leave the texture as it is.
				switch (skyType) {
					case SkyType.Night:
					case SkyType.MoonLight:
						if (nightTexture) {
							if (!changeOnlyEmissionMap) {
								switch (matType) {
									case MatType.RealToon:
										break;
									case MatType.None:
										try {
											meshRenderer.sharedMaterial.mainTexture = nightTexture;
										}
										catch {
											Debug.LogError("Error on " + gameObject.name);
										}

										break;
									case MatType.Lit:
										if (changeEmissionMap) {
											meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
										}

										meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
										break;
									case MatType.Unlit:
										meshRenderer.sharedMaterial.SetTexture("_MainTexcloud", nightTexture);
										break;
								}
							}
							else {
								meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
							}
						}

						break;
					case SkyType.Day:
					case SkyType.Dusk:
						if (changeOnlyEmissionMap) {
							meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
						}
						else {
							switch (matType) {
								case MatType.RealToon:
									break;
								case MatType.None:
									try {
										meshRenderer.sharedMaterial.mainTexture = dayTexture;
									}
									catch {
										Debug.LogError("PROBLEM WITH " + meshRenderer.sharedMaterial.name);
									}

									break;
								case MatType.Lit:
									if (changeEmissionMap) {
										meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
									}

									try {
										meshRenderer.sharedMaterial.SetTexture("_MainTex", dayTexture);
									}
									catch {
										Debug.LogError("PROBLEM WITH " + meshRenderer.sharedMaterial.name);
									}

									break;
								case MatType.Unlit:
									meshRenderer.sharedMaterial.SetTexture("_MainTexcloud", dayTexture);
									break;
							}
						}

						break;
				}
			}
			
			// The color phase runs independently of the texture phase, so a weather type can
			// select the night texture yet a day color, as in the Rain example above.
			if (weatherType == WeatherType.GreenStorm) {
				switch (matType) {
					case MatType.None:
						meshRenderer.sharedMaterial.color = redSkyColor;
						break;
					case MatType.Unlit or MatType.Lit:
						if (changeEmissionColor) {
							meshRenderer.sharedMaterial.SetColor("_EmissionColor", redSkyColor);
						}
						else {
							meshRenderer.sharedMaterial.SetColor("_Color", redSkyColor);
						}

						break;
					case MatType.RealToon:
						meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", redSkyColor);
						meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
						break;
				}
			}
			else if (weatherType is WeatherType.Clear or WeatherType.StormLightning or WeatherType.Snow or WeatherType.RedStorm) {
				// Reached for Clear, StormLightning, Snow and RedStorm. RedStorm is also in the
				// night-texture list, so it gets both nightTexture and nightColor.
				switch (matType) {
					case MatType.None:
						meshRenderer.sharedMaterial.color = nightColor;
						break;
					case MatType.Unlit or MatType.Lit:
						if (changeEmissionColor) {
							meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
						}
						else {
							meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
						}

						break;
					case MatType.RealToon:
						meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", nightColor);
						meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightShadowColor);
						break;
				}
			}
			else {
				// Only weather types in neither list above reach this sky-based choice, for
				// example Rain or StormNoLightning.
				switch (skyType) {
					case SkyType.Dawn:
						switch (matType) {
							case MatType.None:
								meshRenderer.sharedMaterial.color = dawnColor;
								break;
							case MatType.Unlit or MatType.Lit:
								if (changeEmissionColor) {
									meshRenderer.sharedMaterial.SetColor("_EmissionColor", dawnColor);
								}
								else {
									// The Dawn case writes the non-emission tint to _MainColor,
									// while the other cases use _Color.
									meshRenderer.sharedMaterial.SetColor("_MainColor", dawnColor);
								}

								break;
							case MatType.RealToon:
								meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dawnColor);
								meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
								break;
						}

						break;
					case SkyType.Dusk:
						switch (matType) {
							case MatType.None:
								meshRenderer.sharedMaterial.color = duskColor;
								break;
							case MatType.Unlit or MatType.Lit:
								if (changeEmissionColor) {
									meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);
								}
								else {
									meshRenderer.sharedMaterial.SetColor("_Color", duskColor);
								}

								break;
							case MatType.RealToon:
								meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", duskColor);
								meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
								break;
						}

						break;
					case SkyType.Night or SkyType.MoonLight:
						switch (matType) {
							case MatType.None:
								meshRenderer.sharedMaterial.color = nightColor;
								break;
							case MatType.Unlit or MatType.Lit:
								if (changeEmissionColor) {
									meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
								}
								else {
									meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
								}

								break;
							case MatType.RealToon:
								meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", nightColor);
								meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightShadowColor);
								break;
						}

						break;
					// Covers Day and every sky type not matched above, such as RedSky.
					default:
						switch (matType) {
							case MatType.None:
								meshRenderer.sharedMaterial.color = dayColor;
								break;
							case MatType.Unlit or MatType.Lit:
								if (changeEmissionColor) {
									meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);
								}
								else {
									meshRenderer.sharedMaterial.SetColor("_Color", dayColor);
								}

								break;
							case MatType.RealToon:
								meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayColor);
								meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
								break;
						}

						break;
				}
			}
		}

		/// <summary>
		/// Caches the MeshRenderer on this GameObject and renames the GameObject after its shared
		/// material. If no renderer is found, it logs and leaves meshRenderer null, which makes
		/// later swap calls return early.
		/// </summary>
		public void FindMat() {
			try {
				meshRenderer = GetComponent<MeshRenderer>();
			}
			catch {
				Debug.LogError("FindMatLostCaptured" + gameObject.name);
				return;
			}

			if (meshRenderer == null) {
				Debug.LogError("LogCreationFailed" + gameObject.name);
				return;
			}

			// Renaming is skipped when the material is missing or the names already match.
			if (meshRenderer.sharedMaterial != null && name != meshRenderer.sharedMaterial.name) {
				name = meshRenderer.sharedMaterial.name;
			}
		}

		/// <summary>
		/// Uses the same two phases as ChangeMaterial but with different weather lists, and sends
		/// colors through ApplyColors. Six weather types force the night texture. Only Clear,
		/// StormNoLightning and any remaining weather types take the sky-based texture.
		/// </summary>
		public void SwapMaterial(SkyType skyType, WeatherType weatherType) {
			if (meshRenderer == null) {
				Debug.LogWarning("FIND ME" + gameObject.name);
				return;
			}

			if (meshRenderer.sharedMaterial == null) {
				Debug.LogWarning("V" + gameObject.name);
				return;
			}

			// Held in a local so that both phases and ApplyColors write to the same shared
			// material.
			Material material = meshRenderer.sharedMaterial;

			if (weatherType is WeatherType.Rain or WeatherType.SameAsPrevious or WeatherType.GreenStorm or WeatherType.StormLightning or WeatherType.RedStorm or WeatherType.Snow) {
				if (nightTexture) {
					if (changeOnlyEmissionMap) {
						material.SetTexture("_EmissionMap", nightTexture);
					}
					else {
						// There is no RealToon case, so RealToon materials fall through without a
						// texture change.
						switch (matType) {
							case MatType.None:
								material.mainTexture = nightTexture;
								break;
							case MatType.Lit:
								if (changeEmissionMap)
									material.SetTexture("_EmissionMap", nightTexture);
								material.SetTexture("_MainTex", nightTexture);
								break;
							case MatType.Unlit:
								material.SetTexture("_MainTexcloud", nightTexture);
								break;
						}
					}
				}
			}
			else {
				switch (skyType) {
					case SkyType.Night:
					case SkyType.MoonLight:
						if (nightTexture) {
							if (changeOnlyEmissionMap) {
								material.SetTexture("_EmissionMap", nightTexture);
							}
							else {
								switch (matType) {
									case MatType.None:
										try {
											material.mainTexture = nightTexture;
										}
										catch {
											Debug.LogError("Error on " + gameObject.name);
										}

										break;
									case MatType.Lit:
										if (changeEmissionMap)
											material.SetTexture("_EmissionMap", nightTexture);
										material.SetTexture("_MainTex", nightTexture);
										break;
									case MatType.Unlit:
										material.SetTexture("_MainTexcloud", nightTexture);
										break;
								}
							}
						}

						break;
					case SkyType.Day:
					case SkyType.Dusk:
						if (changeOnlyEmissionMap) {
							material.SetTexture("_EmissionMap", dayTexture);
						}
						else {
							switch (matType) {
								case MatType.None:
									try {
										material.mainTexture = dayTexture;
									}
									catch {
										Debug.LogError("PROBLEM WITH " + material.name);
									}

									break;
								case MatType.Lit:
									if (changeEmissionMap)
										material.SetTexture("_EmissionMap", dayTexture);
									try {
										material.SetTexture("_MainTex", dayTexture);
									}
									catch {
										Debug.LogError("PROBLEM WITH " + material.name);
									}

									break;
								case MatType.Unlit:
									material.SetTexture("_MainTexcloud", dayTexture);
									break;
							}
						}

						break;
				}
			}

			// StormLightning uses redSkyColor here, whereas ChangeMaterial uses it for GreenStorm.
			// Example: StormLightning at night on a RealToon material gets redSkyColor with
			// dayShadowColor.
			if (weatherType == WeatherType.StormLightning) {
				ApplyColors(material, redSkyColor, dayShadowColor);
			}
			else if (weatherType is WeatherType.Rain or WeatherType.StormNoLightning or WeatherType.SameAsPrevious or WeatherType.RedStorm or WeatherType.Clear) {
				ApplyColors(material, nightColor, nightShadowColor);
			}
			else {
				// Reached by GreenStorm, Snow and any weather type not listed above. The sky
				// mapping differs from ChangeMaterial: Dusk takes dawnColor, RedSky takes
				// duskColor and Dawn takes nightColor. Example: Snow at Dusk swaps in nightTexture
				// if it is set, then applies dawnColor with dayShadowColor.
				switch (skyType) {
					case SkyType.Dusk:
						ApplyColors(material, dawnColor, dayShadowColor);
						break;
					case SkyType.RedSky:
						ApplyColors(material, duskColor, dayShadowColor);
						break;
					case SkyType.Night or SkyType.MoonLight or SkyType.Dawn:
						ApplyColors(material, nightColor, nightShadowColor);
						break;
					default:
						ApplyColors(material, dayColor, dayShadowColor);
						break;
				}
			}
		}

		/// <summary>
		/// Writes one color according to matType. None sets Material.color; Lit and Unlit choose
		/// _EmissionColor or _Color by changeEmissionColor; RealToon sets both shade colors.
		/// shadowColor is read only in the RealToon case.
		/// </summary>
		private void ApplyColors(Material material, Color color, Color shadowColor) {
			switch (matType) {
				case MatType.None:
					material.color = color;
					break;
				case MatType.Unlit or MatType.Lit:
					if (changeEmissionColor) {
						material.SetColor("_EmissionColor", color);
					}
					else {
						material.SetColor("_Color", color);
					}

					break;
				case MatType.RealToon:
					material.SetColor("_1st_ShadeColor", color);
					material.SetColor("_2nd_ShadeColor", shadowColor);
					break;
			}
		}
	}
}
