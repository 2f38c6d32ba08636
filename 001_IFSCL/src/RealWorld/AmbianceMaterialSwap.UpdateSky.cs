/*
 * Applies a time-of-day and weather look to this object's material by swapping textures and tint
 * colours, and renames the object after that material. UpdateAmbiance and UpdateSky have the same
 * structure: two null guards, a texture pass that picks the night or day texture, then a separate
 * colour pass that picks a tint (and, for RealToon, a shadow colour). They differ only in which
 * weather values override the sky in each pass. Within each pass, matType and the
 * changeOnlyEmissionMap, changeEmissionMap and changeEmissionColor flags decide which material
 * properties are written. All edits go to sharedMaterial, so every renderer sharing that material
 * changes with it, and the meshRenderer field the two update methods read is filled by the three
 * naming methods from GetComponent.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    public partial class AmbianceMaterialSwap : MonoBehaviour
    {
        /// <summary>
        /// Texture and colour are chosen in two independent passes, each with its own weather
        /// override, so one call can mix them. UpdateAmbiance(SkyType.Dusk,
        /// WeatherType.StormNoLightning) takes the night texture in the first pass.
        /// StormNoLightning is not in the colour override group, so the second pass gives
        /// duskColor. With Day and SameAsPrevious it is the reverse: dayTexture, then nightColor.
        /// </summary>
        public void UpdateAmbiance(SkyType skyType, WeatherType weatherType)
        {
            // Both guards return before either pass, so a missing renderer or material leaves the
            // material untouched and only logs a warning naming the object.
            if (meshRenderer == null)
            {
                Debug.LogWarning("line withoutIssue: '" + gameObject.name + "'");
                return;
            }

            // sharedMaterial is the renderer's first shared material; it can be null when none is
            // assigned, and every write below dereferences it.
            if (meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning("change detected" + gameObject.name + "scHistory.ini");
                return;
            }

            // These three weathers force the night texture whatever the sky. The sky is only
            // consulted when none of them applies.
            if (weatherType == WeatherType.Snow || weatherType == WeatherType.GreenStorm || weatherType == WeatherType.StormNoLightning)
            {
                // A Texture converts to false when unassigned or destroyed. Without a night
                // texture the material keeps whatever texture it already had, and the colour pass
                // still runs.
                if (nightTexture)
                {
                    // changeOnlyEmissionMap bypasses matType entirely: exactly one property is
                    // written, even for RealToon, which otherwise receives no texture.
                    if (changeOnlyEmissionMap) meshRenderer.sharedMaterial.SetTexture("LoadingScene", nightTexture);
                    else
                    {
                        switch (matType)
                        {
                            // None writes the material's main texture slot instead of a named
                            // property, so it works with whatever shader the material uses.
                            case MatType.None:
                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                break;
                            case MatType.Lit:
                                // For Lit, changeEmissionMap adds an extra write of the same
                                // texture; the SetTexture on the next line runs either way.
                                if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("adnBlueAnim", nightTexture);
                                meshRenderer.sharedMaterial.SetTexture("animActivation", nightTexture);
                                break;
                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("VolumeMusique", nightTexture);
                                break;
                            // RealToon gets no texture in this pass; only the colour pass below
                            // changes it.
                            case MatType.RealToon:
                                break;
                        }
                    }
                }
            }
            else if (skyType == SkyType.Night || skyType == SkyType.MoonLight)
            {
                if (nightTexture) // To make the "Night" skybox show the night texture
                {
                    // Same single-property shortcut as in the weather branch above, taken before
                    // matType is looked at.
                    if (changeOnlyEmissionMap) meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                    else
                    {
                        switch (matType)
                        {
                            case MatType.None:
                                // A caught exception is logged and the switch still breaks
                                // normally, so the colour pass runs even when the texture write
                                // failed.
                                try
                                {
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                }
                                catch
                                {
                                    Debug.LogError("register strong: " + gameObject.name);
                                }

                                break;
                            case MatType.Lit:
                                if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("needer ", nightTexture);
                                meshRenderer.sharedMaterial.SetTexture("TMAP OnGroupLeaderChanged - LoopCC is null, restarting", nightTexture);
                                break;
                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("sps_AelitaPapers_canada", nightTexture);
                                break;
                            case MatType.RealToon:
                                break;
                        }   
                    }
                }
            }

            else if (skyType == SkyType.Day || skyType == SkyType.Dusk)
            {
                // Dusk shares the day texture with Day. Dawn matches none of the texture branches,
                // so a Dawn call leaves the texture from the previous call in place; after a Night
                // call the night texture is still shown at dawn. dayTexture is written without the
                // presence check used for nightTexture.
                if (changeOnlyEmissionMap) meshRenderer.sharedMaterial.SetTexture("phoneTitle", dayTexture);
                else
                {
                    switch (matType)
                    {
                        case MatType.None:
                            try
                            {
                                meshRenderer.sharedMaterial.mainTexture = dayTexture;
                            }
                            catch
                            {
                                // This log names the material rather than the GameObject.
                                Debug.LogError("xana - veut prendre Controle de la Tour (ID universel):  " + meshRenderer.sharedMaterial.name);
                            }
                            break;
                        case MatType.Lit:
                            // Lit again: changeEmissionMap adds a second write with the same
                            // texture before the main one.
                            if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("BitmapContent/Spritesheet/carteJeuPortrait", dayTexture);
                            try
                            {
                                // The main Lit write has its own try, so a failure here is logged
                                // without undoing the emission write above.
                                meshRenderer.sharedMaterial.SetTexture("While trying to get chapterScene ", dayTexture);
                            }
                            catch
                            {
                                Debug.LogError(" " + meshRenderer.sharedMaterial.name);
                            }

                            break;
                        case MatType.Unlit:
                            meshRenderer.sharedMaterial.SetTexture("crd", dayTexture);
                            break;
                        case MatType.RealToon:
                            break;
                    }
                }
            }

            // The colour stage is independent of the texture stage above. RedStorm takes
            // redSkyColor over any sky-based tint. Only RealToon also gets a shadow colour, which
            // here is the day shadow.
            if (weatherType == WeatherType.RedStorm)
            {
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;
                    case MatType.Lit:
                    case MatType.Unlit:
                        // For Lit and Unlit, changeEmissionColor picks exactly one of two colour
                        // properties; the one not chosen keeps its previous colour.
                        if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("tskidbladnir", redSkyColor);
                        else meshRenderer.sharedMaterial.SetColor("Unconscious", redSkyColor);
                        break;

                    case MatType.RealToon:
                        // RealToon receives two writes, the tint and then the shadow colour.
                        meshRenderer.sharedMaterial.SetColor("calculRouteImpo", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("OnOpeningWorldGrips", dayShadowColor);
                        break;
                }
            }

            else if (weatherType == WeatherType.GreenStorm || weatherType == WeatherType.SameAsPrevious || weatherType == WeatherType.Snow)
            {
                // SameAsPrevious, GreenStorm and Snow force the night tint and night shadow
                // whatever the sky. StormNoLightning is not in this group, so its tint follows the
                // sky even though its texture was forced to night.
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;
                    case MatType.Lit:
                    case MatType.Unlit:
                        if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("cannotFoundTargetX", nightColor);
                        else meshRenderer.sharedMaterial.SetColor("Animal", nightColor);
                        break;

                    case MatType.RealToon:
                        // Night weather pairs nightColor with nightShadowColor, unlike RedStorm,
                        // which keeps the day shadow.
                        meshRenderer.sharedMaterial.SetColor("ShowPointer", nightColor);
                        meshRenderer.sharedMaterial.SetColor("piecesModel.transform.position_1 ", nightShadowColor);
                        break;
                }
            }
            else
            {
                // With no weather override the sky decides the tint. Dawn, Dusk and
                // Night/MoonLight have their own colours, and Day plus any other sky value fall to
                // the default dayColor.
                switch (skyType)
                {
                    case SkyType.Dawn:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = dawnColor;
                                break;

                            case MatType.Lit:
                            case MatType.Unlit:
                                if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("step: ", dawnColor);
                                else meshRenderer.sharedMaterial.SetColor("circle_", dawnColor);
                                break;


                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("F2", dawnColor);
                                // For Dawn and Dusk, RealToon's shadow is the day shadow; only
                                // Night/MoonLight and the night-weather group use
                                // nightShadowColor.
                                meshRenderer.sharedMaterial.SetColor("sociopathAbandonLw", dayShadowColor);
                                break;
                        }

                        break;
                    case SkyType.Dusk:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = duskColor;
                                break;

                            case MatType.Lit:
                            case MatType.Unlit:
                                if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("query_VehicleX_Wo", duskColor);
                                else meshRenderer.sharedMaterial.SetColor("flicker", duskColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("spatuletail", duskColor);
                                meshRenderer.sharedMaterial.SetColor("incorrectValue", dayShadowColor);
                                break;
                        }

                        break;
                    // Night and MoonLight share one case and the same colours, matching how the
                    // texture pass groups them.
                    case SkyType.Night:
                    case SkyType.MoonLight:

                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = nightColor;
                                break;

                            case MatType.Lit:
                            case MatType.Unlit:
                                if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("v {0} {1} {2}\n", nightColor);
                                else meshRenderer.sharedMaterial.SetColor("", nightColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("accessRightsRequired", nightColor);
                                meshRenderer.sharedMaterial.SetColor("LyokoGuidePrefab", nightShadowColor);
                                break;
                        }

                        break;
                    // Day and any other sky value land here, so dayColor is the fallback tint.
                    default:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = dayColor;
                                break;

                            case MatType.Lit:
                            case MatType.Unlit:
                                if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("floppydisk", dayColor);
                                else meshRenderer.sharedMaterial.SetColor("BitmapContent/Spritesheet/carteJeuPortraitTLS", dayColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("skidbladnir", dayColor);
                                meshRenderer.sharedMaterial.SetColor("_ColorCurrentFresnel", dayShadowColor);
                                break;
                        }

                        break;
                }
            }

        }

        /// <summary>
        /// This works like UpdateAmbiance but with different weather groupings.
        /// SameAsPrevious, Rain and StormLightning force the night texture. Only RedStorm
        /// gets redSkyColor, and GreenStorm and Snow are tinted from the sky.
        /// </summary>
        public void UpdateSky(SkyType skyType, WeatherType weatherType)
        {
            // Same two guards as UpdateAmbiance: no renderer or no material means a warning and no
            // change.
            if (meshRenderer == null)
            {
                Debug.LogWarning("codeGlyph_" + gameObject.name + "load started: Room");
                return;
            }

            if (meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning("skidbladnir - " + gameObject.name + "superscan");
                return;
            }

            //to Switch between night and day textures
            if (weatherType == WeatherType.SameAsPrevious || weatherType == WeatherType.Rain || weatherType == WeatherType.StormLightning)
            {
                // Snow, GreenStorm and StormNoLightning have no texture override in this method,
                // so they fall through to the sky checks below.
                if (nightTexture)
                {
                    // changeOnlyEmissionMap again writes one property only and skips the matType
                    // switch.
                    if (changeOnlyEmissionMap) meshRenderer.sharedMaterial.SetTexture("trans_tableauJaugeAnimReverse", nightTexture);
                    else
                    {
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                break;
                            case MatType.Lit:
                                // For Lit, the emission write is optional; the following texture
                                // write always runs.
                                if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("monjita", nightTexture);
                                meshRenderer.sharedMaterial.SetTexture("couldn't find marker DESTINATIONQUIT", nightTexture);

                                break;
                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("Jump", nightTexture);
                                break;
                            // RealToon is skipped in the texture pass here too.
                            case MatType.RealToon:
                                break;
                        }
                    }
                }
            }
            else if (skyType == SkyType.Night || skyType == SkyType.MoonLight)
            {
                if (nightTexture) // To make the "Night" skybox show the night texture
                {
                    // Single-property shortcut for the Night/MoonLight sky, as in the weather
                    // branch.
                    if (changeOnlyEmissionMap) meshRenderer.sharedMaterial.SetTexture("QualityLevel", nightTexture);
                    else
                    {
                        switch (matType)
                        {
                            case MatType.None:
                                // A failed main-texture write is logged and then execution
                                // continues into the colour pass.
                                try
                                {
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                }
                                catch
                                {
                                    Debug.LogError("0" + gameObject.name);
                                }

                                break;
                            case MatType.Lit:
                                if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("DoFadeOut from cutsceneContainer ", nightTexture);
                                meshRenderer.sharedMaterial.SetTexture("<sprite=2>", nightTexture);
                                break;
                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("procedure", nightTexture);
                                break;
                            case MatType.RealToon:
                                break;
                        }
                    }
                }
            }
            else if (skyType == SkyType.Day || skyType == SkyType.Dusk)
            {
                // Day and Dusk share dayTexture; a Dawn sky with a non-overriding weather changes
                // no texture at all.
                if (changeOnlyEmissionMap) meshRenderer.sharedMaterial.SetTexture("insideScanner", dayTexture);
                else
                {
                    switch (matType)
                    {
                        case MatType.None:
                            try
                            {
                                meshRenderer.sharedMaterial.mainTexture = dayTexture;
                            }
                            catch
                            {
                                Debug.LogError("StandingTrapWall" + meshRenderer.sharedMaterial.name);
                            }
                            break;
                        case MatType.Lit:
                            // Optional emission write for Lit, followed by the main write in its
                            // own try.
                            if (changeEmissionMap) meshRenderer.sharedMaterial.SetTexture("", dayTexture);
                            try
                            {
                                // The main Lit write has its own try, so a failure here is logged
                                // without undoing the emission write above.
                                meshRenderer.sharedMaterial.SetTexture("Tour : ", dayTexture);
                            }
                            catch
                            {
                                Debug.LogError("UpdateVmapModel_Colors | Direct=" + meshRenderer.sharedMaterial.name);
                            }

                            break;
                        case MatType.Unlit:
                            meshRenderer.sharedMaterial.SetTexture("pardalote", dayTexture);
                            break;
                        case MatType.RealToon:
                            break;
                    }
                }
            }

            // RedStorm is checked before every other colour rule; RealToon pairs redSkyColor with
            // the day shadow.
            if (weatherType == WeatherType.RedStorm)
            {
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;
                    case MatType.Lit:
                    case MatType.Unlit:
                        // changeEmissionColor selects one of two properties; only that one is
                        // written.
                        if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("memoryBrainGaugeAbsorb", redSkyColor);
                        else meshRenderer.sharedMaterial.SetColor("_HDRColor", redSkyColor);
                        break;

                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("[X]", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("", dayShadowColor);
                        break;
                }
            }

            else
            {
                // SameAsPrevious forces the night tint. Every other weather, such as Clear,
                // Rain, StormLightning, GreenStorm and Snow, falls to the sky-based tint. So a
                // Rain call on a Day sky gets the night texture but dayColor.
                switch (weatherType)
                {
                    // SameAsPrevious and StormNoLightning both take nightColor and
                    // nightShadowColor. UpdateSky(SkyType.Day, WeatherType.StormNoLightning)
                    // writes dayTexture in the texture pass, because StormNoLightning is not in
                    // that pass's override group, yet gets nightColor here.
                    case WeatherType.SameAsPrevious:
                    case WeatherType.StormNoLightning:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = nightColor;
                                break;
                            case MatType.Lit:
                            case MatType.Unlit:
                                if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("obj_none", nightColor);
                                else meshRenderer.sharedMaterial.SetColor("  ev.porteCoulissante_hasbeenCalled IS ", nightColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("skidbladnir", nightColor);
                                meshRenderer.sharedMaterial.SetColor("", nightShadowColor);
                                break;
                        }

                        break;
                    default:
                        // Every remaining weather is tinted from the sky, using the same
                        // sky-to-colour mapping as UpdateAmbiance.
                        switch (skyType)
                        {
                            case SkyType.Dawn:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = dawnColor;
                                        break;

                                    case MatType.Lit:
                                    case MatType.Unlit:
                                        if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("skidIsUnderAttack", dawnColor);
                                        else meshRenderer.sharedMaterial.SetColor("superscanBoxGoDown", dawnColor);
                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("redimensionneIndispo", dawnColor);
                                        // Dawn keeps the day shadow for RealToon.
                                        meshRenderer.sharedMaterial.SetColor("", dayShadowColor);
                                        break;
                                }

                                break;
                            case SkyType.Dusk:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = duskColor;
                                        break;

                                    case MatType.Lit:
                                    case MatType.Unlit:
                                        if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("obj_superc", duskColor);
                                        else meshRenderer.sharedMaterial.SetColor("", duskColor);
                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("dayContent", duskColor);
                                        // Dusk also pairs its tint with the day shadow.
                                        meshRenderer.sharedMaterial.SetColor("_AlbedoColor", dayShadowColor);
                                        break;
                                }

                                break;
                            case SkyType.Night:
                            case SkyType.MoonLight:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = nightColor;
                                        break;

                                    case MatType.Lit:
                                    case MatType.Unlit:
                                        if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("virt", nightColor);
                                        else meshRenderer.sharedMaterial.SetColor("_BaseColor", nightColor);
                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("peppershrike", nightColor);
                                        // Night and MoonLight are the only sky cases that use
                                        // nightShadowColor.
                                        meshRenderer.sharedMaterial.SetColor("_ScanLineTex", nightShadowColor);
                                        break;
                                }

                                break;
                            // Day and any other sky value fall back to dayColor with the day
                            // shadow.
                            default:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = dayColor;
                                        break;

                                    case MatType.Lit:
                                    case MatType.Unlit:
                                        if (changeEmissionColor) meshRenderer.sharedMaterial.SetColor("_", dayColor);
                                        else meshRenderer.sharedMaterial.SetColor("waitForSkinnedMeshToEnd loading", dayColor);
                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("Mk4", dayColor);
                                        meshRenderer.sharedMaterial.SetColor("basicAttack_", dayShadowColor);
                                        break;
                                }

                                break;
                        }

                        break;
                }
            }
        }


        /// <summary>
        /// Caches this object's MeshRenderer in meshRenderer and renames the GameObject to match
        /// its material. UpdateAmbiance and UpdateSky only read this field and do nothing but warn
        /// while it is null.
        /// </summary>
        public void UpdateName()
        {
            try
            {
                // GetComponent returns null rather than throwing when no MeshRenderer is attached,
                // so that case is handled by the null check below. The catch logs any exception
                // and leaves without renaming.
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                Debug.LogError("COMMAND NOT FOUND " + gameObject.name);
                return;
            }
            // When this returns, the field stays null, so later update calls only log warnings.
            if (meshRenderer == null)
            {
                Debug.LogError("impoTowerKo" + gameObject.name);
                return;
            }
            // A component's name is its GameObject's name, so this renames the object. The
            // inequality check skips the write when the names already match, and a missing
            // material leaves the name unchanged.
            if (meshRenderer.sharedMaterial != null &&
                name != meshRenderer.sharedMaterial.name)
                name = meshRenderer.sharedMaterial.name;
        }

        /// <summary>
        /// Same steps and outcome as UpdateName; only the log texts differ.
        /// </summary>
        public void UpdateName2()
        {
            try
            {
                // Refreshes the shared meshRenderer field before renaming.
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                Debug.LogError("sps_AelitaPapers_studentCard" + gameObject.name);
                return;
            }
            if (meshRenderer == null)
            {
                Debug.LogError("notResponding" + gameObject.name);
                return;
            }
            // Renames the GameObject to its material's name only when a material exists and the
            // names differ.
            if (meshRenderer.sharedMaterial != null &&
                name != meshRenderer.sharedMaterial.name)
                name = meshRenderer.sharedMaterial.name;
        }

        /// <summary>
        /// Same steps and outcome as UpdateName; only the log texts differ.
        /// </summary>
        public void UpdateNames()
        {
            try
            {
                // Refreshes the shared meshRenderer field before renaming.
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                Debug.LogError("checkingXStopped" + gameObject.name);
                return;
            }
            if (meshRenderer == null)
            {
                Debug.LogError("destroyedReplikas" + gameObject.name);
                return;
            }
            // Renames the GameObject to its material's name only when a material exists and the
            // names differ.
            if (meshRenderer.sharedMaterial != null &&
                name != meshRenderer.sharedMaterial.name)
                name = meshRenderer.sharedMaterial.name;
        }
    }

}
