/*
 * Recolors and retextures the material on one MeshRenderer to match a sky phase and a weather
 * state. Each of the three public methods runs the same two passes on meshRenderer.sharedMaterial.
 * The first pass picks nightTexture or dayTexture and writes it to a main or emission texture
 * slot. The second picks one of the five colors and writes it to the main, emission or shadow
 * color. The passes write disjoint properties, so neither undoes the other; the methods differ
 * only in which weather and sky values lead to which texture and color, while matType and the
 * three change flags decide which shader properties are written.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// All state lives in public serialized fields set in the inspector, and nothing is kept
    /// between calls, so each call depends only on its two arguments and those fields. Every write
    /// targets sharedMaterial, so the change reaches every renderer that shares that material
    /// asset, not just this object, and edits made while in the editor persist in the asset.
    /// </summary>
    public class AmbianceMaterialSwap : MonoBehaviour
    {
        /// <summary>
        /// Applied only when assigned, because every night-texture branch tests it first. Leaving
        /// it empty keeps whatever texture the material already holds in those branches.
        /// </summary>
        public Texture nightTexture;
        /// <summary>
        /// Unlike nightTexture, read without a presence check in the Dusk and Day branches, so
        /// whatever is set here, an empty slot included, is written to the material.
        /// </summary>
        public Texture dayTexture;

        /// <summary>
        /// Read only in the MatType.Lit texture cases: when set, the chosen texture also goes to
        /// _EmissionMap before _MainTex. It has no effect while changeOnlyEmissionMap is true,
        /// since that flag is tested first.
        /// </summary>
        public bool changeEmissionMap;
        /// <summary>
        /// Tested before matType in every texture branch. When true, only _EmissionMap receives the
        /// texture and the MatType switch is skipped, so even MatType.RealToon, which otherwise
        /// takes no texture, gets its emission map set.
        /// </summary>
        public bool changeOnlyEmissionMap;
        /// <summary>
        /// For MatType.Lit and MatType.Unlit in the color pass, redirects the single color write
        /// from _Color to _EmissionColor; exactly one of the two is written per call. MatType.None
        /// and MatType.RealToon ignore it.
        /// </summary>
        public bool changeEmissionColor;

        /// <summary>
        /// Chooses the property names both passes write. None goes through Material.mainTexture and
        /// Material.color, Lit and Unlit use _MainTex plus _Color or _EmissionColor, and RealToon
        /// skips the texture pass but writes _Color and _ShadowColor.
        /// </summary>
        public MatType matType;

        /// <summary>
        /// Must be assigned and must carry a shared material; otherwise each public method logs a
        /// warning naming this GameObject and returns without changing anything.
        /// </summary>
        public MeshRenderer meshRenderer;

        /// <summary>
        /// Chosen by the color pass when neither the weather groups nor the named sky cases claim
        /// the call, which in all three methods includes SkyType.Day.
        /// </summary>
        public Color dayColor;
        /// <summary>
        /// FormerlySerializedAs lets scene and prefab data stored under sunsetColor load into this
        /// field. The sky value that selects it differs per method: SkyType.Dawn in UpdateAmbiance,
        /// SkyType.Night in UpdateAmbianceHugs and SkyType.Dusk in UpdateAmbianceClouds.
        /// </summary>
        [FormerlySerializedAs("sunsetColor")] public Color duskColor;
        /// <summary>
        /// Data stored under sunriseColor loads here. Selected by SkyType.Dusk in UpdateAmbiance
        /// and UpdateAmbianceHugs, and by SkyType.Dawn in UpdateAmbianceClouds.
        /// </summary>
        [FormerlySerializedAs("sunriseColor")] public Color dawnColor;
        /// <summary>
        /// Used only for the one weather value each method treats as its red case (StormLightning,
        /// StormNoLightning or RedStorm respectively); that check runs before the sky is consulted,
        /// so it wins at any time of day.
        /// </summary>
        public Color redSkyColor;
        /// <summary>
        /// Chosen for each method's night weather group whatever the sky, and otherwise for the
        /// night-type sky values of that method.
        /// </summary>
        public Color nightColor;

        /// <summary>
        /// HDR color without alpha, per ColorUsage(false, true). Written to _ShadowColor only for
        /// MatType.RealToon, and only together with nightColor.
        /// </summary>
        [ColorUsage(false, true)] public Color nightShadowColor;
        /// <summary>
        /// Also HDR without alpha. Paired with every non-night color for MatType.RealToon,
        /// including redSkyColor, dawnColor and duskColor.
        /// </summary>
        [ColorUsage(false, true)] public Color dayShadowColor;

        /// <summary>
        /// Texture pass: RedStorm, GreenStorm, StormLightning, Rain or Snow force nightTexture
        /// whatever the sky. Other weather follows the sky: Night or MoonLight give nightTexture,
        /// Dusk or Day give dayTexture, and Dawn leaves the texture as it was. Example: Rain at
        /// SkyType.Day takes nightTexture here, then the color pass falls through to the sky switch
        /// and picks dayColor, so the object shows the night texture tinted with the day color.
        /// </summary>
        public void UpdateAmbiance(SkyType skyType, WeatherType weatherType)
        {
            // Both guards run before any write, so a missing renderer or material turns the call
            // into a warning and nothing else. The renderer check must come first, because reading
            // sharedMaterial on a missing renderer would throw.
            if(meshRenderer == null)
            {
                Debug.LogWarning("No mesh renderer component on " + gameObject.name);
                return;
            }

            // sharedMaterial is read instead of material, so neither these checks nor the writes
            // below create a per-renderer copy.
            if(meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning("No material on " + gameObject.name);
                return;
            }

            // First pass. These five weather values take the night texture without looking at the
            // sky.
            switch (weatherType)
            {
                case WeatherType.RedStorm:
                case WeatherType.GreenStorm:
                case WeatherType.StormLightning:
                case WeatherType.Rain:
                case WeatherType.Snow:
                {
                    // Unity's implicit bool on Object is false for an unassigned or destroyed
                    // texture, so without nightTexture this whole branch writes nothing and the
                    // material keeps its current textures.
                    if (nightTexture)
                    {
                        // Emission-only mode bypasses matType and touches no other texture slot.
                        if (changeOnlyEmissionMap)
                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                        else
                        {
                            switch (matType)
                            {
                                // Material.mainTexture addresses the shader's main texture
                                // property, so this case needs no property name.
                                case MatType.None:
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    break;

                                // The emission map, when flagged, is written before the base
                                // texture; both receive the same nightTexture.
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                        meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);

                                    meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                    break;

                                // Unlit writes only _MainTex here; changeEmissionMap is not
                                // consulted for it.
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                    break;

                                // MatType.RealToon receives no texture from this pass; only its
                                // colors change in the second pass.
                                case MatType.RealToon:
                                    break;
                            }
                        }
                    }
                }
                    break;

                // Weather outside the group above: the texture follows the sky instead.
                default:
                {
                    switch (skyType)
                    {
                        case SkyType.Night:
                        case SkyType.MoonLight:
                            if (nightTexture)
                            {
                                if (changeOnlyEmissionMap)
                                    meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                else
                                {
                                    switch (matType)
                                    {
                                        case MatType.None:
                                            // The assignment is wrapped so that an exception is
                                            // logged with this GameObject's name and the method
                                            // still goes on to the color pass.
                                            try
                                            {
                                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError("hello" + gameObject.name);
                                            }

                                            break;

                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);

                                            meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                            break;

                                        case MatType.Unlit:
                                            meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                            break;

                                        case MatType.RealToon:
                                            break;
                                    }
                                }
                            }

                            break;

                        // Dusk and Day take dayTexture. SkyType.Dawn has no case in this switch,
                        // so at dawn in non-grouped weather the material keeps the texture it
                        // already had.
                        case SkyType.Dusk:
                        case SkyType.Day:
                            if (changeOnlyEmissionMap)
                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
                            else
                            {
                                switch (matType)
                                {
                                    case MatType.None:
                                    {
                                        // A failure here is logged with the material's name rather
                                        // than the GameObject's, then the method continues.
                                        try
                                        {
                                            meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                        }
                                        catch
                                        {
                                            Debug.LogError("mimoonlight" + meshRenderer.sharedMaterial.name);
                                        }

                                        break;
                                    }

                                    case MatType.Lit:
                                    {
                                        if (changeEmissionMap)
                                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);

                                        // Only the _MainTex write is inside the try; an exception
                                        // from the emission-map write above is not caught here.
                                        try
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_MainTex", dayTexture);
                                        }
                                        catch
                                        {
                                            Debug.LogError("hello" + meshRenderer.sharedMaterial.name);
                                        }
                                        
                                        break;
                                    }

                                    case MatType.Unlit:
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("_MainTex", dayTexture);
                                        break;
                                    }

                                    case MatType.RealToon:
                                        break;
                                }
                            }

                            break;
                    }
                    break;
                }
            }

            // Second pass: choose a color. StormLightning is tested first and yields redSkyColor
            // regardless of sky or of the groups below.
            if (weatherType == WeatherType.StormLightning)
            {
                switch (matType)
                {
                    // MatType.None goes through Material.color rather than a named property.
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;

                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", redSkyColor);
                        else
                            meshRenderer.sharedMaterial.SetColor("_Color", redSkyColor);

                        break;

                    // MatType.RealToon pairs the red color with dayShadowColor, not the night
                    // shadow.
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("_Color", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                        break;      
                }
            }
            else
            {
                // These weather values give nightColor whatever the sky. Example: Clear at
                // SkyType.Day took dayTexture in the first pass but ends here with nightColor.
                switch (weatherType)
                {
                    case WeatherType.Clear:
                    case WeatherType.StormNoLightning:
                    case WeatherType.Snow:
                    case WeatherType.StormLightning:
                    case WeatherType.SameAsPrevious:
                    {
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = nightColor;
                                break;

                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor("_Color", nightColor);

                                break;

                            // This night pairing is where nightShadowColor reaches the material
                            // for MatType.RealToon.
                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                                meshRenderer.sharedMaterial.SetColor("_ShadowColor", nightShadowColor);
                                break;
                        }

                        break;
                    }

                    // Remaining weather, for example RedStorm, GreenStorm or Rain, picks its color
                    // from the sky.
                    default:
                        switch (skyType)
                        {
                            // SkyType.Dusk selects dawnColor here, and SkyType.Dawn selects
                            // duskColor in the next case; both keep dayShadowColor for
                            // MatType.RealToon.
                            case SkyType.Dusk:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = dawnColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", dawnColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", dawnColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", dawnColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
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
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", duskColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", duskColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                                        break;
                                }

                                break;

                            // MoonLight and Night share nightColor together with the night shadow.
                            case SkyType.MoonLight:
                            case SkyType.Night:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = nightColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", nightColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", nightShadowColor);
                                        break;
                                }

                                break;

                            // Day and any sky value not named above fall here and receive
                            // dayColor.
                            default:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = dayColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", dayColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", dayColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                                        break;
                                }

                                break;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Same guards and two passes as UpdateAmbiance, with different groupings. Texture pass:
        /// Snow, SameAsPrevious, Rain, StormLightning or StormNoLightning force nightTexture; other
        /// weather follows the sky just as in UpdateAmbiance. Color pass: StormNoLightning gives
        /// redSkyColor; Snow, Clear and RedStorm give nightColor; the rest go by sky, with Dusk to
        /// dawnColor, MoonLight and Dawn to nightColor, Night to duskColor and anything else to
        /// dayColor.
        /// </summary>
        public void UpdateAmbianceHugs(SkyType skyType, WeatherType weatherType)
        {
            // Same early exits as the other methods; nothing is written when the renderer or its
            // material is missing.
            if(meshRenderer == null)
            {
                Debug.LogWarning("No mesh renderer component on " + gameObject.name);
                return;
            }

            if(meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning("No material on " + gameObject.name);
                return;
            }

            // SameAsPrevious is in the night-texture group here, while UpdateAmbiance sends it to
            // the sky-based branch.
            switch (weatherType)
            {
                case WeatherType.Snow:
                case WeatherType.SameAsPrevious:
                case WeatherType.Rain:
                case WeatherType.StormLightning:
                case WeatherType.StormNoLightning:
                {
                    // Nothing in this branch runs while nightTexture is unassigned.
                    if (nightTexture)
                    {
                        if (changeOnlyEmissionMap)
                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                        else
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    break;

                                case MatType.Lit:
                                    if (changeEmissionMap)
                                        meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);

                                    meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                    break;

                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                    break;

                                case MatType.RealToon:
                                    break;
                            }
                        }
                    }
                }
                    break;

                // Weather outside the group, such as Clear, RedStorm or GreenStorm, chooses the
                // texture from the sky.
                default:
                {
                    switch (skyType)
                    {
                        case SkyType.Night:
                        case SkyType.MoonLight:
                            if (nightTexture)
                            {
                                if (changeOnlyEmissionMap)
                                    meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                else
                                {
                                    switch (matType)
                                    {
                                        case MatType.None:
                                            // An exception from this write is logged with the
                                            // GameObject's name and the color pass still runs.
                                            try
                                            {
                                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError("yes Orvel" + gameObject.name);
                                            }

                                            break;

                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);

                                            meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                            break;

                                        case MatType.Unlit:
                                            meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                            break;

                                        case MatType.RealToon:
                                            break;
                                    }
                                }
                            }

                            break;

                        // Dawn again has no case, so its texture stays untouched in this pass.
                        case SkyType.Dusk:
                        case SkyType.Day:
                            if (changeOnlyEmissionMap)
                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
                            else
                            {
                                switch (matType)
                                {
                                    case MatType.None:
                                    {
                                        try
                                        {
                                            meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                        }
                                        catch
                                        {
                                            // Logged with the material's name; the method
                                            // continues afterwards.
                                            Debug.LogError("Moonlight" + meshRenderer.sharedMaterial.name);
                                        }

                                        break;
                                    }

                                    case MatType.Lit:
                                    {
                                        if (changeEmissionMap)
                                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);

                                        // Only the base-texture write is protected; the
                                        // emission-map write above is outside the try.
                                        try
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_MainTex", dayTexture);
                                        }
                                        catch
                                        {
                                            Debug.LogError("Brisa" + meshRenderer.sharedMaterial.name);
                                        }
                                        
                                        break;
                                    }

                                    case MatType.Unlit:
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("_MainTex", dayTexture);
                                        break;
                                    }

                                    case MatType.RealToon:
                                        break;
                                }
                            }

                            break;
                    }
                    break;
                }
            }

            // The red case in this method is StormNoLightning. StormLightning is not in the night
            // group below either, so it reaches the sky-based colors.
            if (weatherType == WeatherType.StormNoLightning)
            {
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;

                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", redSkyColor);
                        else
                            meshRenderer.sharedMaterial.SetColor("_Color", redSkyColor);

                        break;

                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("_Color", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                        break;      
                }
            }
            else
            {
                // RedStorm gets nightColor here, since this method does not treat it as the red
                // case.
                switch (weatherType)
                {
                    case WeatherType.StormNoLightning:
                    case WeatherType.Snow:
                    case WeatherType.Clear:
                    case WeatherType.RedStorm:
                    {
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = nightColor;
                                break;

                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor("_Color", nightColor);

                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                                meshRenderer.sharedMaterial.SetColor("_ShadowColor", nightShadowColor);
                                break;
                        }

                        break;
                    }

                    // Example: StormLightning with SkyType.Night took nightTexture in the first
                    // pass and lands on the Night case below, giving duskColor with
                    // dayShadowColor.
                    default:
                        switch (skyType)
                        {
                            case SkyType.Dusk:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = dawnColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", dawnColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", dawnColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", dawnColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                                        break;
                                }

                                break;

                            // MoonLight and Dawn both take nightColor and, for MatType.RealToon,
                            // nightShadowColor.
                            case SkyType.MoonLight:
                            case SkyType.Dawn:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = nightColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", nightColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", nightShadowColor);
                                        break;
                                }

                                break;

                            // SkyType.Night selects duskColor in this method, paired with the day
                            // shadow.
                            case SkyType.Night:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = duskColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", duskColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", duskColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                                        break;
                                }

                                break;

                            // Day and any sky value not matched above receive dayColor.
                            default:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = dayColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", dayColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", dayColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                                        break;
                                }

                                break;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Same guards and two passes again. Texture pass: Clear, RedStorm, Rain, StormLightning or
        /// StormNoLightning force nightTexture; other weather follows the sky, Dusk and Day to
        /// dayTexture and MoonLight or Night to nightTexture, leaving Dawn untouched. Color pass:
        /// RedStorm gives redSkyColor; Clear, Snow, Rain and StormLightning give nightColor; the
        /// rest go by sky with Dawn to dawnColor, Dusk to duskColor, MoonLight and Night to
        /// nightColor and anything else to dayColor. Example: GreenStorm at Dusk takes dayTexture,
        /// then duskColor.
        /// </summary>
        public void UpdateAmbianceClouds(SkyType skyType, WeatherType weatherType)
        {
            if(meshRenderer == null)
            {
                Debug.LogWarning("No mesh renderer component on " + gameObject.name);
                return;
            }

            if(meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning("No material on " + gameObject.name);
                return;
            }

            // Clear belongs to the night-texture group here, so clear weather never applies
            // dayTexture in this method.
            switch (weatherType)
            {
                case WeatherType.Clear:
                case WeatherType.RedStorm:
                case WeatherType.Rain:
                case WeatherType.StormLightning:
                case WeatherType.StormNoLightning:
                {
                    // The nightTexture presence check still gates the whole branch.
                    if (nightTexture)
                    {
                        if (changeOnlyEmissionMap)
                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                        else
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    break;

                                case MatType.Lit:
                                    if (changeEmissionMap)
                                        meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);

                                    meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                    break;

                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                    break;

                                case MatType.RealToon:
                                    break;
                            }
                        }
                    }
                }
                    break;

                // Snow, GreenStorm, SameAsPrevious and any other weather outside the group choose
                // by sky.
                default:
                {
                    switch (skyType)
                    {
                        // This switch lists the day case first; case labels are distinct, so their
                        // order does not change which branch runs.
                        case SkyType.Dusk:
                        case SkyType.Day:
                            if (changeOnlyEmissionMap)
                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
                            else
                            {
                                switch (matType)
                                {
                                    case MatType.None:
                                    {
                                        // Guarded like the other mainTexture writes; a failure
                                        // logs the material's name and execution continues.
                                        try
                                        {
                                            meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                        }
                                        catch
                                        {
                                            Debug.LogError("Brisa" + meshRenderer.sharedMaterial.name);
                                        }

                                        break;
                                    }

                                    case MatType.Lit:
                                    {
                                        if (changeEmissionMap)
                                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);

                                        try
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_MainTex", dayTexture);
                                        }
                                        catch
                                        {
                                            Debug.LogError("Kjflsajdldj" + meshRenderer.sharedMaterial.name);
                                        }
                                        
                                        break;
                                    }

                                    case MatType.Unlit:
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("_MainTex", dayTexture);
                                        break;
                                    }

                                    case MatType.RealToon:
                                        break;
                                }
                            }

                            break;

                        // MoonLight and Night apply nightTexture, and only when one is assigned.
                        case SkyType.MoonLight:
                        case SkyType.Night:
                            if (nightTexture)
                            {
                                if (changeOnlyEmissionMap)
                                    meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                else
                                {
                                    switch (matType)
                                    {
                                        case MatType.None:
                                            // An exception here is logged with the GameObject's
                                            // name instead of stopping the method.
                                            try
                                            {
                                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError("mimiClean" + gameObject.name);
                                            }

                                            break;

                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);

                                            meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                            break;

                                        case MatType.Unlit:
                                            meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                            break;

                                        case MatType.RealToon:
                                            break;
                                    }
                                }
                            }
                            break;
                    }
                    break;
                }
            }

            // RedStorm is the red case for this method and overrides any sky value.
            if (weatherType == WeatherType.RedStorm)
            {
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;

                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", redSkyColor);
                        else
                            meshRenderer.sharedMaterial.SetColor("_Color", redSkyColor);

                        break;

                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("_Color", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                        break;      
                }
            }
            else
            {
                // Clear, Snow, Rain and StormLightning get nightColor regardless of sky.
                switch (weatherType)
                {
                    case WeatherType.Clear:
                    case WeatherType.Snow:
                    case WeatherType.Rain:
                    case WeatherType.RedStorm:
                    case WeatherType.StormLightning:
                    {
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = nightColor;
                                break;

                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor("_Color", nightColor);

                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                                meshRenderer.sharedMaterial.SetColor("_ShadowColor", nightShadowColor);
                                break;
                        }

                        break;
                    }

                    // StormNoLightning, GreenStorm, SameAsPrevious and other weather outside that
                    // list pick their color from the sky.
                    default:
                        switch (skyType)
                        {
                            // Unlike the other two methods, Dawn maps to dawnColor and Dusk to
                            // duskColor here.
                            case SkyType.Dawn:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = dawnColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", dawnColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", dawnColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", dawnColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                                        break;
                                }

                                break;

                            case SkyType.Dusk:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = duskColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", duskColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", duskColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                                        break;
                                }

                                break;

                            // MoonLight and Night give nightColor and, for MatType.RealToon, the
                            // night shadow.
                            case SkyType.MoonLight:
                            case SkyType.Night:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = nightColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", nightColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", nightShadowColor);
                                        break;
                                }

                                break;

                            // Day or any sky value not matched above ends with dayColor and, for
                            // MatType.RealToon, dayShadowColor.
                            default:
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.color = dayColor;
                                        break;

                                    case MatType.Unlit:
                                    case MatType.Lit:
                                        if (changeEmissionColor)
                                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);
                                        else
                                            meshRenderer.sharedMaterial.SetColor("_Color", dayColor);

                                        break;

                                    case MatType.RealToon:
                                        meshRenderer.sharedMaterial.SetColor("_Color", dayColor);
                                        meshRenderer.sharedMaterial.SetColor("_ShadowColor", dayShadowColor);
                                        break;
                                }

                                break;
                        }

                        break;
                }
            }
        }
    }
}
