/*
 * Swaps the texture and tint of one MeshRenderer's shared material so they match a sky phase and a
 * weather state, using colours and textures set in this component's inspector fields. SwapMats or
 * SwapExt is called with a SkyType and a WeatherType. Each first picks a night or day texture from
 * the weather, or from the sky phase when the weather doesn't decide it, then picks a colour the
 * same way, and writes both through the slots that matType and the change flags select. The two
 * methods share every field but map weather and sky values to textures and colours differently.
 * meshRenderer must be assigned, in the inspector or by GetMeshAttached or GetMeshImagesAttached,
 * before a swap does more than log a warning.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Holds no runtime state apart from the serialized fields below. Every swap writes straight to
    /// meshRenderer.sharedMaterial, so every renderer that uses the same material asset shows the
    /// new texture and colour, not just this object.
    /// </summary>
    public class AmbianceMaterialSwap : MonoBehaviour
    {
        #region Public Variables

        /// <summary>
        /// nightTexture is applied only when it is assigned; a null value leaves the current
        /// texture in place. dayTexture is written on day phases without that check, so a null
        /// dayTexture is passed on to the material as it is.
        /// </summary>
        public Texture nightTexture, dayTexture;

        /// <summary>
        /// Used only when matType is Lit: the texture goes into an extra material slot before the
        /// main Lit texture slot. It has no effect for None, Unlit or RealToon.
        /// </summary>
        public bool changeEmissionMap = false;

        /// <summary>
        /// When true, the whole matType switch is skipped and only one texture property is written.
        /// This is the only way a RealToon material receives a texture, because the RealToon cases
        /// below do nothing.
        /// </summary>
        public bool changeOnlyEmissionMap = false;

        /// <summary>
        /// Used only for Lit and Unlit materials, choosing which of two colour properties gets the
        /// tint. None always uses material.color, and RealToon always sets a colour and a shadow
        /// colour.
        /// </summary>
        public bool changeEmissionColor = false;

        /// <summary>
        /// Selects how each texture and colour is written. None uses the Material.mainTexture and
        /// Material.color shortcuts; Lit, Unlit and RealToon go through named shader properties.
        /// </summary>
        public MatType matType;

        /// <summary>
        /// Must be non-null and have a sharedMaterial, or both swap methods stop after logging a
        /// warning. The two Get methods can fill it from the same GameObject.
        /// </summary>
        public MeshRenderer meshRenderer;

        /// <summary>
        /// Tint for phases that no other rule claims, which fall to the default branch of the sky
        /// switch in both swap methods.
        /// </summary>
        public Color dayColor;
        /// <summary>
        /// The FormerlySerializedAs attribute loads values stored under the serialized name
        /// sunsetColor into this field, so scenes and prefabs saved with that name keep their
        /// colour.
        /// </summary>
        [FormerlySerializedAs("sunsetColor")]
        public Color duskColor;
        /// <summary>
        /// Loads values stored under the serialized name sunriseColor. SwapMats applies this on
        /// Sunrise, while SwapExt applies it on Midnight.
        /// </summary>
        [FormerlySerializedAs("sunriseColor")]
        public Color dawnColor;
        /// <summary>
        /// redSkyColor is used only for GreenStorm weather. nightColor covers the storm and weather
        /// cases that override the sky phase, as well as the evening and night phases.
        /// </summary>
        public Color redSkyColor, nightColor;

        // only for realtoon shaders
        [ColorUsage(false, true)]
        public Color nightShadowColor;
        /// <summary>
        /// HDR picker without alpha, like the night shadow colour above. Besides daytime phases, it
        /// is also the shadow colour that RealToon materials get during GreenStorm.
        /// </summary>
        [ColorUsage(false, true)]
        public Color dayShadowColor;

        #endregion

        #region Public Functions

        /// <summary>
        /// Applies textures and then colours for the given sky and weather. The texture step and
        /// the colour step are separate, so a call can pair a night texture with a day colour.
        /// Example: RedStorm, Sunset, matType None. RedStorm is in the first weather group, so
        /// mainTexture becomes nightTexture if it is assigned. RedStorm is not GreenStorm and is
        /// not in the second colour list, so the sky switch picks Sunset and material.color becomes
        /// duskColor.
        /// </summary>
        public void SwapMats(SkyType skyType, WeatherType weatherType)
        {
            // Unity's null check, which also fails for a renderer that has been destroyed. Both
            // guards only log a warning, so a missing renderer or material never throws here.
            if (!meshRenderer)
            {
                Debug.LogWarning("" + gameObject.name + " ");
            }
            else if (!meshRenderer.sharedMaterial)
            {
                Debug.LogWarning("GENERATE NEW TIME MARKER xanaIsAttacking" + gameObject.name + "maze");
            }
            else
            {
                // STORMS
                switch (weatherType)
                {
                    // These weather values force the night texture whatever the sky phase is. Any
                    // other weather value falls to the default branch and is decided by skyType.
                    case WeatherType.RedStorm:
                    case WeatherType.SameAsPrevious:
                    case WeatherType.GreenStorm:
                    case WeatherType.Clear:
                    case WeatherType.Rain:
                    {
                        // Skipped when nightTexture is null, which keeps whatever texture the
                        // material already has.
                        if (nightTexture)
                        {
                            if (changeOnlyEmissionMap)
                                meshRenderer.sharedMaterial.SetTexture("Saving user report to disk.", nightTexture);
                            else
                            {
                                // There is no RealToon case here, so RealToon materials receive no
                                // texture in this branch unless changeOnlyEmissionMap is set.
                                switch (matType)
                                {
                                    case MatType.None:
                                        meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                        break;
                                    case MatType.Lit:
                                        // The optional extra slot is written first, then the main
                                        // Lit slot, so with the flag on both slots end up holding
                                        // the same texture.
                                        if (changeEmissionMap)
                                            meshRenderer.sharedMaterial.SetTexture("locateMode = ", nightTexture);
                                        meshRenderer.sharedMaterial.SetTexture("Sprite/SpriteColorRampMask", nightTexture);
                                        break;
                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("tower couldn't be found on direct virt fromLyokoTeam value", nightTexture);
                                        break;
                                }
                            }

                        }

                        break;
                    }
                    // Reached only for weather values not listed above. Here the sky phase
                    // decides: Night and LateNight get the night texture, Day and MidDay get the
                    // day texture, and any other phase leaves the texture unchanged.
                    default:
                        switch (skyType)
                        {
                            // NIGHT
                            case SkyType.Night:
                            case SkyType.LateNight:
                            {
                                // Same null guard as the weather branch, so a night phase without
                                // a night texture changes nothing.
                                if (nightTexture)
                                {
                                    if (changeOnlyEmissionMap)
                                        meshRenderer.sharedMaterial.SetTexture("destination", nightTexture);
                                    else
                                    {
                                        switch (matType)
                                        {
                                            // RealToon is listed explicitly so that it takes no
                                            // texture. Its look is driven only by the colour step
                                            // further down.
                                            case MatType.RealToon: break;
                                            case MatType.None:
                                                // Failure to set mainTexture is caught and logged
                                                // with the GameObject name, and the method goes on
                                                // to the colour step.
                                                try
                                                {
                                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                                }
                                                catch
                                                {
                                                    Debug.LogError("LOC START: CRDv " + gameObject.name);
                                                }

                                                break;
                                            case MatType.Lit:
                                                if (changeEmissionMap)
                                                    meshRenderer.sharedMaterial.SetTexture("authorDESCR", nightTexture);
                                                meshRenderer.sharedMaterial.SetTexture("navskidY", nightTexture);
                                                break;
                                            case MatType.Unlit:
                                                meshRenderer.sharedMaterial.SetTexture(" failed", nightTexture);
                                                break;
                                        }
                                    }



                                }

                                break;
                            }
                            // DAY
                            case SkyType.Day:
                            // The day branch doesn't check dayTexture, so a null value is written
                            // into the chosen slot.
                            case SkyType.MidDay:
                            {
                                // The emission-only path applies to every matType, RealToon
                                // included.
                                if (changeOnlyEmissionMap)
                                    meshRenderer.sharedMaterial.SetTexture("_EmissionColor", dayTexture);
                                else
                                {
                                    switch (matType)
                                    {
                                        case MatType.RealToon: break;
                                        case MatType.None:
                                            // If setting the texture fails, the error is logged
                                            // with the material's name rather than the
                                            // GameObject's.
                                            try
                                            {
                                                meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError("missing autoClosePrefab link" + meshRenderer.sharedMaterial.name);
                                            }

                                            break;
                                        case MatType.Lit:
                                            // Only the main slot write is wrapped in try/catch; a
                                            // failure in the optional slot write is not caught
                                            // here.
                                            if (changeEmissionMap)
                                                meshRenderer.sharedMaterial.SetTexture("", dayTexture);
                                            try
                                            {
                                                meshRenderer.sharedMaterial.SetTexture("", dayTexture);
                                            }
                                            catch
                                            {
                                                Debug.LogError("load " + meshRenderer.sharedMaterial.name);
                                            }
                                            break;
                                        case MatType.Unlit:
                                            meshRenderer.sharedMaterial.SetTexture("createNewProfile", dayTexture);
                                            break;
                                    }
                                }

                                break;
                            }
                        }

                        break;
                }

                // The colour step is decided again from the weather, without regard to which
                // texture branch ran above. GreenStorm takes the red sky tint first.
                if (weatherType == WeatherType.GreenStorm)
                {
                    switch (matType)
                    {
                        case MatType.None:
                            // For RealToon, the red tint is paired with dayShadowColor.
                            meshRenderer.sharedMaterial.color = redSkyColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("\n[W1]<color=red>reload structure...</color>", redSkyColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("fenlerenInUse", redSkyColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor(" ", redSkyColor);
                            meshRenderer.sharedMaterial.SetColor("agenda_activitySlot_none", dayShadowColor);
                            break;
                    }
                }
                else if (weatherType == WeatherType.Clear || weatherType == WeatherType.Rain || weatherType == WeatherType.StormLightning || weatherType == WeatherType.SameAsPrevious || weatherType == WeatherType.GreenStorm)
                {
                    // Reached for Clear, Rain, StormLightning and SameAsPrevious. These take
                    // nightColor whatever the sky phase is, and RealToon also gets
                    // nightShadowColor.
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = nightColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("cannotSaveWhileMacroEdit", nightColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("overview", nightColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("Set LatitudeLongitude ", nightColor);
                            meshRenderer.sharedMaterial.SetColor("autosps", nightShadowColor);
                            break;
                    }
                }
                else
                {
                    // Only weather values outside both lists reach this point, for example
                    // RedStorm or StormNoLightning. The tint then follows the sky phase.
                    switch (skyType)
                    {
                        // Phases without their own case, such as Day, MidDay, Night or LateNight,
                        // get dayColor and the day shadow colour.
                        default:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dayColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                        meshRenderer.sharedMaterial.SetColor("scanner", dayColor);
                                    else
                                        meshRenderer.sharedMaterial.SetColor("balletsystem", dayColor);
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("aucun point disponible proche de ", dayColor);
                                    meshRenderer.sharedMaterial.SetColor("decrease charactersBeingSpawned onDestroy", dayShadowColor);
                                    break;
                            }
                            break;
                        // Sunrise maps to dawnColor. RealToon keeps the day shadow colour.
                        case SkyType.Sunrise:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dawnColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                        meshRenderer.sharedMaterial.SetColor("U", dawnColor);
                                    else
                                        meshRenderer.sharedMaterial.SetColor(" envoyé : ", dawnColor);
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("clone", dawnColor);
                                    meshRenderer.sharedMaterial.SetColor("co shouldn't be null", dayShadowColor);
                                    break;
                            }
                            break;

                        // Sunset maps to duskColor, again with the day shadow colour for RealToon.
                        case SkyType.Sunset:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = duskColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                        meshRenderer.sharedMaterial.SetColor("cannotSaveWhileScannerIndivOpen", duskColor);
                                    else
                                        meshRenderer.sharedMaterial.SetColor("brambling", duskColor);
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("", duskColor);
                                    meshRenderer.sharedMaterial.SetColor("init", dayShadowColor);
                                    break;
                            }
                            break;

                        // Evening and Midnight are the only phases in this switch that use
                        // nightShadowColor. Night and LateNight fall to the default case and get
                        // day colours.
                        case SkyType.Evening:
                        case SkyType.Midnight:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = nightColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                        meshRenderer.sharedMaterial.SetColor(" ", nightColor);
                                    else
                                        meshRenderer.sharedMaterial.SetColor("Base.", nightColor);
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("skidCannotUndockGarageNoLw", nightColor);
                                    meshRenderer.sharedMaterial.SetColor("white", nightShadowColor);
                                    break;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills meshRenderer from this GameObject and renames the GameObject to match its shared
        /// material's name. If GetComponent throws, the exception is logged and the method returns,
        /// and meshRenderer keeps its previous value.
        /// </summary>
        public void GetMeshAttached()
        {
            try
            {
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                Debug.LogError("legacy opening method, not used for scanographe3D, use the complete 'direct/delay" + gameObject.name);
                return;
            }

            // A missing MeshRenderer only logs an error; meshRenderer is left null, and later
            // swaps will warn and do nothing.
            if (!meshRenderer)
                Debug.LogError(" " + gameObject.name);
            else
            {
                // The component's name is the GameObject's name, so this renames the object. The
                // comparison skips the assignment when the names already match, and an object
                // without a shared material keeps its name.
                if (meshRenderer.sharedMaterial)
                    if (name != meshRenderer.sharedMaterial.name)
                        name = meshRenderer.sharedMaterial.name;
            }
        }

        /// <summary>
        /// Runs the same steps as GetMeshAttached: finds the MeshRenderer, logs on failure, and
        /// renames the GameObject after its shared material. Only the logged messages differ.
        /// </summary>
        public void GetMeshImagesAttached()
        {
            try
            {
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                Debug.LogError("BitmapContent/Spritesheet/sps_gaugeL" + gameObject.name);
                return;
            }

            if (!meshRenderer)
                Debug.LogError("adnFrontiere" + gameObject.name);
            else
            {
                if (meshRenderer.sharedMaterial)
                    if (name != meshRenderer.sharedMaterial.name)
                        name = meshRenderer.sharedMaterial.name;
            }
        }

        /// <summary>
        /// Same two stages as SwapMats, with different groupings. Example: Rain, Day, matType Lit,
        /// changeEmissionMap true, changeEmissionColor false. Rain is in the texture weather list,
        /// so nightTexture, if assigned, goes into both Lit slots. Rain is neither GreenStorm nor
        /// in the second colour list, so the sky switch reaches its default case and dayColor is
        /// written through the colour property used when changeEmissionColor is false.
        /// </summary>
        public void SwapExt(SkyType skyType, WeatherType weatherType)
        {
            // Uses the same guards as SwapMats: without a renderer or material the call only logs.
            if (!meshRenderer)
            {
                Debug.LogWarning("LOC_Scanners" + gameObject.name + "S3");
            }
            else if (!meshRenderer.sharedMaterial)
            {
                Debug.LogWarning("skidNotReady" + gameObject.name + "<mark=#F0000040><color=#FF8493>");
            }
            else
            {
                // STORMS
                if (weatherType == WeatherType.Clear || weatherType == WeatherType.Clear || weatherType == WeatherType.Rain || weatherType == WeatherType.RedStorm || weatherType == WeatherType.Clear || weatherType == WeatherType.StormLightning)

                {
                    // Reached for Clear, Rain, RedStorm and StormLightning, which take the night
                    // texture regardless of sky. GreenStorm, SameAsPrevious and StormNoLightning
                    // are sent to the sky switch instead.
                    if (nightTexture)
                    {
                        // Emission-only mode writes a single property and bypasses matType, so a
                        // RealToon material can get a texture only through this path.
                        if (changeOnlyEmissionMap)
                            meshRenderer.sharedMaterial.SetTexture("arrete d'harceler", nightTexture);
                        else
                        {
                            // Unlike the matching switch in SwapMats, RealToon is listed here
                            // explicitly as taking no texture.
                            switch (matType)
                            {
                                case MatType.RealToon: break;
                                case MatType.None:
                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                        meshRenderer.sharedMaterial.SetTexture("BitmapContent/Spritesheet/TransitionElements", nightTexture);
                                    meshRenderer.sharedMaterial.SetTexture("noname", nightTexture);
                                    break;
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("saltator", nightTexture);
                                    break;
                            }
                        }

                    }


                }

                else
                {

                    // Only Night, LateNight, MidDay and Day change the texture. Phases such as
                    // Sunrise, Dusk or Evening leave it as it is.
                    switch (skyType)
                    {
                        // NIGHT
                        case SkyType.Night:
                        case SkyType.LateNight:
                            {

                                // Without a nightTexture, night phases leave the texture
                                // unchanged.
                                if (nightTexture)
                                {
                                    if (changeOnlyEmissionMap)
                                        meshRenderer.sharedMaterial.SetTexture(" is loc - on désactive les RT cam des éléments toujours actifs du sc", nightTexture);
                                    else
                                    {
                                        switch (matType)
                                        {
                                            case MatType.RealToon: break;
                                            case MatType.None:
                                                try
                                                {
                                                    meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                                }
                                                catch
                                                {
                                                    Debug.LogError("FdMcodeStructureIdle" + gameObject.name);
                                                }

                                                break;
                                            case MatType.Lit:
                                                if (changeEmissionMap)
                                                    meshRenderer.sharedMaterial.SetTexture(" -  ", nightTexture);
                                                meshRenderer.sharedMaterial.SetTexture("xana_spectreAnmLoop", nightTexture);

                                                break;
                                            case MatType.Unlit:
                                                meshRenderer.sharedMaterial.SetTexture("content", nightTexture);
                                                break;
                                        }
                                    }
                                }

                                break;
                            }
                        // DAY
                        case SkyType.MidDay:
                        case SkyType.Day:
                            {
                                // As in SwapMats, the day branch writes dayTexture without a null
                                // check.
                                if (changeOnlyEmissionMap)
                                    meshRenderer.sharedMaterial.SetTexture("noTowerSelected", dayTexture);
                                else
                                {
                                    // Both the mainTexture write and the main Lit slot write are
                                    // wrapped so that a failure is logged with the material's name
                                    // and the colour step still runs.
                                    switch (matType)
                                    {
                                        case MatType.RealToon: break;
                                        case MatType.None:
                                            try
                                            {
                                                meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError("mode" + meshRenderer.sharedMaterial.name);
                                            }

                                            break;
                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                                meshRenderer.sharedMaterial.SetTexture("attaqueTrop basse sur le coeur", dayTexture);
                                            try
                                            {
                                                meshRenderer.sharedMaterial.SetTexture("0000.00", dayTexture);
                                            }
                                            catch
                                            {
                                                Debug.LogError("territoireVmap" + meshRenderer.sharedMaterial.name);
                                            }

                                            break;
                                        case MatType.Unlit:
                                            meshRenderer.sharedMaterial.SetTexture("keyboardInput_Right", dayTexture);
                                            break;
                                    }
                                }



                                break;
                            }
                    }
                }

                // The colour step again looks only at the weather first. GreenStorm gets the red
                // tint, with dayShadowColor for RealToon.
                if (weatherType == WeatherType.GreenStorm)
                {
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = redSkyColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor(" --- ", redSkyColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("ParticleSystem.Update", redSkyColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("RevertToOriginalPos ", redSkyColor);
                            meshRenderer.sharedMaterial.SetColor("emergentCodeAnm", dayShadowColor);
                            break;
                    }
                }
                else if (weatherType == WeatherType.StormNoLightning || weatherType == WeatherType.Clear || weatherType == WeatherType.RedStorm || weatherType == WeatherType.GreenStorm || weatherType == WeatherType.RedStorm)
                {
                    // Reached for StormNoLightning, Clear and RedStorm. These take nightColor, and
                    // RealToon also gets nightShadowColor. Unlike in SwapMats, Rain,
                    // StormLightning and SameAsPrevious fall through to the sky switch.
                    switch (matType)
                    {
                        case MatType.None:
                            meshRenderer.sharedMaterial.color = nightColor;
                            break;
                        case MatType.Unlit:
                        case MatType.Lit:
                            if (changeEmissionColor)
                                meshRenderer.sharedMaterial.SetColor("ResetCountdown not yet supported for this type of item", nightColor);
                            else
                                meshRenderer.sharedMaterial.SetColor("</color>\n", nightColor);
                            break;
                        case MatType.RealToon:
                            meshRenderer.sharedMaterial.SetColor("_Color", nightColor);
                            meshRenderer.sharedMaterial.SetColor(" - ", nightShadowColor);
                            break;
                    }
                }
                else
                {
                    // The phase mapping differs from SwapMats: here Midnight uses dawnColor,
                    // Sunrise uses duskColor, and Dusk and Evening use nightColor.
                    switch (skyType)
                    {
                        // Midnight is tinted with dawnColor and keeps the day shadow colour on
                        // RealToon materials.
                        case SkyType.Midnight:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dawnColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                        meshRenderer.sharedMaterial.SetColor("guan", dawnColor);
                                    else
                                        meshRenderer.sharedMaterial.SetColor("powerplant", dawnColor);
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("#AD0E00", dawnColor);
                                    meshRenderer.sharedMaterial.SetColor("Food", dayShadowColor);
                                    break;
                            }
                            break;

                        // Sunrise is tinted with duskColor, not dawnColor, and keeps the day
                        // shadow colour.
                        case SkyType.Sunrise:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = duskColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                        meshRenderer.sharedMaterial.SetColor("", duskColor);
                                    else
                                        meshRenderer.sharedMaterial.SetColor("Fx_Transporter_Prefab", duskColor);
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("EndAnimVirt Step Alternatif 2/2 OK", duskColor);
                                    meshRenderer.sharedMaterial.SetColor("no enough energy on recreating seaVehicle, there's an issue in save data loading", dayShadowColor);
                                    break;
                            }
                            break;

                        // Dusk and Evening are the only phases in this switch that use the night
                        // colour and the night shadow colour. Night and LateNight fall to the
                        // default case.
                        case SkyType.Dusk:
                        case SkyType.Evening:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = nightColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                        meshRenderer.sharedMaterial.SetColor("A", nightColor);
                                    else
                                        meshRenderer.sharedMaterial.SetColor("_MainColor", nightColor);
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("dgk", nightColor);
                                    meshRenderer.sharedMaterial.SetColor("", nightShadowColor);
                                    break;
                            }
                            break;
                        // Every other phase, including Day, Night and LateNight, gets dayColor and
                        // dayShadowColor.
                        default:
                            switch (matType)
                            {
                                case MatType.None:
                                    meshRenderer.sharedMaterial.color = dayColor;
                                    break;
                                case MatType.Unlit:
                                case MatType.Lit:
                                    if (changeEmissionColor)
                                        meshRenderer.sharedMaterial.SetColor("execution comCard ", dayColor);
                                    else
                                        meshRenderer.sharedMaterial.SetColor("ReadmeScene", dayColor);
                                    break;
                                case MatType.RealToon:
                                    meshRenderer.sharedMaterial.SetColor("", dayColor);
                                    meshRenderer.sharedMaterial.SetColor("---", dayShadowColor);
                                    break;
                            }
                            break;
                    }
                }
            }



        }



        #endregion
    }
}
