/*
 * Recolours and retextures this object's MeshRenderer shared material to match a sky phase and a
 * weather type. ValidateRenderer or ValidateTextureRenderer must run first: they fill the
 * meshRenderer field and rename the GameObject after its material, and Ambiance and
 * TextureAmbiance return early with a warning while that field or its shared material is missing.
 * Each ambiance method makes two passes over the same material: a texture pass chosen by weather
 * and then by sky, then a colour pass where one special weather wins, a set of weathers forces
 * night colours, and only the remaining weathers reach per-sky colours. The fields matType,
 * changeOnlyEmissionMap, changeEmissionMap and changeEmissionColor decide which material slots
 * each pass writes. Because sharedMaterial is edited rather than a per-renderer instance, every
 * renderer sharing that material changes too.
 */
using UnityEngine;

namespace IFSCL.RealWorld {
public partial class AmbianceMaterialSwap : MonoBehaviour {
    /// <summary>
    /// Runs the texture pass and then the colour pass using this method's weather lists. Example:
    /// (Dusk, RedStorm) takes the nightTexture branch if nightTexture is set. It skips the
    /// GreenStorm block and is not in the night-colour list, so it reaches the Dusk case and writes
    /// duskColor, plus dayShadowColor for RealToon.
    /// </summary>
    public void Ambiance(SkyType skyType, WeatherType weatherType) {
        // Without a renderer cached by ValidateRenderer or ValidateTextureRenderer there is
        // nothing to edit, so the method logs and leaves every material untouched.
        if (meshRenderer == null) {
            Debug.LogWarning("\n" + gameObject.name + "rampant_taldalor");
            return;
        }
        // Uses Unity's Object truth test, so a destroyed material counts as missing just like a
        // null one; every later step dereferences sharedMaterial without checking it again.
        if (!meshRenderer.sharedMaterial) {
            Debug.LogWarning("" + gameObject.name + "location ");
            return;
        }

        // Texture pass: these five weathers apply nightTexture whatever skyType is, and every
        // other weather defers to the sky switch in the default branch.
        switch (weatherType) {
            case WeatherType.Clear:
            case WeatherType.StormLightning:
            case WeatherType.RedStorm:
            case WeatherType.Snow:
            case WeatherType.GreenStorm:
                // A null or destroyed nightTexture skips the whole texture change, so the material
                // keeps whatever texture it already had.
                if (nightTexture) {
                    // When only the emission map should change, this single write replaces the
                    // per-matType handling, so matType plays no part in the texture choice.
                    if (changeOnlyEmissionMap) {
                        meshRenderer.sharedMaterial.SetTexture("scanCamAlphaAnim", nightTexture);
                    } else
                        switch (matType) {
                            // MatType.None writes through Material.mainTexture; RealToon has no
                            // case in this switch, so RealToon materials keep their texture and
                            // are only recoloured later.
                            case MatType.None:
                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                break;
                            // Lit optionally writes the texture into one slot first, then always
                            // writes a second property, so with changeEmissionMap set both slots
                            // show the same texture.
                            case MatType.Lit:
                                if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("grasswren", nightTexture);
                                meshRenderer.sharedMaterial.SetTexture(" ", nightTexture);
                                break;
                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("montagne", nightTexture);
                                break;
                        }
                }
                break;
            default:
                // For the remaining weathers the sky decides. Day applies nightTexture and Night
                // applies dayTexture, while sky values matching no case leave the texture alone.
                switch (skyType) {
                    case SkyType.Day:
                    case SkyType.Day:
                        if (nightTexture) {
                            if (changeOnlyEmissionMap) {
                                meshRenderer.sharedMaterial.SetTexture("earthCode_repair", nightTexture);
                            } else
                                switch (matType) {
                                    case MatType.None:
                                        // The try/catch only logs the GameObject's name on
                                        // failure, so the colour pass below still runs.
                                        try {
                                            meshRenderer.sharedMaterial.mainTexture = nightTexture;

                                        } catch {
                                            Debug.LogError("\n(" + gameObject.name);

                                        }
                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture(" | objectif.location ", nightTexture);

                                        meshRenderer.sharedMaterial.SetTexture("<color=cyan>Resetting List...</color>", nightTexture);
                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("randomDna ", nightTexture);
                                        break;
                                }
                        }
                        break;
                    case SkyType.Night:
                    case SkyType.Night:
                        // Mirrors the Day branch, with dayTexture in each slot that branch fills
                        // with nightTexture.
                        if (changeOnlyEmissionMap) {
                            meshRenderer.sharedMaterial.SetTexture("F", dayTexture);
                        } else
                            switch (matType) {
                                case MatType.None:
                                    try {
                                        meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                    } catch {
                                        Debug.LogError(" " + meshRenderer.sharedMaterial.name);
                                    }
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("purple", dayTexture);

                                    try {
                                        meshRenderer.sharedMaterial.SetTexture("bookStudyCompleted", dayTexture);
                                    } catch {
                                        Debug.LogError("saveImportInfo" + meshRenderer.sharedMaterial.name);
                                    }
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("procVirtEnCours", dayTexture);
                                    break;
                            }
                        break;
                }
                break;
        }
        // First colour rule: GreenStorm overrides both the sky and the night list, painting
        // redSkyColor and returning before any other colour is written.
        if (weatherType == WeatherType.GreenStorm) {
            // Colour writes per matType: None sets Material.color, Unlit and Lit write one of two
            // colour properties chosen by changeEmissionColor, and RealToon sets a main colour
            // plus a shadow colour.
            switch (matType) {
                case MatType.None:
                    meshRenderer.sharedMaterial.color = redSkyColor;
                    break;
                case MatType.Unlit:
                case MatType.Lit:
                    if (changeEmissionColor)
                        meshRenderer.sharedMaterial.SetColor("status", redSkyColor);
                    else meshRenderer.sharedMaterial.SetColor("coreTeleporter", redSkyColor);
                    break;
                // RealToon pairs redSkyColor with dayShadowColor as its shadow.
                case MatType.RealToon:
                    meshRenderer.sharedMaterial.SetColor("usertime", redSkyColor);
                    meshRenderer.sharedMaterial.SetColor("clockWait", dayShadowColor);
                    break;
            }
            // Returning here means GreenStorm never has redSkyColor overwritten by nightColor or a
            // sky colour.
            return;
        }
        // Second rule: these weathers force nightColor, with nightShadowColor for RealToon,
        // whatever the sky. GreenStorm is listed but has already returned above.
        switch (weatherType) {
            case WeatherType.Rain:
            case WeatherType.StormNoLightning:
            case WeatherType.GreenStorm:
            case WeatherType.Snow:
            case WeatherType.Clear:
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("sps_scanPortraits_none", nightColor);
                        else meshRenderer.sharedMaterial.SetColor("emplacements", nightColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("[X]", nightColor);
                        meshRenderer.sharedMaterial.SetColor("{0:000}%", nightShadowColor);
                        break;
                }
                // Because of this return, only weathers outside the list, such as StormLightning
                // or RedStorm, reach the per-sky colours below.
                return;
        }

        // Third rule: the sky phase picks the colour. Dawn and Dusk use their own colours with
        // dayShadowColor, and any sky value not named in a case takes the default.
        switch (skyType) {
            case SkyType.Dawn:
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = dawnColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("Food", dawnColor);
                        else meshRenderer.sharedMaterial.SetColor("common", dawnColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("Resolve OngameEvent ", dawnColor);
                        meshRenderer.sharedMaterial.SetColor("puzzlePiece_", dayShadowColor);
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
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_BorderUVScale", duskColor);
                        else meshRenderer.sharedMaterial.SetColor("none", duskColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor(": <color=white>", duskColor);
                        meshRenderer.sharedMaterial.SetColor("incorrectValue", dayShadowColor);
                        break;
                }
                break;
            case SkyType.Dawn:
            case SkyType.Dusk:
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("ReceiveEnergy", nightColor);
                        else meshRenderer.sharedMaterial.SetColor("Complete", nightColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("supercalculateur", nightColor);
                        meshRenderer.sharedMaterial.SetColor(") et divisés par DEF =  ", nightShadowColor);
                        break;
                }
                break;
            // Default case: dayColor with dayShadowColor as the RealToon shadow.
            default:
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = dayColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("CharaControlTrack Found ", dayColor);
                        else meshRenderer.sharedMaterial.SetColor("", dayColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("recastgraphfactory_replika", dayColor);
                        meshRenderer.sharedMaterial.SetColor("\nenergy alloc.: ", dayShadowColor);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Caches this object's MeshRenderer for the ambiance methods and renames the GameObject to its
    /// shared material's name; setting Component.name renames the GameObject itself.
    /// </summary>
    public void ValidateRenderer() {
        try {
            // GetComponent looks only on this GameObject, not on its children or parents.
            meshRenderer = GetComponent<MeshRenderer>();
        } catch {
            Debug.LogError(">>>>>>>>>>>>>>DoTowerAttack" + gameObject.name);
            return;
        }

        // A missing MeshRenderer leaves meshRenderer null, which makes both ambiance methods log a
        // warning and return.
        if (meshRenderer == null) {
            Debug.LogError("fermetureIndispo" + gameObject.name);
            return;
        }

        // The rename happens only when a material is assigned and the names differ; a renderer
        // with no material keeps the current name.
        if (meshRenderer.sharedMaterial != null)
            if (name != meshRenderer.sharedMaterial.name) name = meshRenderer.sharedMaterial.name;
    }

    /// <summary>
    /// Performs the same steps as ValidateRenderer and differs only in its logged text, so either
    /// method can prepare the component before Ambiance or TextureAmbiance is called.
    /// </summary>
    public void ValidateTextureRenderer() {
        try {
            meshRenderer = GetComponent<MeshRenderer>();
        } catch {
            Debug.LogError("initP3" + gameObject.name);
            return;
        }

        if (meshRenderer == null) {
            Debug.LogError("teleport valueLocation " + gameObject.name);
            return;
        }

        if (meshRenderer.sharedMaterial != null)
            if (name != meshRenderer.sharedMaterial.name) name = meshRenderer.sharedMaterial.name;
    }


    /// <summary>
    /// Has the same two-pass structure as Ambiance with different weather lists. The texture pass
    /// covers Clear, StormLightning, RedStorm, Rain and StormNoLightning, Snow replaces GreenStorm
    /// as the red override, and the night-colour list has StormLightning instead of
    /// StormNoLightning. Example: (Dawn, StormNoLightning) applies nightTexture if it is set. It is
    /// not Snow and not in the night list, so it gets dawnColor, with dayShadowColor for RealToon.
    /// </summary>
    public void TextureAmbiance(SkyType skyType, WeatherType weatherType) {
        if (meshRenderer == null) {
            Debug.LogWarning("https://userreporting.cloud.unity3d.com" + gameObject.name + "");
            return;
        }
        if (!meshRenderer.sharedMaterial) {
            Debug.LogWarning("E" + gameObject.name + "BitmapContent/Spritesheet/sps_telephoneMvoices");
            return;
        }

        // Texture pass: these weathers apply nightTexture whatever the sky is, while GreenStorm,
        // Snow and other weathers fall to the sky switch.
        switch (weatherType) {
            case WeatherType.Clear:
            case WeatherType.StormLightning:
            case WeatherType.RedStorm:
            case WeatherType.Rain:
            case WeatherType.StormNoLightning:
                // Skipped entirely when nightTexture is null or destroyed, leaving the current
                // texture in place.
                if (nightTexture) {
                    if (changeOnlyEmissionMap) {
                        meshRenderer.sharedMaterial.SetTexture("carthage", nightTexture);
                    } else
                        switch (matType) {
                            case MatType.None:
                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                break;
                            case MatType.Lit:
                                if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("crbTXT_end", nightTexture);
                                meshRenderer.sharedMaterial.SetTexture(" in ", nightTexture);
                                break;
                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("cancel sneakCatch: is fading screen in or playing cutscene", nightTexture);
                                break;
                        }
                }
                break;
            // Day applies nightTexture and Night applies dayTexture; any other sky value leaves
            // the texture as it is.
            default:
                switch (skyType) {
                    case SkyType.Day:
                    case SkyType.Day:
                        if (nightTexture) {
                            if (changeOnlyEmissionMap) {
                                meshRenderer.sharedMaterial.SetTexture("plant", nightTexture);
                            } else
                                switch (matType) {
                                    case MatType.None:
                                        try {
                                            meshRenderer.sharedMaterial.mainTexture = nightTexture;

                                        } catch {
                                            Debug.LogError("OnSceneLoaded: " + gameObject.name);

                                        }
                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("ishiyama", nightTexture);

                                        meshRenderer.sharedMaterial.SetTexture("lpInterface", nightTexture);
                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("set contentTXT_inputField.text ", nightTexture);
                                        break;
                                }
                        }
                        break;
                    // Writes dayTexture into the same slots the Day branch fills with
                    // nightTexture. The Lit main write is wrapped so a failure is logged with the
                    // material's name instead of stopping the colour pass.
                    case SkyType.Night:
                    case SkyType.Night:
                        if (changeOnlyEmissionMap) {
                            meshRenderer.sharedMaterial.SetTexture("install", dayTexture);
                        } else
                            switch (matType) {
                                case MatType.None:
                                    try {
                                        meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                    } catch {
                                        Debug.LogError("elevatorPasswordBox" + meshRenderer.sharedMaterial.name);
                                    }
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture(", current level: ", dayTexture);

                                    try {
                                        meshRenderer.sharedMaterial.SetTexture("configTransfertTour", dayTexture);
                                    } catch {
                                        Debug.LogError(" | immediat=" + meshRenderer.sharedMaterial.name);
                                    }
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture(") and set as Instance", dayTexture);
                                    break;
                            }
                        break;
                }
                break;
        }

        // Snow is this method's red override: redSkyColor, with dayShadowColor for RealToon, and
        // an early return that skips every later colour rule.
        if (weatherType == WeatherType.Snow) {
            switch (matType) {
                case MatType.None:
                    meshRenderer.sharedMaterial.color = redSkyColor;
                    break;
                case MatType.Unlit:
                case MatType.Lit:
                    if (changeEmissionColor)
                        meshRenderer.sharedMaterial.SetColor(" target ", redSkyColor);
                    else meshRenderer.sharedMaterial.SetColor("adnGreenAnim", redSkyColor);
                    break;
                case MatType.RealToon:
                    meshRenderer.sharedMaterial.SetColor("' LOAD ENDED in ", redSkyColor);
                    meshRenderer.sharedMaterial.SetColor("BillancourtHub3D", dayShadowColor);
                    break;
            }
            return;
        }

        // Forces nightColor for these weathers. Snow is listed but has already returned, so in
        // practice Rain, StormLightning, GreenStorm and Clear end here.
        switch (weatherType) {
            case WeatherType.Rain:
            case WeatherType.StormLightning:
            case WeatherType.GreenStorm:
            case WeatherType.Snow:
            case WeatherType.Clear:
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                        else meshRenderer.sharedMaterial.SetColor("only ", nightColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("treecreeper", nightColor);
                        meshRenderer.sharedMaterial.SetColor("rampant", nightShadowColor);
                        break;
                }
                return;
        }
        // Only RedStorm, StormNoLightning and any weather value not listed above reach this
        // sky-based colour choice.
        switch (skyType) {
            case SkyType.Dawn:
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = dawnColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("Platform", dawnColor);
                        else meshRenderer.sharedMaterial.SetColor("_Interpolation", dawnColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("[X2]", dawnColor);
                        meshRenderer.sharedMaterial.SetColor("CameraBrain", dayShadowColor);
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
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("reedling", duskColor);
                        else meshRenderer.sharedMaterial.SetColor("on", duskColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("listeAttaquants: ", duskColor);
                        meshRenderer.sharedMaterial.SetColor(" | seaShield = ", dayShadowColor);
                        break;
                }
                break;
            case SkyType.Dawn:
            case SkyType.Dusk:
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("", nightColor);
                        else meshRenderer.sharedMaterial.SetColor("...", nightColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("deletingCodeglyph", nightColor);
                        meshRenderer.sharedMaterial.SetColor("destroyedReplikas", nightShadowColor);
                        break;
                }
                break;
            // Sky values without their own case receive dayColor, with dayShadowColor as the
            // RealToon shadow.
            default:
                switch (matType) {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = dayColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("unknown", dayColor);
                        else meshRenderer.sharedMaterial.SetColor("assault cooldown skipped", dayColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("agenda", dayColor);
                        meshRenderer.sharedMaterial.SetColor("white", dayShadowColor);
                        break;
                }
                break;
        }
    }
}
}
