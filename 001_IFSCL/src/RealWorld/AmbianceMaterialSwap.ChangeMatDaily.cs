/*
 * Switches a single renderer's material between day, dusk, dawn, night and storm looks from a sky
 * type and a weather type. Each of the three ChangeMatDaily variants first picks a texture,
 * nightTexture or dayTexture, and writes it to the properties matching matType. It then picks one
 * color (day, dawn, dusk, night or red sky) and writes it, adding a shadow color for RealToon.
 * Weather overrides sky in both steps, but the variants differ in which weathers they treat as
 * dark or red. Every write goes to meshRenderer.sharedMaterial, and each call returns early with a
 * warning if the renderer or its material is missing.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    public class AmbianceMaterialSwap : MonoBehaviour
    {
        /// <summary>
        /// Used for night and moonlit skies and for the weathers each variant treats as dark. When
        /// it is unset, Unity's object-to-bool check is false and those cases leave the current
        /// texture in place.
        /// </summary>
        public Texture nightTexture;
        /// <summary>
        /// Used for Day and Dusk skies. Unlike nightTexture, it is written without a presence check
        /// first.
        /// </summary>
        public Texture dayTexture;
        /// <summary>
        /// Read only for MatType.Lit, and only when changeOnlyEmissionMap is off; there it also
        /// writes the chosen texture to _EmissionMap besides _BaseMap.
        /// </summary>
        public bool changeEmissionMap;
        /// <summary>
        /// Tested before matType in the texture step. When set, only _EmissionMap receives the
        /// texture, for every material type including RealToon, and changeEmissionMap is then
        /// irrelevant.
        /// </summary>
        public bool changeOnlyEmissionMap;
        /// <summary>
        /// For Lit and Unlit materials, picks _GlowColor instead of _EmissionColor as the color
        /// target. Exactly one of the two is written per call, and the other keeps its previous
        /// value.
        /// </summary>
        public bool changeEmissionColor;
        /// <summary>
        /// Chooses which properties are written. None uses mainTexture and color; Lit and Unlit use
        /// _BaseMap and the glow or emission color; RealToon gets no texture change and two shade
        /// colors.
        /// </summary>
        public MatType matType;
        /// <summary>
        /// The methods edit its sharedMaterial, which in Unity is the material every renderer using
        /// it shares, so all of those renderers change together.
        /// </summary>
        public MeshRenderer meshRenderer;
        public Color dayColor;
        /// <summary>
        /// FormerlySerializedAs lets values saved under the name sunsetColor load into this field.
        /// It is used for Dusk skies when no weather override applies.
        /// </summary>
        [FormerlySerializedAs("sunsetColor")] public Color duskColor;
        /// <summary>
        /// Values saved under sunriseColor load into this field; it is used for Dawn skies when no
        /// weather override applies.
        /// </summary>
        [FormerlySerializedAs("sunriseColor")] public Color dawnColor;
        /// <summary>
        /// Used only for RedStorm, whatever the sky, and always paired with dayShadowColor on
        /// RealToon materials.
        /// </summary>
        public Color redSkyColor;
        public Color nightColor;
        /// <summary>
        /// HDR colour without alpha; it goes to _1st_ShadeColor on RealToon materials, and only in
        /// the cases that also use nightColor.
        /// </summary>
        [ColorUsage(false, true)]
        public Color nightShadowColor;
        /// <summary>
        /// HDR colour without alpha, used as _1st_ShadeColor for RealToon in every case that does
        /// not use nightColor: day, dawn, dusk and RedStorm.
        /// </summary>
        [ColorUsage(false, true)]
        public Color dayShadowColor;
        public void ChangeMatDaily(SkyType skyType, WeatherType weatherType)
        {
            // Both checks return before anything is written, so a misconfigured object only logs a
            // warning naming the game object.
            if (meshRenderer == null)
            {
                Debug.LogWarning($"Mesh Renderer missing on {gameObject.name}");
                return;
            }

            if (meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning($"No material set on {gameObject.name}");
                return;
            }

            // Swap textures
            switch (weatherType)
            {
                // In this variant only Rain and StormLightning force the night texture regardless
                // of sky. RedStorm, StormNoLightning, GreenStorm and the rest fall through to the
                // sky-based choice. Example: Rain at Day with nightTexture set gives the night
                // texture.
                case WeatherType.Rain:
                case WeatherType.StormLightning:
                    // Without nightTexture, rain keeps whatever texture the material already has;
                    // it does not switch to dayTexture.
                    if (nightTexture)
                    {
                        if (changeOnlyEmissionMap)
                        {
                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                        }
                        else
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    break;
                                // Lit writes _EmissionMap only when changeEmissionMap is set, and
                                // then always writes _BaseMap, so here the emission map never
                                // changes on its own.
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                    }

                                    meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                    break;
                                // RealToon textures are left alone; its look changes only through
                                // the two shade colors in the color step.
                                case MatType.RealToon:
                                    break;
                            }
                        }
                    }

                    break;
                // When the weather does not decide, the sky does: Night or MoonLight take
                // nightTexture, Day and Dusk take dayTexture, and Dawn or any other sky matches no
                // case and keeps the current texture.
                default:
                    switch (skyType)
                    {
                        // The or pattern matches either value, the same as two stacked case labels
                        // in the other variants.
                        case SkyType.Night or SkyType.MoonLight:
                            if (nightTexture)
                            {
                                if (changeOnlyEmissionMap)
                                {
                                    meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                }
                                else
                                {
                                    switch (matType)
                                    {
                                        case MatType.None:
                                            // Any exception from this assignment is caught and
                                            // logged, so the color step below still runs for this
                                            // object.
                                            try
                                            {
                                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError($"Day material error on {gameObject.name}");
                                            }

                                            break;
                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                            {
                                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                            }

                                            meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                            break;
                                        case MatType.Unlit:
                                            meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                            break;
                                        case MatType.RealToon:
                                            break;
                                    }
                                }
                            }

                            break;
                        // Dusk shares the day texture with Day, but the color step later gives it
                        // duskColor instead of dayColor.
                        case SkyType.Day:
                        case SkyType.Dusk:
                            // Because this branch has no presence check, an unset dayTexture is
                            // assigned as it is.
                            if (changeOnlyEmissionMap)
                            {
                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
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
                                            Debug.LogError($"Day material error on {meshRenderer.sharedMaterial.name}");
                                        }
                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
                                        }
                                        // Only the _BaseMap write is inside the try; an exception
                                        // from the _EmissionMap write just above would not be
                                        // caught here.
                                        try
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_BaseMap", dayTexture);
                                        }
                                        catch
                                        {
                                            Debug.LogError($"Day material error on {meshRenderer.sharedMaterial.name}");
                                        }

                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("_BaseMap", dayTexture);
                                        break;
                                    case MatType.RealToon:
                                        break;
                                }
                            }

                            break;
                    }

                    break;
            }

            // Swap Colors
            if (weatherType == WeatherType.RedStorm)
            {
                // RedStorm writes redSkyColor whatever the sky and then returns, so sky colors
                // never apply. Its texture still came from the sky branch above. Example: RedStorm
                // at Night gives nightTexture, if set, with the red color.
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        // changeEmissionColor decides which single property receives the color; a
                        // material relying on the other property keeps its old value.
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_GlowColor", redSkyColor);
                        else
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", redSkyColor); 
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);
                        break;
                }
                // Returning here keeps the rain check and the sky switch below from overwriting
                // the red color.
                return;
            }

            // These weathers take nightColor and nightShadowColor regardless of sky.
            // SameAsPrevious is not among the texture step's weather cases, so its texture follows
            // the sky. Example: SameAsPrevious at Day gives dayTexture with nightColor.
            if (weatherType is WeatherType.Rain or WeatherType.StormLightning or WeatherType.SameAsPrevious)
            {
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_GlowColor", nightColor);
                        else
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightColor);
                        meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", nightShadowColor);
                        break;
                }
                return;
            }

            // Remaining weathers, such as StormNoLightning and GreenStorm, use the sky: night
            // colors for Night and MoonLight, their own color for Dawn and Dusk, and dayColor
            // through default.
            switch (skyType)
            {
                case SkyType.Night or SkyType.MoonLight:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = nightColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", nightColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                            break;
                        // nightShadowColor appears only next to nightColor; every other color is
                        // paired with dayShadowColor.
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", nightShadowColor);
                            break;
                    }
                    break;
                // Dawn changes colors only, because the texture step has no Dawn case. Example:
                // clear weather at Dawn keeps the last texture and gets dawnColor with
                // dayShadowColor.
                case SkyType.Dawn:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = dawnColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", dawnColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", dawnColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dawnColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);
                            break;
                    }
                    break;
                // Dusk pairs the day texture from the first step with duskColor here.
                case SkyType.Dusk:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = duskColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", duskColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", duskColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);
                            break;
                    }
                    break;
                // Day and any sky value not listed above land here and get dayColor.
                default:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = dayColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", dayColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Runs the same two steps with different weather groups. RedStorm, StormNoLightning and
        /// Rain force the night texture, and Rain, StormNoLightning, GreenStorm and SameAsPrevious
        /// force night colors. StormLightning is in neither group, so it follows the sky for both.
        /// </summary>
        public void ChangeMatDailyOld(SkyType skyType, WeatherType weatherType)
        {
            if (meshRenderer == null)
            {
                Debug.LogWarning($"Mesh Renderer missing on {gameObject.name}");
                return;
            }
            if (meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning($"No material set on {gameObject.name}");
                return;
            }
            // Swap textures
            switch (weatherType)
            {
                // RedStorm also takes the night texture in this variant while still getting
                // redSkyColor below. Example: a red storm at Day shows nightTexture, if set, with
                // the red color.
                case WeatherType.RedStorm:
                case WeatherType.StormNoLightning:
                case WeatherType.Rain:
                {
                    if (nightTexture)
                    {
                        if (changeOnlyEmissionMap)
                        {
                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                        }
                        else
                        {
                            // These matType switches have no RealToon case; for RealToon no case
                            // matches and no texture is written.
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                    }
                                    meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                    break;
                            }
                        }
                    }
                }
                    break;
                // GreenStorm, StormLightning and every weather not listed above choose their
                // texture by sky, and Dawn again matches no case.
                default:
                    switch (skyType)
                    {
                        case SkyType.Night:
                        case SkyType.MoonLight:
                        {
                            if (nightTexture)
                            {
                                if (changeOnlyEmissionMap)
                                {
                                    meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                }
                                else
                                {
                                    switch (matType)
                                    {
                                        case MatType.None:
                                            // A failed assignment is logged with the object name,
                                            // and execution continues to the color step.
                                            try
                                            {
                                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError($"Night material error on {gameObject.name}");
                                            }
                                            break;
                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                            {
                                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                            }

                                            meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                            break;
                                        case MatType.Unlit:
                                            meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                            break;
                                    }
                                }
                            }
                        }
                            break;
                        // Day and Dusk take dayTexture here without a presence check, as in the
                        // main variant.
                        case SkyType.Day:
                        case SkyType.Dusk:
                        {
                            if (changeOnlyEmissionMap)
                            {
                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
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
                                            Debug.LogError($"Day material error on {meshRenderer.sharedMaterial.name}");
                                        }
                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
                                        }
                                        try
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_BaseMap", dayTexture);
                                        }
                                        catch
                                        {
                                            Debug.LogError($"Day material error on {meshRenderer.sharedMaterial.name}");
                                        }
                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("_BaseMap", dayTexture);
                                        break;
                                }
                            }
                        }
                            break;
                    }
                    break;
            }

            // Swap Colors
            switch (weatherType)
            {
                // The weather cases below return and end the method. Weathers without a case leave
                // this switch and fall into the sky switch that follows.
                case WeatherType.RedStorm:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = redSkyColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", redSkyColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", redSkyColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", redSkyColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);
                            break;
                    }
                    return;
                // GreenStorm and SameAsPrevious get night colors here while their texture follows
                // the sky. Example: GreenStorm at Day gives dayTexture with nightColor and
                // nightShadowColor.
                case WeatherType.Rain:
                case WeatherType.StormNoLightning:
                case WeatherType.GreenStorm:
                case WeatherType.SameAsPrevious:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = nightColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", nightColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", nightShadowColor);
                            break;
                    }
                    return;
            }
            // The sky switch uses the same color choices as the main variant: night colors for
            // Night and MoonLight, and dayShadowColor everywhere else.
            switch (skyType)
            {
                case SkyType.Night:
                case SkyType.MoonLight:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = nightColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", nightColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", nightShadowColor);
                            break;
                    }
                    break;
                case SkyType.Dawn:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = dawnColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", dawnColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", dawnColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dawnColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);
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
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", duskColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", duskColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);
                            break;
                    }
                    break;
                // Day and any other sky value get dayColor and, for RealToon, dayShadowColor.
                default:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = dayColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("_GlowColor", dayColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Differs from the others only in its groups. Rain, RedStorm and StormNoLightning force
        /// the night texture, while only RedStorm, Rain and SameAsPrevious override the sky colors.
        /// Example: StormNoLightning at Dusk gets nightTexture, if set, but duskColor with
        /// dayShadowColor.
        /// </summary>
        public void ChangeMatDaily7(SkyType skyType, WeatherType weatherType)
        {
            if (meshRenderer == null)
            {
                Debug.LogWarning($"Mesh Renderer missing on {gameObject.name}");
                return;
            }
            if(meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning($"No material set on {gameObject.name}");
                return;
            }
            // Swap textures
            switch (weatherType)
            {
                // Rain, RedStorm and StormNoLightning share the night texture branch;
                // StormLightning and GreenStorm fall to the sky-based choice.
                case WeatherType.Rain:
                case WeatherType.RedStorm:
                case WeatherType.StormNoLightning:
                {
                    if (nightTexture)
                    {
                        if (changeOnlyEmissionMap)
                        {
                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                        }
                        else
                        {
                            // As in the older variant, RealToon has no case here, so its textures
                            // stay unchanged.
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                    }
                                    meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                    break;
                            }
                        }
                    }
                }
                break;
                default:
                // Night and MoonLight take nightTexture, Day and Dusk take dayTexture, and Dawn
                // keeps whatever texture the material already has.
                switch (skyType)
                {
                    case SkyType.Night:
                    case SkyType.MoonLight:
                    {
                        if (nightTexture)
                        {
                            if (changeOnlyEmissionMap)
                            {
                                meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                            }
                            else
                            {
                                switch (matType)
                                {
                                    case MatType.None:
                                        try
                                        {
                                            meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                        }
                                        catch
                                        {
                                            Debug.LogError($"Night material error on {gameObject.name}");
                                        }
                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                        }
                                        
                                        meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("_BaseMap", nightTexture);
                                        break;
                                }
                            }
                        }
                    }
                    break;
                    // dayTexture is written unchecked here too; only the mainTexture and _BaseMap
                    // assignments are inside a try.
                    case SkyType.Day:
                    case SkyType.Dusk:
                    {
                        if (changeOnlyEmissionMap)
                        {
                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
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
                                        Debug.LogError($"Day material error on {meshRenderer.sharedMaterial.name}");
                                    }
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
                                    }
                                    try
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("_BaseMap", dayTexture);
                                    }
                                    catch
                                    {
                                        Debug.LogError($"Day material error on {meshRenderer.sharedMaterial.name}");
                                    }
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("_BaseMap", dayTexture);
                                    break;
                            }
                        }
                    }
                    break;
                }
                break;
            }

            // Swap Colors
            switch (weatherType)
            {
                // RedStorm ends the method with the red color and dayShadowColor, whatever the
                // sky.
                case WeatherType.RedStorm:
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:  
                        if(changeEmissionColor)
                        meshRenderer.sharedMaterial.SetColor("_GlowColor", redSkyColor);
                        else
                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", redSkyColor);                     
                        break;
                     case MatType.RealToon:  
                        meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);                         
                        break;
                }
                return;
                // StormNoLightning has no case here, so after taking the night texture above it
                // still falls through to the sky colors.
                case WeatherType.Rain:
                case WeatherType.SameAsPrevious:
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:  
                        if(changeEmissionColor)
                        meshRenderer.sharedMaterial.SetColor("_GlowColor", nightColor);
                        else
                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);                     
                        break;
                     case MatType.RealToon:  
                        meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightColor);
                        meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", nightShadowColor);                  
                        break;
                }
                return;
            }
            // Every weather without a case above, including StormLightning, GreenStorm and
            // StormNoLightning, gets its color from the sky here.
            switch (skyType)
            {
                case SkyType.Night:
                case SkyType.MoonLight:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = nightColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:  
                            if(changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_GlowColor", nightColor);
                            else
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);                     
                            break;
                         // RealToon at night pairs nightColor with nightShadowColor; all other
                         // skies below use dayShadowColor.
                         case MatType.RealToon:  
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", nightShadowColor);                  
                            break;
                    }
                    break;
                case SkyType.Dawn:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = dawnColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:  
                            if(changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_GlowColor", dawnColor);
                            else
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", dawnColor);                     
                            break;
                         case MatType.RealToon:  
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dawnColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);                  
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
                            if(changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_GlowColor", duskColor);
                            else
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);                     
                            break;
                         case MatType.RealToon:  
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", duskColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);           
                            break;
                    }
                    break;
                // Day and any other sky value not listed get dayColor.
                default:
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = dayColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:  
                            if(changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("_GlowColor", dayColor);
                            else
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);                     
                            break;
                        case MatType.RealToon:  
                            meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayColor);
                            meshRenderer.sharedMaterial.SetColor("_1st_ShadeColor", dayShadowColor);    
                            break;
                    }
                    break;
            }
        }
    }
}
