/*
 * Swaps textures and colors on the shared material of a GameObject's MeshRenderer to match a sky
 * type and a weather type. Awake caches the renderer and renames the GameObject after its
 * material. After that, ChangeMaterial is called from outside whenever the sky or the weather
 * changes. Each call makes two passes over the same material: a texture pass that picks
 * nightTexture or dayTexture, then a color pass that picks one of the serialized colors. The
 * matType field and the three bool flags decide which shader properties each pass writes, so one
 * component can drive several kinds of material.
 */
using UnityEngine;
using UnityEngine.Serialization;
using IFSCL.RealWorld;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Holds per-object settings read by ChangeMaterial; the only state set at runtime is
    /// meshRenderer and the GameObject's name, both in Awake.
    /// </summary>
    public class AmbianceMaterialSwap : MonoBehaviour
    {
        /// <summary>
        /// nightTexture is used for Night and MoonLight skies and for both storm weathers. The
        /// Unity bool test on it fails when it is unassigned or destroyed, and then those branches
        /// write no texture.
        /// </summary>
        public Texture nightTexture;
        public Texture dayTexture;

        /// <summary>
        /// Read only in the MatType.Lit texture branch; when set, the same texture also goes to
        /// "_EmissionMap" before "_MainTex" is written.
        /// </summary>
        public bool changeEmissionMap;
        /// <summary>
        /// When true, the texture pass ignores matType and changeEmissionMap and writes only the
        /// emissive map; the color pass is not affected.
        /// </summary>
        public bool changeOnlyEmissionMap;
        /// <summary>
        /// For Unlit and Lit, sends the chosen color to "_EmissionColor" instead of "_Color"; None
        /// and RealToon ignore this flag.
        /// </summary>
        public bool changeEmissionColor;

        /// <summary>
        /// None writes the material's generic mainTexture and color. Lit and Unlit write named
        /// properties. RealToon gets no texture at all, only "_MainColor" and "_2nd_ShadeColor".
        /// </summary>
        public MatType matType;

        /// <summary>
        /// Public, but Awake overwrites it with this GameObject's own MeshRenderer, so a value set
        /// in the inspector does not survive Awake.
        /// </summary>
        public MeshRenderer meshRenderer;

        /// <summary>
        /// Used for Day, Dusk and any sky not matched earlier under Clear, SameAsPrevious or
        /// GreenStorm, and for Day and Dusk under other non-storm weathers.
        /// </summary>
        public Color dayColor;
        /// <summary>
        /// The attribute lets values saved under the older field name load into this one. duskColor
        /// is applied when the sky is Dawn in any non-storm weather.
        /// </summary>
        [FormerlySerializedAs("sunsetColor")]
        public Color duskColor;
        /// <summary>
        /// Applied only for MoonLight with Clear, SameAsPrevious or GreenStorm; MoonLight under any
        /// other non-storm weather gets nightColor instead.
        /// </summary>
        [FormerlySerializedAs("sunriseColor")]
        public Color dawnColor;
        /// <summary>
        /// Applied on every storm call, whatever the sky type.
        /// </summary>
        public Color redSkyColor;

        /// <summary>
        /// Used for Night in every non-storm weather, and for MoonLight outside the Clear,
        /// SameAsPrevious and GreenStorm group.
        /// </summary>
        public Color nightColor;
        /// <summary>
        /// ColorUsage(false, true) hides alpha and opens the HDR picker, so channel values above 1
        /// can be stored. The color is written only to RealToon's "_2nd_ShadeColor" when the night
        /// color is chosen.
        /// </summary>
        [ColorUsage(false, true)]
        public Color nightShadowColor;
        /// <summary>
        /// RealToon's shade color in every case that does not use nightColor, storms included.
        /// </summary>
        [ColorUsage(false, true)]
        public Color dayShadowColor;

        /// <summary>
        /// Caches the renderer and renames the GameObject; if it fails, meshRenderer stays null and
        /// every later ChangeMaterial call only logs a warning.
        /// </summary>
        private void Awake()
        {
            try //Catching ERROR Below
            {
                // GetComponent returns null when no MeshRenderer is present, so the usual missing
                // case reaches the null check below; the catch handles only a thrown exception.
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                Debug.LogError("Please Check : " + gameObject.name);
                // Returning here skips the rename, so the GameObject keeps its own name.
                return;
            }

            if (meshRenderer == null)
            {
                Debug.LogError("AMS Error : No Mesh Renderer component attached on GO : " + gameObject.name);
                return;
            }

            // name is the GameObject's name here. After the rename, log messages that print
            // gameObject.name show the material's name.
            if (meshRenderer.sharedMaterial != null)
            {
                if (name != meshRenderer.sharedMaterial.name)
                { 
                    name = meshRenderer.sharedMaterial.name; 
                }
            }
        }

        /// <summary>
        /// Passes SameAsPrevious, which goes to the default texture branch and joins Clear and
        /// GreenStorm in the color pass, so the sky type alone decides the result.
        /// </summary>
        public void ChangeMaterial(SkyType skyType)
        {
            WeatherType weatherType = WeatherType.SameAsPrevious;
            ChangeMaterial(skyType, weatherType);
        }

        /// <summary>
        /// Runs the texture pass and then the color pass. Example: sky Dawn, weather
        /// SameAsPrevious, matType Lit, changeEmissionColor false. The texture switch has no Dawn
        /// case, so textures are left as they are. The color pass reaches the Dawn case and sets
        /// "_Color" to duskColor.
        /// </summary>
        public void ChangeMaterial(SkyType skyType, WeatherType weatherType)
        {
            // Both guards log and return before any write. Past them, every write goes to
            // sharedMaterial, so each renderer that shares this material asset changes too.
            if (meshRenderer == null)
            {
                Debug.LogWarning("AMS Error : No Mesh Renderer component attached on GO : " + gameObject.name);
                return;
            }
            if (meshRenderer.sharedMaterial == null)
            {
                Debug.LogWarning("AMS Error : No Material attached on GO : " + gameObject.name);
                return;
            }

            // Either storm weather applies the night texture whatever the sky type is; every other
            // weather value falls to default and is decided by skyType.
            switch (weatherType)
            {
                case WeatherType.StormLightning:
                case WeatherType.StormNoLightning:
                    {
                        if (nightTexture)
                        {
                            // When only the emission map is swapped, the main texture and matType
                            // are ignored. The storm, night and day branches all use
                            // "_EmissiveColorMap" as the property name, so every swap writes the
                            // same shader property.
                            if (changeOnlyEmissionMap)
                            {
                                meshRenderer.sharedMaterial.SetTexture("_EmissiveColorMap", nightTexture);
                            }
                            else
                            {
                                switch (matType)
                                {
                                    case MatType.None:
                                        // mainTexture refers to whichever property the material's
                                        // shader marks as its main texture.
                                        meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                        }
                                        // On Lit, "_MainTex" is always written once the
                                        // emission-only flag is off; the emission map is an extra
                                        // write.
                                        meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("_MainTex", nightTexture);
                                        break;
                                    case MatType.RealToon:
                                        // RealToon materials keep their textures; only their
                                        // colors change in the color pass.
                                        break;
                                }
                            }
                        }
                        break;
                    }
                default:
                    {
                        // Only Night, MoonLight, Day and Dusk have cases, so Dawn and any other
                        // sky leave the textures unchanged while the color pass still runs.
                        switch (skyType)
                        {
                            case SkyType.Night:
                            case SkyType.MoonLight:
                                {
                                    if (nightTexture)
                                    {
                                        if (changeOnlyEmissionMap)
                                        {
                                            meshRenderer.sharedMaterial.SetTexture("_EmissiveColorMap", nightTexture);
                                        }
                                        else
                                        {
                                            switch (matType)
                                            {
                                                case MatType.None:
                                                    // Any exception from the assignment is logged with
                                                    // the GameObject's name, and the method carries on
                                                    // to the color pass.
                                                    try
                                                    {
                                                        meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                                    }
                                                    catch
                                                    {
                                                        Debug.LogError("No Night texture on object : " + gameObject.name);
                                                    }
                                                    break;
                                                case MatType.Lit:
                                                    if (changeEmissionMap)
                                                    {
                                                        meshRenderer.sharedMaterial.SetTexture("_EmissionMap", nightTexture);
                                                    }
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
                            case SkyType.Day:
                            case SkyType.Dusk:
                                {
                                    // No test of dayTexture comes before this branch, unlike the
                                    // night branch, so what dayTexture holds is written as is.
                                    if (changeOnlyEmissionMap)
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("_EmissiveColorMap", dayTexture);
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
                                                    // Logs the material's name rather than the
                                                    // GameObject's; after Awake these are the same
                                                    // unless either was renamed later.
                                                    Debug.LogError("No Day Texture on object : " + meshRenderer.sharedMaterial.name);
                                                }
                                                break;
                                            case MatType.Lit:
                                                if (changeEmissionMap)
                                                {
                                                    meshRenderer.sharedMaterial.SetTexture("_EmissionMap", dayTexture);
                                                }
                                                try
                                                {
                                                    // Only the "_MainTex" write is inside the try; an
                                                    // exception from the "_EmissionMap" write above is
                                                    // not caught here.
                                                    meshRenderer.sharedMaterial.SetTexture("_MainTex", dayTexture);
                                                } 
                                                catch
                                                {
                                                    Debug.LogError("No Day Texture on object : " + meshRenderer.sharedMaterial.name);
                                                }
                                                break;
                                            case MatType.Unlit:
                                                meshRenderer.sharedMaterial.SetTexture("_MainTex", dayTexture);
                                                break;
                                            case MatType.RealToon:
                                                break;
                                        }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
            }

            // Color part
            if (weatherType == WeatherType.StormLightning || weatherType == WeatherType.StormNoLightning)
            {
                // Storms set redSkyColor whatever the sky type. For RealToon, the day shade color
                // is paired with it, even at night.
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                        {
                            meshRenderer.sharedMaterial.SetColor("_EmissionColor", redSkyColor);
                        }
                        else
                        {
                            meshRenderer.sharedMaterial.SetColor("_Color", redSkyColor);
                        }
                        break;
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("_MainColor", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
                        break;
                }
            }
            else if(weatherType == WeatherType.Clear || weatherType == WeatherType.SameAsPrevious || weatherType == WeatherType.GreenStorm)
            {
                // Within Clear, SameAsPrevious and GreenStorm: MoonLight takes dawnColor, Dawn
                // takes duskColor, Night takes nightColor, and Day, Dusk or anything else takes
                // dayColor. Example: MoonLight with matType None sets the material color to
                // dawnColor.
                switch (skyType)
                {
                    case SkyType.MoonLight:
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dawnColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", dawnColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_Color", dawnColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("_MainColor", dawnColor);
                                    // MoonLight here keeps the day shade color; only the Night
                                    // case below uses nightShadowColor.
                                    meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
                                    break;
                            }
                            break;
                        }
                    case SkyType.Dawn:
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = duskColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_Color", duskColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("_MainColor", duskColor);
                                    // Dawn uses the day shade color, as every case other than
                                    // night does.
                                    meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
                                    break;
                            }
                            break;
                        }
                    case SkyType.Night:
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
                                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("_MainColor", nightColor);
                                    // In this group, only Night writes nightShadowColor.
                                    meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightShadowColor);
                                    break;
                            }
                            break;
                        }
                    // Catches Day, Dusk and any sky value that the cases above do not match, so
                    // every sky gets some color in this weather group.
                    default:
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dayColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_Color", dayColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("_MainColor", dayColor);
                                    meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
                                    break;
                            }
                            break;
                        }

                }
            }
            else
            {
                // Any weather that is neither a storm nor in the group above ends up here. Night
                // and MoonLight share nightColor. There is no default case, so a sky value not
                // listed leaves the colors unchanged.
                switch (skyType)
                {
                    case SkyType.Night:
                    case SkyType.MoonLight:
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
                                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", nightColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("_MainColor", nightColor);
                                    // Both Night and MoonLight use nightShadowColor here, whereas
                                    // the group above gives MoonLight the day shade color.
                                    meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", nightShadowColor);
                                    break;
                            }
                            break;
                        }
                    case SkyType.Day:
                    // Day and Dusk share dayColor here, the same result the default case gives
                    // them in the group above.
                    case SkyType.Dusk:
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dayColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", dayColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_Color", dayColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("_MainColor", dayColor);
                                    meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
                                    break;
                            }
                            break;
                        }
                    // Dawn maps to duskColor in both non-storm groups, so a Dawn result does not
                    // depend on which of them the weather falls into.
                    case SkyType.Dawn:
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = duskColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_EmissionColor", duskColor);
                                    }
                                    else
                                    {
                                        meshRenderer.sharedMaterial.SetColor("_Color", duskColor);
                                    }
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("_MainColor", duskColor);
                                    meshRenderer.sharedMaterial.SetColor("_2nd_ShadeColor", dayShadowColor);
                                    break;
                            }
                            break;
                        }
                }
            }
        }
    }

}
