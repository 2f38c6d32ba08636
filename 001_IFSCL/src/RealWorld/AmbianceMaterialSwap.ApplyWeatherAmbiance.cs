/*
 * Finds the MeshRenderer on this GameObject, then changes the textures and colours of its shared
 * material to match a sky type and a weather type. CacheMeshRenderer, ResolveMeshRenderer,
 * FetchMeshRenderer and LookupMeshRenderer have the same body: each stores the renderer in the
 * meshRenderer field and renames the GameObject after its shared material. ApplyAmbiance and
 * ApplyWeatherAmbiance read that field, so one of those lookups must run first or they only log a
 * warning. Each apply method makes two passes over the material: a texture pass that chooses
 * nightTexture or dayTexture, then a colour pass that chooses one colour set. Because
 * sharedMaterial is edited, every renderer that shares that material shows the change.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class AmbianceMaterialSwap : MonoBehaviour
	{
		/// <summary>
		/// Stores this object's MeshRenderer in meshRenderer and makes the GameObject name equal to
		/// its shared material's name. It logs an error instead when the lookup throws or finds no
		/// renderer.
		/// </summary>
		public void CacheMeshRenderer()
		{
			try
			{
				// If GetComponent throws, the assignment never happens, so meshRenderer keeps
				// whatever it held before, and the catch below returns before any renaming.
				meshRenderer = GetComponent<MeshRenderer>();
			}
			catch
			{
				Debug.LogError("FX_BlipChute_Prefab" + base.gameObject.name);
				return;
			}
			// Unity's overloaded equality makes this true both when no MeshRenderer exists and
			// when it has been destroyed.
			if (meshRenderer == null)
			{
				Debug.LogError("_AlbedoColor" + base.gameObject.name);
			}
			else
			{
				// Returns when there is no shared material or when the names already match;
				// otherwise the GameObject takes the material's name. For example, an object
				// called "Cube" whose material is "Brick" becomes "Brick", and a second call then
				// returns here with no change.
				if (meshRenderer.sharedMaterial == null || !(base.name != meshRenderer.sharedMaterial.name))
					return;
				base.name = meshRenderer.sharedMaterial.name;
			}
		}

		/// <summary>
		/// Sets a texture and then a colour on the shared material. In both passes the weather can
		/// override the sky, and the sky is compared as a raw integer value.
		/// </summary>
		public void ApplyAmbiance(SkyType skyType, WeatherType weatherType)
		{
			// Guards the whole method: without a cached renderer and a shared material nothing is
			// changed, so a lookup method has to be called first.
			if (meshRenderer == null)
			{
				Debug.LogWarning(" | noIssue = " + base.gameObject.name + "fermetureIndispo");
				return;
			}
			if (meshRenderer.sharedMaterial == null)
			{
				Debug.LogWarning("targetXisntDockedTower" + base.gameObject.name + "");
				return;
			}
			// Texture pass. For these five weather values the sky is ignored and only nightTexture
			// is applied; any other weather falls through to the sky-based choice below.
			switch (weatherType)
			{
			case WeatherType.Rain:
			case WeatherType.StormLightning:
			case WeatherType.Heliport:
			case WeatherType.Clear:
			case WeatherType.SameAsPrevious:
				// A null nightTexture leaves the material's textures as they are.
				if (nightTexture != null)
				{
					// changeOnlyEmissionMap is tested before matType, so when it is set it wins
					// and only this one property is replaced, whatever the material type. RealToon
					// has no branch in this pass, so a RealToon material's textures change only
					// through this flag.
					if (changeOnlyEmissionMap)
					{
						meshRenderer.sharedMaterial.SetTexture(")", nightTexture);
					}
					else if (matType == MatType.None)
					{
						meshRenderer.sharedMaterial.mainTexture = nightTexture;
					}
					else if (matType == MatType.Lit)
					{
						// A Lit material can get the night texture in a second property as well;
						// changeEmissionMap adds that property first, and the other property is
						// always set after it.
						if (changeEmissionMap)
						{
							meshRenderer.sharedMaterial.SetTexture("START SLOW UPDATE CC", nightTexture);
						}
						meshRenderer.sharedMaterial.SetTexture("#00ABFF", nightTexture);
					}
					else if (matType == MatType.Unlit)
					{
						meshRenderer.sharedMaterial.SetTexture("", nightTexture);
					}
				}
				break;
			default:
				// The integer sky value chooses the texture: 1 and 2 take nightTexture when it is
				// not null, 0 and 4 take dayTexture, and any other value leaves the textures
				// untouched.
				switch ((int)skyType)
				{
				case 1:
				case 2:
					if (nightTexture != null)
					{
						if (changeOnlyEmissionMap)
						{
							meshRenderer.sharedMaterial.SetTexture("$", nightTexture);
						}
						else if (matType == MatType.None)
						{
							// The try only turns an exception from the mainTexture setter into a
							// logged error, so the colour pass below still runs.
							try
							{
								meshRenderer.sharedMaterial.mainTexture = nightTexture;
							}
							catch
							{
								Debug.LogError("selection" + base.gameObject.name);
							}
						}
						else if (matType == MatType.Lit)
						{
							if (changeEmissionMap)
							{
								meshRenderer.sharedMaterial.SetTexture("rampant", nightTexture);
							}
							meshRenderer.sharedMaterial.SetTexture("[C_SAMERICA]", nightTexture);
						}
						else if (matType == MatType.Unlit)
						{
							meshRenderer.sharedMaterial.SetTexture("DoBlinkCartoucheRed", nightTexture);
						}
					}
					break;
				case 0:
				case 4:
					if (changeOnlyEmissionMap)
					{
						meshRenderer.sharedMaterial.SetTexture("restart error ? aelita should be virted", dayTexture);
					}
					else if (matType == MatType.None)
					{
						try
						{
							meshRenderer.sharedMaterial.mainTexture = dayTexture;
						}
						catch
						{
							Debug.LogError("uppercase" + meshRenderer.sharedMaterial.name);
						}
					}
					else if (matType == MatType.Lit)
					{
						if (changeEmissionMap)
						{
							meshRenderer.sharedMaterial.SetTexture("scanCamAlphaAnim", dayTexture);
						}
						try
						{
							meshRenderer.sharedMaterial.SetTexture("</line-indent>", dayTexture);
						}
						catch
						{
							Debug.LogError("AUDIO_EN" + meshRenderer.sharedMaterial.name);
						}
					}
					else if (matType == MatType.Unlit)
					{
						meshRenderer.sharedMaterial.SetTexture("_TargetLGuerrier ", dayTexture);
					}
					break;
				}
				break;
			}
			// Colour pass. Weather is checked first and each weather branch returns, so the sky
			// switch at the end is reached only for weather other than Snow, Rain and GreenStorm.
			// For example, Snow with a Lit material writes redSkyColor to one property and
			// returns.
			if (weatherType == WeatherType.Snow)
			{
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = redSkyColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					// changeEmissionColor decides which of two colour properties receives the
					// value; for Unlit and Lit materials only one of them is written.
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("aidezmoi", redSkyColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("<color=red>instance=null</color>", redSkyColor);
					}
					break;
				// A RealToon material takes two colours, the main colour and a shadow colour,
				// which here is dayShadowColor.
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("couldn't load realWorld saved data from savegame", redSkyColor);
					meshRenderer.sharedMaterial.SetColor("UserReportingClient.SendUserReport", dayShadowColor);
					break;
				}
				// This return keeps the rain and sky branches below from overwriting the colour
				// just set.
				return;
			}
			// Rain and GreenStorm share the night colour set; for RealToon, nightColor is paired
			// with nightShadowColor.
			if (weatherType == WeatherType.Rain || weatherType == WeatherType.GreenStorm)
			{
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = nightColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("cannotSaveWhileSneaking", nightColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("", nightColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("meteor", nightColor);
					meshRenderer.sharedMaterial.SetColor("VarG.navskidR.LGRef = NULL", nightShadowColor);
					break;
				}
				return;
			}
			// Reached for all other weather. The integer sky value picks dawnColor for 8,
			// duskColor for 9, nightColor for 6 and 7, and dayColor for anything else. For
			// example, weather Clear with sky value 6 first gets nightTexture (if set) and then
			// nightColor.
			switch ((int)skyType)
			{
			case 8:
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = dawnColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("_Saturation", dawnColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("smith", dawnColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("", dawnColor);
					meshRenderer.sharedMaterial.SetColor("", dayShadowColor);
					break;
				}
				break;
			case 9:
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = duskColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("type", duskColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("shellNotConnected", duskColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("_RimColor", duskColor);
					meshRenderer.sharedMaterial.SetColor("failedOperation", dayShadowColor);
					break;
				}
				break;
			case 6:
			case 7:
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = nightColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("indispo", nightColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("NOTFOUND", nightColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("whydah", nightColor);
					meshRenderer.sharedMaterial.SetColor("[NAME]", nightShadowColor);
					break;
				}
				break;
			// The fallback pairs dayColor with dayShadowColor, so any sky value not listed above
			// is treated like day.
			default:
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = dayColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("query_ReplikaShell_Co", dayColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("refPrgCarteScan not set", dayColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("", dayColor);
					meshRenderer.sharedMaterial.SetColor("UNKNOWN", dayShadowColor);
					break;
				}
				break;
			}
		}

		/// <summary>
		/// Same body as CacheMeshRenderer: caches the MeshRenderer and renames the GameObject after
		/// its shared material when the names differ.
		/// </summary>
		public void ResolveMeshRenderer()
		{
			try
			{
				meshRenderer = GetComponent<MeshRenderer>();
			}
			catch
			{
				Debug.LogError("erreurCoord" + base.gameObject.name);
				return;
			}
			if (meshRenderer == null)
			{
				Debug.LogError("countdownDiffVirtImpo" + base.gameObject.name);
			}
			else
			{
				if (meshRenderer.sharedMaterial == null || !(base.name != meshRenderer.sharedMaterial.name))
					return;
				base.name = meshRenderer.sharedMaterial.name;
			}
		}

		/// <summary>
		/// Uses the same two-pass approach as ApplyAmbiance, but it compares SkyType members by
		/// name and maps weather and sky differently, so the two methods can give different results
		/// for the same inputs.
		/// </summary>
		public void ApplyWeatherAmbiance(SkyType skyType, WeatherType weatherType)
		{
			if (meshRenderer == null)
			{
				Debug.LogWarning("<mspace=.47em>" + base.gameObject.name + "1");
				return;
			}
			if (meshRenderer.sharedMaterial == null)
			{
				Debug.LogWarning("Tint_Color" + base.gameObject.name + "  failed to load.");
				return;
			}
			// Texture pass: these six weather values ignore the sky and apply nightTexture when it
			// is not null. Heliport, Snow and any other value go on to the sky switch.
			switch (weatherType)
			{
			case WeatherType.Clear:
			case WeatherType.RedStorm:
			case WeatherType.SameAsPrevious:
			case WeatherType.GreenStorm:
			case WeatherType.StormLightning:
			case WeatherType.Rain:
				if (nightTexture != null)
				{
					if (changeOnlyEmissionMap)
					{
						meshRenderer.sharedMaterial.SetTexture("Hyperscan3D_Appear", nightTexture);
					}
					else if (matType == MatType.None)
					{
						meshRenderer.sharedMaterial.mainTexture = nightTexture;
					}
					else if (matType == MatType.Lit)
					{
						if (changeEmissionMap)
						{
							meshRenderer.sharedMaterial.SetTexture("monoscan", nightTexture);
						}
						meshRenderer.sharedMaterial.SetTexture("clonageWindow_idle", nightTexture);
					}
					else if (matType == MatType.Unlit)
					{
						meshRenderer.sharedMaterial.SetTexture("", nightTexture);
					}
				}
				break;
			default:
				// Night and MoonLight take nightTexture, Day and Dusk take dayTexture, and any
				// other sky, Dawn among them, keeps its current textures.
				switch (skyType)
				{
				case SkyType.Night:
				case SkyType.MoonLight:
					if (nightTexture != null)
					{
						if (changeOnlyEmissionMap)
						{
							meshRenderer.sharedMaterial.SetTexture("", nightTexture);
						}
						else if (matType == MatType.None)
						{
							try
							{
								meshRenderer.sharedMaterial.mainTexture = nightTexture;
							}
							catch
							{
								Debug.LogError("clonageWindow_idle" + base.gameObject.name);
							}
						}
						else if (matType == MatType.Lit)
						{
							if (changeEmissionMap)
							{
								meshRenderer.sharedMaterial.SetTexture("cancelled", nightTexture);
							}
							meshRenderer.sharedMaterial.SetTexture(" not found in Spritesheet ", nightTexture);
						}
						else if (matType == MatType.Unlit)
						{
							meshRenderer.sharedMaterial.SetTexture("SCHAEFFER", nightTexture);
						}
					}
					break;
				case SkyType.Day:
				case SkyType.Dusk:
					if (changeOnlyEmissionMap)
					{
						meshRenderer.sharedMaterial.SetTexture("\nbuildCode: ", dayTexture);
					}
					else if (matType == MatType.None)
					{
						try
						{
							meshRenderer.sharedMaterial.mainTexture = dayTexture;
						}
						catch
						{
							Debug.LogError("[X]" + meshRenderer.sharedMaterial.name);
						}
					}
					else if (matType == MatType.Lit)
					{
						if (changeEmissionMap)
						{
							meshRenderer.sharedMaterial.SetTexture("noAnswerAelita", dayTexture);
						}
						try
						{
							meshRenderer.sharedMaterial.SetTexture("found empty value in ", dayTexture);
						}
						catch
						{
							Debug.LogError("DisplayQuickAlert " + meshRenderer.sharedMaterial.name);
						}
					}
					else if (matType == MatType.Unlit)
					{
						meshRenderer.sharedMaterial.SetTexture("SetTowerZoomedMode : ", dayTexture);
					}
					break;
				}
				break;
			}
			// Colour pass: Heliport alone uses redSkyColor and returns at once; for RealToon it is
			// paired with dayShadowColor.
			if (weatherType == WeatherType.Heliport)
			{
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = redSkyColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("", redSkyColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("scan", redSkyColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("TotalBONUS_SpecialEnemyGuides ", redSkyColor);
					meshRenderer.sharedMaterial.SetColor("teamMemberAdded", dayShadowColor);
					break;
				}
				return;
			}
			// These five weather values force the night colours and return. For example, Snow with
			// a Day sky first gets dayTexture in the texture pass, then nightColor here.
			switch (weatherType)
			{
			case WeatherType.Rain:
			case WeatherType.RedStorm:
			case WeatherType.Clear:
			case WeatherType.Snow:
			case WeatherType.GreenStorm:
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = nightColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("navskid", nightColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("wheatear", nightColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("Task_LOAD - SocialFile COMPLETE: ", nightColor);
					meshRenderer.sharedMaterial.SetColor("_vmap", nightShadowColor);
					break;
				}
				return;
			}
			// Only weather outside the lists above reaches this switch, such as SameAsPrevious or
			// StormLightning. MoonLight gets dawnColor, Dawn gets duskColor, Day and Night get
			// nightColor, and any other sky gets dayColor.
			switch (skyType)
			{
			case SkyType.MoonLight:
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = dawnColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("[X]", dawnColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("Asset for ", dawnColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("BitmapContent/Spritesheet/AP_PV_AnimBitmap", dawnColor);
					meshRenderer.sharedMaterial.SetColor("\n", dayShadowColor);
					break;
				}
				break;
			case SkyType.Dawn:
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = duskColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("setCamControl to false", duskColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("", duskColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("[X]", duskColor);
					meshRenderer.sharedMaterial.SetColor("", dayShadowColor);
					break;
				}
				break;
			case SkyType.Day:
			case SkyType.Night:
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = nightColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("--", nightColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("pt", nightColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("AudioManager.FixedUpdate", nightColor);
					meshRenderer.sharedMaterial.SetColor("ChangeLevelEnd ", nightShadowColor);
					break;
				}
				break;
			default:
				switch (matType)
				{
				case MatType.None:
					meshRenderer.sharedMaterial.color = dayColor;
					break;
				case MatType.Unlit:
				case MatType.Lit:
					if (changeEmissionColor)
					{
						meshRenderer.sharedMaterial.SetColor("NULL CRD on creating monsters", dayColor);
					}
					else
					{
						meshRenderer.sharedMaterial.SetColor("SetAttack ", dayColor);
					}
					break;
				case MatType.RealToon:
					meshRenderer.sharedMaterial.SetColor("legacy opening method, not used for scanographe3D, use the complete 'direct/delay", dayColor);
					meshRenderer.sharedMaterial.SetColor("incorrectValue", dayShadowColor);
					break;
				}
				break;
			}
		}

		/// <summary>
		/// Same caching and renaming as CacheMeshRenderer; only the text of the logged errors
		/// differs.
		/// </summary>
		public void FetchMeshRenderer()
		{
			try
			{
				meshRenderer = GetComponent<MeshRenderer>();
			}
			catch
			{
				Debug.LogError("" + base.gameObject.name);
				return;
			}
			if (meshRenderer == null)
			{
				Debug.LogError(" | activeSelf = " + base.gameObject.name);
			}
			else
			{
				if (meshRenderer.sharedMaterial == null || !(base.name != meshRenderer.sharedMaterial.name))
					return;
				base.name = meshRenderer.sharedMaterial.name;
			}
		}

		/// <summary>
		/// Another copy of the same lookup: on success it leaves meshRenderer set for the apply
		/// methods and the GameObject named after the shared material.
		/// </summary>
		public void LookupMeshRenderer()
		{
			try
			{
				meshRenderer = GetComponent<MeshRenderer>();
			}
			catch
			{
				Debug.LogError("" + base.gameObject.name);
				return;
			}
			if (meshRenderer == null)
			{
				Debug.LogError("HubVmap ReseauWorldObject.position (" + base.gameObject.name);
			}
			else
			{
				if (meshRenderer.sharedMaterial == null || !(base.name != meshRenderer.sharedMaterial.name))
					return;
				base.name = meshRenderer.sharedMaterial.name;
			}
		}
	}
}
