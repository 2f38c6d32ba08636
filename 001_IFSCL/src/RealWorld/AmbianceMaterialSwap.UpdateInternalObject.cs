/*
 * Drives a MeshRenderer's shared material to match a sky phase and a weather type. Each of the
 * three update methods takes a SkyType and a WeatherType and runs two independent passes: first it
 * chooses between nightTexture and dayTexture, then it chooses one of the configured colours. The
 * passes read only the serialized fields, so repeating a call with the same arguments repeats the
 * same writes; matType and the three change flags decide which material property receives each
 * value. The three methods share this structure but differ in which weather values force the night
 * texture and which weather value forces redSkyColor. UpdateMat fills meshRenderer from the same
 * GameObject, and until meshRenderer is set there or in the inspector, every update method logs a
 * warning and returns; because sharedMaterial is edited, every renderer using that material sees
 * the change.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Its only state is the serialized settings and the cached meshRenderer, and it defines no
    /// Unity message methods such as Update, so its material changes happen only when something
    /// calls one of the update methods.
    /// </summary>
    public class AmbianceMaterialSwap : MonoBehaviour
    {
        /// <summary>
        /// Written only when assigned; Unity's implicit bool treats a missing or destroyed texture
        /// as false, and the night branches then write no texture at all.
        /// </summary>
        public Texture nightTexture;
        /// <summary>
        /// Unlike nightTexture, it is not checked before use: the Day and Dusk branches write it
        /// whatever its value.
        /// </summary>
        public Texture dayTexture;
        /// <summary>
        /// Read only in Lit branches; when true, an extra texture slot is written before the slot
        /// every Lit material gets.
        /// </summary>
        public bool changeEmissionMap;
        /// <summary>
        /// Checked before matType; when true, one named slot receives the texture and matType is
        /// ignored for textures, RealToon included.
        /// </summary>
        public bool changeOnlyEmissionMap;
        /// <summary>
        /// Chooses which of two colour properties Unlit and Lit materials receive; None and
        /// RealToon branches never read it.
        /// </summary>
        public bool changeEmissionColor;
        /// <summary>
        /// Selects the branch in every pass: None uses the built-in mainTexture and color, while
        /// Lit, Unlit and RealToon use named shader properties.
        /// </summary>
        public MatType matType;
        /// <summary>
        /// Must be non-null and have a shared material before any update method writes anything;
        /// UpdateMat fills it via GetComponent.
        /// </summary>
        public MeshRenderer meshRenderer;
        /// <summary>
        /// Fallback colour for any sky value that no other case of a colour pass lists.
        /// </summary>
        public Color dayColor;
        /// <summary>
        /// Used for Sunset in UpdateInternalObjectCL and for Evening in the other two update
        /// methods.
        /// </summary>
        [FormerlySerializedAs("sunsetColor")] public Color duskColor;
        /// <summary>
        /// Used for Sunrise in UpdateInternalObjectCL and for Morning in the other two update
        /// methods.
        /// </summary>
        [FormerlySerializedAs("sunriseColor")] public Color dawnColor;
        /// <summary>
        /// Applied for the single weather value each update method tests first in its colour pass;
        /// RealToon pairs it with dayShadowColor.
        /// </summary>
        public Color redSkyColor;
        public Color nightColor;
        /// <summary>
        /// HDR colour with no alpha in the picker; only RealToon materials receive it, paired with
        /// nightColor.
        /// </summary>
        [ColorUsage(false,true)]public Color nightShadowColor;
        /// <summary>
        /// HDR shadow colour for RealToon, paired with redSkyColor, dawnColor, duskColor and
        /// dayColor.
        /// </summary>
        [ColorUsage(false,true)]public Color dayShadowColor;

        /// <summary>
        /// Texture pass: Clear, Snow, RedStorm, StormNoLightning and Fog force nightTexture; other
        /// weather defers to the sky, where Night and MoonLight take nightTexture, Day and Dusk
        /// take dayTexture, and any other sky leaves the texture alone. Colour pass: RedStorm gives
        /// redSkyColor; Clear, GreenStorm, Rain, Snow and Fog give nightColor; the rest defer to
        /// the sky. Example: (Sunset, StormLightning) with matType None changes no texture and sets
        /// Material.color to duskColor.
        /// </summary>
        public void UpdateInternalObjectCL(SkyType skyType, WeatherType weatherType)
        {
            // Both guards must pass before any write; with no renderer or no shared material, the
            // call only logs a warning naming the object.
            if (meshRenderer == null)
            {
                Debug.LogWarning("m_RendererDataList" + gameObject.name + "UnityUserReportingPlatform.Post: {0} {1}");
                return;
            }

            if (meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning("redhead" + gameObject.name + "noinit");
                return;
            }

            // These five weather values pick nightTexture regardless of the sky; if nightTexture
            // is unassigned, they change no texture rather than falling through to the sky-based
            // choice.
            if (weatherType == WeatherType.Clear || weatherType == WeatherType.Snow || weatherType == WeatherType.RedStorm || weatherType == WeatherType.StormNoLightning || weatherType == WeatherType.Fog)
            {
                // Unity's implicit bool on an Object is false for both null and destroyed
                // textures, so either case skips the texture write.
                if (nightTexture)
                {
                    // When set, this single slot is written for every matType, so matType only
                    // matters for textures when the flag is off.
                    if (changeOnlyEmissionMap)
                    {
                        meshRenderer.sharedMaterial.SetTexture("dangerLevel_0", nightTexture);
                    }
                    else
                    {
                        // With the flag off, matType picks the property, and each case writes only
                        // the slots listed under it.
                        switch (matType)
                        {
                            // RealToon gets no texture here; only its colours change, in the pass
                            // below.
                            case MatType.RealToon:
                                break;
                            case MatType.None:
                                // None uses the material's built-in main texture rather than a
                                // named property.
                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                break;
                            case MatType.Lit:
                                // Lit writes the optional slot first, then the slot that every Lit
                                // material receives.
                                if (changeEmissionMap)
                                {
                                    meshRenderer.sharedMaterial.SetTexture("_FadeColor", nightTexture);
                                }

                                meshRenderer.sharedMaterial.SetTexture("_", nightTexture);
                                break;
                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("GetTerritoireMontagne", nightTexture);
                                break;
                        }
                    }
                }
            }
            else switch (skyType)
            {
                // Reached only for weather outside the five listed above, such as GreenStorm, Rain
                // or StormLightning; Night and MoonLight share the night texture.
                case SkyType.Night:
                case SkyType.MoonLight:
                    if (nightTexture)
                    {
                        if (changeOnlyEmissionMap)
                        {
                            meshRenderer.sharedMaterial.SetTexture("CH01_MONSTER_DOT", nightTexture);
                        }
                        else
                        {
                            // This switch has no RealToon case, so a RealToon material keeps its
                            // current texture.
                            switch (matType)
                            {
                                case MatType.None:
                                    // An exception from the assignment is caught and logged with
                                    // the object name, and the method goes on to the colour pass.
                                    try
                                    {
                                        meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    }
                                    catch 
                                    {
                                        Debug.LogError("_EmissionColor" + gameObject.name);
                                    }
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("ERIKSEN", nightTexture);
                                    }

                                    meshRenderer.sharedMaterial.SetTexture("ShakeHead", nightTexture);
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("", nightTexture);
                                    break;
                            }
                        }
                    }
                    break;
                // Day and Dusk write dayTexture without the assignment check that nightTexture
                // gets. Sunrise, Sunset, Dawn, Morning and Evening match no case here and leave
                // the texture as it was.
                case SkyType.Day:
                case SkyType.Dusk:
                    if (changeOnlyEmissionMap)
                    {
                        meshRenderer.sharedMaterial.SetTexture("</color>\n", dayTexture);
                    }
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
                                    Debug.LogError("forwardsx" + meshRenderer.sharedMaterial.name);
                                }
                                break;
                            case MatType.Lit:
                                if (changeEmissionMap)
                                {
                                    meshRenderer.sharedMaterial.SetTexture("voicemodifier", dayTexture);
                                }
                                // Only the main slot write is inside the try; the optional write
                                // above runs outside it, so an exception there leaves the method
                                // before the colour pass.
                                try
                                {
                                    meshRenderer.sharedMaterial.SetTexture("boost", dayTexture);
                                }
                                catch
                                {
                                    Debug.LogError("_EmissionColor" + meshRenderer.sharedMaterial.name);
                                }
                                break;
                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture(" | direct = ", dayTexture);
                                break;
                        }
                    }
                    break;
            }

            // The colour pass runs whatever the texture pass did, including when it changed
            // nothing. RedStorm is tested first, so it takes priority over the weather list below.
            if (weatherType == WeatherType.RedStorm)
            {
                // None writes Material.color, Unlit and Lit share one branch, and RealToon writes
                // two colours.
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        // Exactly one of the two colour properties is written per call, chosen by
                        // changeEmissionColor.
                        if (changeEmissionColor)
                        {
                            meshRenderer.sharedMaterial.SetColor("QueueDiaryFile", redSkyColor);
                        }
                        else
                        {
                            meshRenderer.sharedMaterial.SetColor("chapter_selection", redSkyColor);
                        }

                        break;
                    // RealToon receives a main colour plus a shadow colour; under red sky, the
                    // shadow uses dayShadowColor rather than nightShadowColor.
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("TextDiaryFile assets failed to load.",redSkyColor);
                        meshRenderer.sharedMaterial.SetColor(" ",dayShadowColor);
                        break;
                }
            }else switch (weatherType)
            {
                // These weather values force nightColor irrespective of the sky. StormNoLightning,
                // StormLightning and any other weather fall to the sky switch below, so the same
                // storm can get dayColor or duskColor depending on the phase.
                case WeatherType.Clear:
                case WeatherType.GreenStorm:
                case WeatherType.Rain:
                case WeatherType.Snow:
                case WeatherType.Fog:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = nightColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                            {
                                meshRenderer.sharedMaterial.SetColor("erreurCoord", nightColor);
                            }
                            else
                            {
                                meshRenderer.sharedMaterial.SetColor(": ", nightColor);
                            }

                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_BaseTex",nightColor);
                            meshRenderer.sharedMaterial.SetColor("cap",nightShadowColor);
                            break;
                    }
                    break;
                default:
                    // Sky-based colour for the weather not handled above. Example: (Sunrise,
                    // StormNoLightning) with matType Lit and changeEmissionColor false writes
                    // dawnColor to the property used when the flag is off.
                    switch (skyType)
                    {
                        case SkyType.Sunrise:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dawnColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor(" ", dawnColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("menu ", dawnColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("book_julesVernes",dawnColor);
                                    meshRenderer.sharedMaterial.SetColor("M",dayShadowColor);
                                    break;
                            }

                            break;
                        // Sunset maps to duskColor, with dayShadowColor as the RealToon shadow.
                        case SkyType.Sunset:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = duskColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("", duskColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("coordonnéesbipolaires", duskColor);
                                    }

                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("PRE_LOAD - List GameOptionMenuList",duskColor);
                                    meshRenderer.sharedMaterial.SetColor("VolumeMusicGroup_NoContextual",dayShadowColor);
                                    break;
                            }

                            break;
                        // Dawn and Dusk take nightColor and nightShadowColor; in this method,
                        // dawnColor and duskColor belong to Sunrise and Sunset instead.
                        case SkyType.Dawn:
                        case SkyType.Dusk:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = nightColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("bipolarcoordinates", nightColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                    }

                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor(" so supersmoke will be deleted",nightColor);
                                    meshRenderer.sharedMaterial.SetColor("[X]",nightShadowColor);
                                    break;
                            }
                            break;
                        // Every other sky, including Day, Night, MoonLight, Morning and Evening,
                        // takes dayColor. Example: (Night, StormLightning) with matType None puts
                        // nightTexture, if assigned, on mainTexture in the texture pass and
                        // dayColor on Material.color here.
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
                                        meshRenderer.sharedMaterial.SetColor(" on maze target", dayColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("cederom", dayColor);

                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("*******************************************",dayColor);
                                    meshRenderer.sharedMaterial.SetColor(" ",dayShadowColor);
                                    break;
                            }

                            break;
                    }
                    break;
            }


        }

        /// <summary>
        /// Fills meshRenderer, which the three update methods require, then renames the GameObject
        /// after the renderer's shared material. The @ prefix is a C# verbatim identifier and does
        /// not change the method's name.
        /// </summary>
        public void @UpdateMat()
        {
            // A failure from GetComponent is logged and stops the method before meshRenderer is
            // checked or the object renamed.
            try
            {
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                Debug.LogError("skidbladnir" + gameObject.name);
                return;   
            }
            // With no MeshRenderer on this object, meshRenderer stays null and every update method
            // keeps returning early with a warning.
            if (meshRenderer == null)
            {
                Debug.LogError("resetWindowsPos" + gameObject.name);
                return;
            }

            // Component.name reads and writes the GameObject's name, so this renames the object to
            // match its material. It is skipped when there is no material or the names already
            // match.
            if (meshRenderer.sharedMaterial != null && name != meshRenderer.sharedMaterial.name)
            {
                name = meshRenderer.sharedMaterial.name;
            }
        }

        /// <summary>
        /// Texture pass: Clear, StormNoLightning, GreenStorm and StormLightning force nightTexture;
        /// other weather defers to the sky. Colour pass: Snow gives redSkyColor; Clear, RedStorm
        /// and Fog give nightColor; the rest defer to the sky, where Morning gives dawnColor,
        /// Evening duskColor, Sunrise and Sunset nightColor, and any other sky dayColor.
        /// </summary>
        public void UpdateInternalObject(SkyType skyType, WeatherType weatherType)
        {
            // Same guards as the other update methods: both must pass before either pass runs.
            if (meshRenderer == null)
            {
                Debug.LogWarning("buttonquail" + gameObject.name + "[X]");
                return;
            }

            if (meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning("systemic" + gameObject.name + "teamMembers");
                return;
            }

            switch (weatherType)
            {   
                case WeatherType.Clear:
                case WeatherType.StormNoLightning:
                case WeatherType.GreenStorm:
                case WeatherType.StormLightning:
                    // If nightTexture is unassigned, these four weather values change no texture;
                    // they do not fall back to dayTexture or to the sky.
                    if (nightTexture)
                    {
                        if (changeOnlyEmissionMap)
                        {
                            meshRenderer.sharedMaterial.SetTexture("cannot yet move, already isMoving true for ", nightTexture);
                        }
                        else
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("EndAnimRevirt called", nightTexture);
                                    }

                                    meshRenderer.sharedMaterial.SetTexture("taldalor", nightTexture);
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("unlock", nightTexture);
                                    break;
                                // RealToon is named explicitly here but still receives no texture.
                                case MatType.RealToon:
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    // Reached for Rain, Snow, RedStorm, Fog, SameAsPrevious and any other weather
                    // not listed above.
                    switch (skyType)
                    {
                        case SkyType.Night:
                        case SkyType.MoonLight:
                            if (nightTexture)
                            {
                                if (changeOnlyEmissionMap)
                                {
                                    meshRenderer.sharedMaterial.SetTexture("superscanIdleVide", nightTexture);
                                }
                                else
                                {
                                    // No RealToon case here, so RealToon keeps its texture unless
                                    // changeOnlyEmissionMap is set.
                                    switch (matType)
                                    {
                                        case MatType.None:
                                            try
                                            {
                                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError("ready" + gameObject.name);
                                            }
                                            break;
                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                            {
                                                meshRenderer.sharedMaterial.SetTexture("Monitor.Platform.Version", nightTexture);
                                            }

                                            meshRenderer.sharedMaterial.SetTexture("", nightTexture);
                                            break;
                                        case MatType.Unlit:
                                            meshRenderer.sharedMaterial.SetTexture("other", nightTexture);
                                            break;
                                    }
                                }
                            }
                            break;
                        // Day and Dusk write dayTexture with no assignment check; any other sky
                        // leaves the texture unchanged.
                        case SkyType.Day:
                        case SkyType.Dusk:
                            if (changeOnlyEmissionMap)
                            {
                                meshRenderer.sharedMaterial.SetTexture("impoScanInProgress", dayTexture);
                            }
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
                                            Debug.LogError("search" + meshRenderer.sharedMaterial.name);
                                        }
                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("gameOver_vitality", dayTexture);
                                        }
                                        // Only this write is inside the try; the optional write
                                        // above is not.
                                        try
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("-\n-", dayTexture);
                                        }
                                        catch
                                        {
                                            Debug.LogError(" TimeUnits" + meshRenderer.sharedMaterial.name);
                                        }
                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("tourArrivee.transform.localPosition", dayTexture);
                                        break;
                                }
                            }
                            break;
                    }
                    break;
            }

            // Snow is the only weather value that gives redSkyColor in this method, and it is
            // tested before the list below.
            if (weatherType == WeatherType.Snow)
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
                            meshRenderer.sharedMaterial.SetColor("found _callType :", redSkyColor);
                        }
                        else
                        {
                            meshRenderer.sharedMaterial.SetColor("</color>", redSkyColor);
                        }

                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("cutValeur0: ",redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("startStudyingBook",dayShadowColor);
                        break;
                }
            } else switch (weatherType)
            {
                // Clear, RedStorm and Fog force nightColor. Example: (Day, Clear) with matType
                // Unlit and changeEmissionColor true puts nightTexture, if assigned, on the Unlit
                // slot and nightColor on the property chosen when the flag is true.
                case WeatherType.Clear:
                case WeatherType.RedStorm:
                case WeatherType.Fog:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = nightColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                            {
                                meshRenderer.sharedMaterial.SetColor(" ", nightColor);
                            }
                            else
                            {
                                meshRenderer.sharedMaterial.SetColor("annexeCarteEmpty", nightColor);
                            }

                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("[X]",nightColor);
                            meshRenderer.sharedMaterial.SetColor(" = ",nightShadowColor);
                            break;
                    }
                    break;
                default:
                    // Sky-based colour for Rain, GreenStorm, StormNoLightning, StormLightning,
                    // SameAsPrevious and other unlisted weather.
                    switch (skyType)
                    {
                        // Morning, not Sunrise, takes dawnColor in this method, with
                        // dayShadowColor for RealToon.
                        case SkyType.Morning:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dawnColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("PortesPivot MC", dawnColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("will not reposition lyoko-bound-aelita because she's in sector disappearing", dawnColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor(" ",dawnColor);
                                    meshRenderer.sharedMaterial.SetColor("/100 \nAUDIO - SFX SavedFile: ",dayShadowColor);
                                    break;
                            }
                            break;
                        // Evening takes duskColor, again with dayShadowColor for RealToon.
                        case SkyType.Evening:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = duskColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor(
                                            ">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour",
                                            duskColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("rev ", duskColor);
                                    }

                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("circuitsRecalibrationFailed",duskColor);
                                    meshRenderer.sharedMaterial.SetColor("dock",dayShadowColor);
                                    break;
                            }

                            break;
                        // Sunrise and Sunset take nightColor and nightShadowColor.
                        case SkyType.Sunrise:
                        case SkyType.Sunset:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = nightColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("navskidControl not found for '", nightColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("overboard", nightColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("insert",nightColor);
                                    meshRenderer.sharedMaterial.SetColor("vBuild_unknown",nightShadowColor);
                                    break;
                            }
                            break;
                        // Any remaining sky, such as Day, Dusk, Night, Dawn or MoonLight, takes
                        // dayColor and dayShadowColor. Example: (Dusk, Rain) with matType None
                        // sets mainTexture to dayTexture in the texture pass and Material.color to
                        // dayColor here.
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
                                        meshRenderer.sharedMaterial.SetColor("Fx_Supersmoke_Prefab", dayColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("syncCompleted", dayColor);
                                    }

                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("221o",dayColor);
                                    meshRenderer.sharedMaterial.SetColor("",dayShadowColor);
                                    break;
                            }
                            break;
                    }
                    break;
            }


        }

        /// <summary>
        /// Texture pass: Clear, RedStorm, StormLightning and SameAsPrevious force nightTexture;
        /// other weather defers to the sky. Colour pass: StormLightning gives redSkyColor; Rain,
        /// GreenStorm, RedStorm, SameAsPrevious and StormNoLightning give nightColor; anything
        /// else, Clear included, defers to the sky with the same split as UpdateInternalObject.
        /// Example: (Day, Clear) with matType Lit writes nightTexture, if assigned, but dayColor.
        /// </summary>
        public void LateUpdateInternalObject(SkyType skyType, WeatherType weatherType)
        {
            if (meshRenderer == null)
            {
                Debug.LogWarning("main" + gameObject.name + "stop");
                return;
            }

            if (meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning("XanaSigleRotationSpeed" + gameObject.name + "StepContainer_");
                return;
            }

            // SameAsPrevious is handled as a value of its own; the method keeps no earlier weather
            // to look up.
            switch (weatherType)
            {
                case WeatherType.Clear:
                case WeatherType.RedStorm:
                case WeatherType.StormLightning:
                case WeatherType.SameAsPrevious:
                    // As in the other methods, no texture changes for these weather values when
                    // nightTexture is unassigned.
                    if (nightTexture)
                    {
                        if (changeOnlyEmissionMap)
                        {
                            meshRenderer.sharedMaterial.SetTexture("Destroy gameEvent ", nightTexture);
                        }
                        else
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("SetAsLastTower ", nightTexture);
                                    }

                                    meshRenderer.sharedMaterial.SetTexture("", nightTexture);
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("Kneel", nightTexture);
                                    break;
                                case MatType.RealToon:
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    // Reached for Rain, Snow, GreenStorm, StormNoLightning, Fog and other unlisted
                    // weather; the sky then picks the night texture, the day texture or no change.
                    switch (skyType)
                    {
                        case SkyType.Night:
                        case SkyType.MoonLight:
                            if (nightTexture)
                            {
                                if (changeOnlyEmissionMap)
                                {
                                    meshRenderer.sharedMaterial.SetTexture("", nightTexture);
                                }
                                else
                                {
                                    // RealToon has no case, so it keeps its texture here.
                                    switch (matType)
                                    {
                                        case MatType.None:
                                            try
                                            {
                                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                            }
                                            catch 
                                            {
                                                Debug.LogError("NOTFOUND" + gameObject.name);
                                            }
                                            break;
                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                            {
                                                meshRenderer.sharedMaterial.SetTexture("", nightTexture);
                                            }

                                            meshRenderer.sharedMaterial.SetTexture(" SetObjectif: ", nightTexture);
                                            break;
                                        case MatType.Unlit:
                                            meshRenderer.sharedMaterial.SetTexture("load started: LoadingScene", nightTexture);
                                            break;
                                    }
                                }
                            }
                            break;
                        case SkyType.Day:
                        case SkyType.Dusk:
                            // dayTexture is written for Day and Dusk without an assignment check.
                            if (changeOnlyEmissionMap)
                            {
                                meshRenderer.sharedMaterial.SetTexture("notResponding", dayTexture);
                            }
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
                                            Debug.LogError("DirectTeleport | killTransition= " + meshRenderer.sharedMaterial.name);
                                        }
                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("Ó", dayTexture);
                                        }
                                        // Only the main Lit slot write is guarded by the try.
                                        try
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("", dayTexture);
                                        }
                                        catch
                                        {
                                            Debug.LogError("babbler" + meshRenderer.sharedMaterial.name);
                                        }
                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("TALDALOR DO REGAIN AP", dayTexture);
                                        break;
                                }
                            }
                            break;
                    }
                    break;
            }

            // StormLightning alone gives redSkyColor in this method and is tested before the list
            // below. Since it also forced nightTexture above, it pairs the night texture with the
            // red colour.
            if (weatherType == WeatherType.StormLightning)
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
                            meshRenderer.sharedMaterial.SetColor("keyboardInput_Up", redSkyColor);
                        }
                        else
                        {
                            meshRenderer.sharedMaterial.SetColor("SeekToAttack reset to 0", redSkyColor);
                        }

                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("instance is NULL - SystemWorldCanvas non instancié?",redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("xanaFirstAwakening.currentValue: ",dayShadowColor);
                        break;
                }
            } else switch (weatherType)
            {
                // RedStorm gets nightColor here, not redSkyColor; Clear is absent from this list
                // and takes its colour from the sky.
                case WeatherType.Rain:
                case WeatherType.GreenStorm:
                case WeatherType.RedStorm:
                case WeatherType.SameAsPrevious:
                case WeatherType.StormNoLightning:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = nightColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                            {
                                meshRenderer.sharedMaterial.SetColor("cartescann - AffAlreadyScanned for LW:", nightColor);
                            }
                            else
                            {
                                meshRenderer.sharedMaterial.SetColor("vcam_woodsRoad", nightColor);
                            }

                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("noDoorSelected",nightColor);
                            meshRenderer.sharedMaterial.SetColor("indispoTourX",nightShadowColor);
                            break;
                    }
                    break;
                default:
                    // Sky-based colour for Clear, Snow, Fog and other unlisted weather.
                    switch (skyType)
                    {
                        // Morning gives dawnColor, with dayShadowColor for RealToon.
                        case SkyType.Morning:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dawnColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("{0:00}%", dawnColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("OnZoomBackClick", dawnColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("Fonctionne",dawnColor);
                                    meshRenderer.sharedMaterial.SetColor("scCircuit",dayShadowColor);
                                    break;
                            }

                            break;
                        // Evening gives duskColor, with dayShadowColor for RealToon.
                        case SkyType.Evening:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = duskColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("open", duskColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("0123", duskColor);
                                    }

                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("\n",duskColor);
                                    meshRenderer.sharedMaterial.SetColor("resetWindowsPos",dayShadowColor);
                                    break;
                            }

                            break;
                        // Sunrise and Sunset fall back to the night colours.
                        case SkyType.Sunrise:
                        case SkyType.Sunset:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = nightColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("recherche_en_cours TO false", nightColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("megatank", nightColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("params_defaultEdited",nightColor);
                                    meshRenderer.sharedMaterial.SetColor("Show RkHoverFeedback",nightShadowColor);
                                    break;
                            }

                            break;
                        // Any other sky, Day, Dusk and Night included, takes dayColor. Example:
                        // (Night, Fog) with matType RealToon and changeOnlyEmissionMap off changes
                        // no texture, since Fog defers to Night, which has no RealToon case; it
                        // then writes dayColor and dayShadowColor.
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
                                        meshRenderer.sharedMaterial.SetColor("jumpPoint", dayColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("", dayColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("UpdateVmapModel_DoHighlightOff",dayColor);
                                    meshRenderer.sharedMaterial.SetColor("onSkidDemater: devirtualize LW that are on replikas or network",dayShadowColor);
                                    break;
                            }

                            break;
                    }
                    break;
            }

        }
    }
}
