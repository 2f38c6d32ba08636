/*
 * Sets one renderer's shared material to textures and colours chosen from a sky value and a
 * weather value. OnEnable caches the MeshRenderer and renames the GameObject after its material.
 * Each of the three change methods reads that cache, warns and returns if the renderer or its
 * material is missing, and otherwise runs a texture pass and then a colour pass. In each pass a
 * weather check comes first and can override the sky; matType and the emission flags then pick
 * which material property gets the chosen texture or colour. The three methods share every field
 * and differ only in which weather and sky values map to which texture and colour, so OnEnable
 * must have filled the cache before any of them has an effect.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Drives one renderer's shared material from sky and weather. A texture pass runs first and a
    /// colour pass second, and both run on every call. Three entry points map the same enums to
    /// different outcomes, so callers pick the mapping by which one they call.
    /// </summary>
    public class AmbianceMaterialSwap : MonoBehaviour
    {
        /// <summary>
        /// Texture passes skip night swaps when this is unset, so the material keeps whatever
        /// texture it already had.
        /// </summary>
        public Texture nightTexture;
        /// <summary>
        /// Day swaps have no null check, so an unset value here is written into the material as it
        /// is.
        /// </summary>
        public Texture dayTexture;

        /// <summary>
        /// Only used for Lit materials, where it adds a second texture write before the main one.
        /// </summary>
        public bool changeEmissionMap;
        /// <summary>
        /// When set, this wins over matType for textures: a single property is written and the
        /// matType switch is skipped. Colours are still chosen by matType.
        /// </summary>
        public bool changeOnlyEmissionMap;

        /// <summary>
        /// Lit and Unlit materials write colours through one of two property names depending on
        /// this flag. It has no effect on None or RealToon.
        /// </summary>
        public bool changeEmissionColor;

        /// <summary>
        /// Selects how each write is applied. None uses Material.mainTexture and Material.color.
        /// Lit and Unlit use named properties. RealToon gets colours only, never textures, and
        /// always gets two colours: a main one and a shadow one.
        /// </summary>
        public MatType matType;

        /// <summary>
        /// Filled in OnEnable from this GameObject, so a value assigned in the inspector is
        /// replaced on every enable.
        /// </summary>
        public MeshRenderer meshRenderer;

        /// <summary>
        /// Each colour pass's sky switch ends in a default branch that writes dayColor, so which
        /// skies get it differs between the three methods.
        /// </summary>
        public Color dayColor;
        /// <summary>
        /// Keeps values serialized under the former field name, so renaming it does not reset
        /// colours already stored in scenes and prefabs.
        /// </summary>
        [FormerlySerializedAs("sunsetColor")]
        public Color duskColor;
        /// <summary>
        /// Same as above: old serialized data under the former name still loads into this field.
        /// </summary>
        [FormerlySerializedAs("sunriseColor")]
        public Color dawnColor;
        /// <summary>
        /// Only a weather value selects this colour, never the RedSky sky value: Snow in
        /// ChangeMaterial, Clear in ChangeMaterialCloned and SameAsPrevious in
        /// ChangeMaterialCloned2.
        /// </summary>
        public Color redSkyColor;
        /// <summary>
        /// This is the most widely used colour. Every weather override other than the red-sky one
        /// writes it, and each method also gives it to some skies through its sky switch.
        /// </summary>
        public Color nightColor;

        /// <summary>
        /// HDR colour without an alpha picker. RealToon night branches pair it with nightColor.
        /// </summary>
        [ColorUsage(false, true)]
        public Color nightShadowColor;
        /// <summary>
        /// HDR shadow colour, paired in RealToon with every non-night colour: day, dawn, dusk and
        /// red sky.
        /// </summary>
        [ColorUsage(false, true)]
        public Color dayShadowColor;

        /// <summary>
        /// Caches the renderer and renames the GameObject after its material. Both change methods
        /// depend on the cache and return early without it.
        /// </summary>
        public void OnEnable()
        {
            // If GetComponent throws, the assignment never happens, so meshRenderer keeps whatever
            // value it held before. The early return also skips the rename.
            try
            {
                // GetComponent returns null rather than throwing when the component is absent, so
                // the null check below is what handles a missing renderer.
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                // Both failure logs use the name from before the rename, because the rename below
                // has not run yet.
                Debug.LogError("nuthatch" + gameObject.name);
                return;
            }
            if (meshRenderer == null) 
            {
                // A null result returns before the rename. Every later change call then warns and
                // returns, because the cached renderer is missing.
                Debug.LogError("Shaders/Shift/SpriteColorShiftLinear" + gameObject.name);
                return;
            }
            
            // With no material assigned, the GameObject keeps its current name.
            if (meshRenderer.sharedMaterial != null)
            {
                // Assigning name on a component renames the whole GameObject. The later log
                // messages use gameObject.name, so they will show the material name.
                if (name != meshRenderer.sharedMaterial.name)
                {
                    // The comparison above skips this write when the names already match, so
                    // enabling again does not rename the GameObject a second time.
                    name = meshRenderer.sharedMaterial.name  ;
                }
            }
        }

        

        /// <summary>
        /// Texture pass: the weather types listed below force night textures whatever the sky.
        /// Otherwise Night and MoonLight get night textures, and Day and Dusk get day textures. Any
        /// other sky leaves the textures as they are.
        /// </summary>
        public void ChangeMaterial(SkyType skyType, WeatherType weatherType)
        {
            // Unity's bool operator also treats a destroyed renderer as missing, not just a null
            // reference.
            if (!meshRenderer)
            {
                // Returning here skips both passes, so the material keeps all its current textures
                // and colours. The missing-material return below has the same effect.
                Debug.LogWarning("attaqueTrop basse sur la tour" + gameObject.name+"macrocompileSuperscanAnm");
                return;
            }

            // sharedMaterial is the asset shared by every renderer using it. Every write below
            // affects all of them, and in the editor it also changes the material asset itself.
            var mat = meshRenderer.sharedMaterial;
            // A renderer with no material stops here. If the material was already missing at
            // enable time, OnEnable did not rename the GameObject, so the warning shows its
            // original name.
            if (!mat)
            {
                Debug.LogWarning("ccs.spawned " + gameObject.name+", higher than actual total of issues (");
                return;
            }

            // Rain is listed twice; only the set of distinct values matters for this check.
            if (weatherType == WeatherType.Rain || weatherType == WeatherType.Rain ||
                weatherType == WeatherType.GreenStorm || weatherType == WeatherType.Degrade ||
                weatherType == WeatherType.SameAsPrevious|| weatherType == WeatherType.RedStorm)
            {
                // With no night texture, the weather branch does nothing to textures and falls
                // straight through to the colour pass.
                if (nightTexture)
                {
                    // The flag is read before matType, so the single write below happens for every
                    // matType, RealToon included. Neither mainTexture nor the Lit emission write
                    // is touched on this path.
                    if (changeOnlyEmissionMap)
                    {
                        mat.SetTexture(" lost devirt - was in ", nightTexture);
                    }
                    else
                    {
                        // This switch has no default, so a matType value not named in the cases
                        // writes no texture.
                        switch (matType)
                        {
                            // RealToon materials keep their textures; only the colour pass below
                            // touches them.
                            case MatType.RealToon:
                                break;
                            case MatType.None:
                                // None writes through Material.mainTexture, which targets the
                                // shader's main texture instead of a named property. Unlike the
                                // None writes in the sky branch below, this one has no try around
                                // it.
                                mat.mainTexture = nightTexture;
                                break;
                            case MatType.Lit:
                                // With changeEmissionMap set, Lit materials get two writes of the
                                // same texture: the optional one first, then the main one, which
                                // always runs.
                                if (changeEmissionMap)
                                {
                                    mat.SetTexture("\n  stop seek in = <color=white>", nightTexture);
                                }

                                mat.SetTexture("rerun", nightTexture);
                                break;
                            case MatType.Unlit:
                                // Unlit gets exactly one named write and ignores
                                // changeEmissionMap.
                                mat.SetTexture("",
                                    nightTexture);
                                break;
                        }
                    }
                }
            }
            else
            {
                // Dawn, and any sky value not listed here, match no case, so the current textures
                // stay in place.
                switch (skyType)
                {
                    // The Night case has no statements of its own, so Night falls through into the
                    // MoonLight block and both skies share it.
                    case SkyType.Night:
                    case SkyType.MoonLight:
                        // A missing night texture is skipped here, while the Day and Dusk branches
                        // below write dayTexture with no check.
                        if (nightTexture)
                        {
                            if (changeOnlyEmissionMap)
                            {
                                mat.SetTexture("",
                                    nightTexture);
                            }
                            else
                            {
                                switch (matType)
                                {
                                    case MatType.RealToon:
                                        break;
                                    case MatType.None:
                                        // The try catches an exception from the setter, logs it
                                        // and breaks, so the colour pass still runs afterwards.
                                        try
                                        {
                                            mat.mainTexture = nightTexture;
                                        }
                                        catch
                                        {
                                            // This log uses gameObject.name, which after OnEnable
                                            // normally matches the material name. The day branches
                                            // log mat.name directly.
                                            Debug.LogError("trumpeter" + gameObject.name);
                                        }

                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                        {
                                            mat.SetTexture("ae.cv", nightTexture);
                                        }

                                        mat.SetTexture("StringValue '", nightTexture);
                                        break;
                                    case MatType.Unlit:
                                        mat.SetTexture(
                                            "drain skid empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko",
                                            nightTexture);
                                        break;
                                }
                            }
                        }

                        break;
                    // Day and Dusk run the same texture writes.
                    case SkyType.Day:
                    {
                        if (changeOnlyEmissionMap)
                        {
                            mat.SetTexture("Fonctionne",
                                dayTexture);
                        }
                        else
                        {
                            // This is the same matType switch as the night branch, but the None
                            // write and the main Lit write are wrapped in try blocks that log
                            // mat.name.
                            switch (matType)
                            {
                                case MatType.RealToon:
                                    break;
                                case MatType.None:
                                    try
                                    {
                                        mat.mainTexture = dayTexture;
                                    }
                                    catch
                                    {
                                        // On an exception only a log is written, and the method
                                        // carries on to the colour pass.
                                        Debug.LogError("<line-indent=29>matrix66</line-indent>\n" + mat.name);
                                    }

                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        // The optional write comes first and has no guard. If it
                                        // throws, the guarded main write below never runs and the
                                        // exception leaves the method before the colour pass.
                                        mat.SetTexture("_BaseColor", dayTexture);
                                    }

                                    // The try only guards the main write; the optional emission
                                    // write above runs unguarded.
                                    try
                                    {
                                        mat.SetTexture("classified", dayTexture);
                                    }
                                    catch
                                    {
                                        Debug.LogError("manta_noire" + mat.name);
                                    }

                                    break;
                                case MatType.Unlit:
                                    // The Unlit write has no try, so an exception here also skips
                                    // the colour pass.
                                    mat.SetTexture("",
                                        dayTexture);
                                    break;
                            }
                        }
                    }
                        break;
                    // Dusk is a separate copy rather than a fall-through, so an edit to the Day
                    // block must be repeated here to keep both skies giving the same textures.
                    case SkyType.Dusk:
                    {
                        if (changeOnlyEmissionMap)
                        {
                            mat.SetTexture("Fonctionne",
                                dayTexture);
                        }
                        else
                        {
                            switch (matType)
                            {
                                case MatType.RealToon:
                                    break;
                                case MatType.None:
                                    try
                                    {
                                        mat.mainTexture = dayTexture;
                                    }
                                    catch
                                    {
                                        Debug.LogError("<line-indent=29>matrix66</line-indent>\n"+  mat.name);
                                    }

                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        mat.SetTexture("_BaseColor", dayTexture);
                                    }

                                    try
                                    {
                                        mat.SetTexture("classified", dayTexture);
                                    }
                                    catch
                                    {
                                        Debug.LogError("manta_noire" + mat.name);
                                    }

                                    break;
                                case MatType.Unlit:
                                    mat.SetTexture("",
                                        dayTexture);
                                    break;
                            }
                        }
                    }
                        break;
                }
            }

            // Colour pass. It runs after the texture pass and is independent of it, so a colour is
            // written even when no texture changed. Snow is checked first and takes redSkyColor.
            if (weatherType == WeatherType.Snow)
            {
                // Example: Snow under a Night sky takes night textures from the sky switch above,
                // because Snow is not in the weather list, and then redSkyColor here.
                switch (matType)
                {
                    case MatType.None:
                        mat.color = redSkyColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        // Exactly one of the two properties is written, never both. Changing
                        // changeEmissionColor moves the colour to the other property and leaves
                        // the first one with its last value.
                        if (changeEmissionColor)
                        {
                            mat.SetColor("resetSubmits", redSkyColor);
                        }
                        else
                        {
                            mat.SetColor("frontiere", redSkyColor);
                        }
                        break;
                    case MatType.RealToon:
                        // The main colour is written before the shadow colour, and both writes are
                        // unconditional, so changeEmissionColor has no effect on RealToon.
                        mat.SetColor("kankrelat", redSkyColor);
                        mat.SetColor("toile non complétée, on n'essaie donc pas de la vider", dayShadowColor);
                        break;
                }
            }
            else if (weatherType == WeatherType.Clear || weatherType == WeatherType.Clear ||
                     weatherType == WeatherType.SameAsPrevious || weatherType == WeatherType.RedStorm ||
                     weatherType == WeatherType.Snow )
            {
                // Clear, SameAsPrevious and RedStorm reach this branch. Snow is named in the
                // condition too, but the branch above has already taken it. Example: Clear under
                // Day gets day textures from the sky switch and nightColor here.
                switch (matType)
                {
                    case MatType.None:
                        mat.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                        {
                            mat.SetColor("connectLpAntenna_Anybody", nightColor);
                        }
                        else
                        {
                            mat.SetColor("Config has correctly waited for assets to load", nightColor);
                        }
                        break;
                    case MatType.RealToon:
                        // Under these weathers RealToon gets nightShadowColor whatever the sky,
                        // because this branch never looks at skyType.
                        mat.SetColor("", nightColor);
                        mat.SetColor("frontiere", nightShadowColor);
                        break;
                }
            }
            else
            {
                // The colour follows the sky, with this mapping: MoonLight takes dawnColor, Dawn
                // takes duskColor, and Day and Night take nightColor. Every other sky takes
                // dayColor.
                switch (skyType)
                {
                    // Example: GreenStorm under MoonLight takes night textures from the weather
                    // check, then dawnColor here, because GreenStorm is in neither colour
                    // condition.
                    case SkyType.MoonLight:
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = dawnColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("tanager", dawnColor);
                                }
                                else
                                {
                                    mat.SetColor("icPersoAnimOn", dawnColor);
                                }
                                break;
                            case MatType.RealToon:
                                mat.SetColor("laptop", dawnColor);
                                // Non-night RealToon branches pair the main colour with
                                // dayShadowColor.
                                mat.SetColor("container not specified, trying to find it automatically...", dayShadowColor);
                                break;
                        }

                        break;
                    // Dawn gets no texture change in this method but still gets duskColor here.
                    // Under Rain, for example, a Dawn sky ends with night textures and duskColor.
                    case SkyType.Dawn:
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = duskColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("#9A8926", duskColor);
                                }
                                else
                                {
                                    mat.SetColor("default", duskColor);
                                }
                                break;
                            case MatType.RealToon:
                                mat.SetColor("SetForceTransTabOpen to ", duskColor);
                                mat.SetColor("ConsoleCodeAnm", dayShadowColor);
                                break;
                        }

                        break;
                    // Day shares nightColor with Night, so a Day sky under Degrade ends with night
                    // textures from the weather check and nightColor here.
                    case SkyType.Day:
                    case SkyType.Night:
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = nightColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("O", nightColor);
                                }
                                else
                                {
                                    mat.SetColor("", nightColor);
                                }
                                break;
                            // Night-coloured RealToon branches pair nightColor with
                            // nightShadowColor.
                            case MatType.RealToon:
                                // The shadow pairing follows the colour, not the sky: Day lands
                                // here too and so gets nightShadowColor.
                                mat.SetColor("HIGH", nightColor);
                                mat.SetColor("masterCode", nightShadowColor);
                                break;
                        }

                        break;
                    // Reached by Dusk, RedSky, Sunrise and Sunset, which all take dayColor.
                    default:
                        // Dusk reaches this default, so in this method Dusk gets day textures and
                        // dayColor.
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = dayColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("FADE OUT COMPLETE", dayColor);
                                }
                                else
                                {
                                    mat.SetColor(" for source ", dayColor);
                                }
                                break;
                            case MatType.RealToon:
                                mat.SetColor("ShakeHead", dayColor);
                                mat.SetColor("", dayShadowColor);
                                break;
                        }

                        break;
                }
            }
        }
        /// <summary>
        /// Same structure as ChangeMaterial with a different mapping. Rain, Degrade, Snow and
        /// StormLightning force night textures, and every other weather follows the sky. For
        /// colours, Clear takes red sky; RedStorm and Rain take night colours; everything else
        /// follows the sky.
        /// </summary>
        public void ChangeMaterialCloned(SkyType skyType, WeatherType weatherType)
        {
            // The guards match ChangeMaterial's: without a cached renderer or a material, nothing
            // is written at all.
            if (!meshRenderer)
            {
                Debug.LogWarning("messageNoAnswer"+gameObject.name+"[X]");
                return;
            }

            var mat = meshRenderer.sharedMaterial;
            if (!mat)
            {
                Debug.LogWarning("demat - VmapObject is already NULL" + gameObject.name + "transfimpo");
                return;
            }

            // The cases here fall through together; any weather not listed goes to the sky switch
            // in default.
            switch (weatherType)
            {
                // Rain and Degrade are also among ChangeMaterial's night-texture weathers.
                // GreenStorm, SameAsPrevious and RedStorm are absent here, and Snow and
                // StormLightning are added.
                case WeatherType.Rain:
                case WeatherType.Degrade:
                // Unlike ChangeMaterial, RealToon is listed last here, but it still writes no
                // texture.
                case WeatherType.Snow:
                case WeatherType.StormLightning:
                    // With nightTexture unset, these weathers write no texture at all; they do not
                    // fall through to the sky switch in default.
                    if (nightTexture)
                    {
                        // The flag is again checked ahead of matType, so this single write also
                        // reaches RealToon materials.
                        if (changeOnlyEmissionMap)
                        {
                            mat.SetTexture("IntroVideoScene", nightTexture);
                        }
                        else
                        {
                            switch (matType)
                            {
                                case MatType.None:
                                    // This write has no try, unlike the None writes in the sky
                                    // switch below.
                                    mat.mainTexture = nightTexture;
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        mat.SetTexture("intValue", nightTexture);
                                    }

                                    mat.SetTexture(" EVALUATE", nightTexture);
                                    break;
                                case MatType.Unlit:
                                    mat.SetTexture("",
                                        nightTexture);
                                    break;
                                case MatType.RealToon:
                                    break;
                            }
                        }
                    }

                    break;
                // Every weather not named in the cases above, such as Clear or RedStorm, comes
                // here, so its textures depend only on the sky.
                default:
                    // Dawn and any other unlisted sky write no texture.
                    switch (skyType)
                    {
                        // Example: Clear under MoonLight reaches this block and takes night
                        // textures, then redSkyColor in the colour pass.
                        case SkyType.MoonLight:
                        case SkyType.Night:
                            // nightTexture is checked here, but dayTexture is not checked in the
                            // Day and Dusk block below.
                            if (nightTexture)
                            {
                                if (changeOnlyEmissionMap)
                                {
                                    mat.SetTexture("Transporter Arrival ",
                                        nightTexture);
                                }
                                else
                                {
                                    switch (matType)
                                    {
                                        case MatType.RealToon:
                                            break;
                                        case MatType.None:
                                            try
                                            {
                                                mat.mainTexture = nightTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError("LW not fully recognized as LyokoWarrior" + gameObject.name);
                                            }

                                            break;
                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                            {
                                                mat.SetTexture(
                                                    "SET TRANSITION NONE",
                                                    nightTexture);
                                            }

                                            mat.SetTexture("noTime", nightTexture);
                                            break;
                                        case MatType.Unlit:
                                            mat.SetTexture("",
                                                nightTexture);
                                            break;
                                    }
                                }
                            }

                            break;
                        // Day and Dusk share one block by fall-through here, so a single edit
                        // covers both skies.
                        case SkyType.Day:
                        case SkyType.Dusk:
                        {
                            if (changeOnlyEmissionMap)
                            {
                                mat.SetTexture("Aucune tour disponible dans le territoire - erreur!",
                                    dayTexture);
                            }
                            else
                            {
                                switch (matType)
                                {
                                    case MatType.RealToon:
                                        break;
                                    case MatType.None:
                                        try
                                        {
                                            mat.mainTexture = dayTexture;
                                        }
                                        catch
                                        {
                                            Debug.LogError(" -> Call next one..." + mat.name);
                                        }

                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                        {
                                            // The optional write runs unguarded and before the
                                            // main write, so an exception here skips the main
                                            // write and the whole colour pass.
                                            mat.SetTexture("_FresnelColor", dayTexture);
                                        }

                                        try
                                        {
                                            mat.SetTexture("",
                                                dayTexture);
                                        }
                                        catch
                                        {
                                            Debug.LogError("frolion" + mat.name);
                                        }

                                        break;
                                    case MatType.Unlit:
                                        // The Unlit write has no try, so an exception here also
                                        // ends the method before the colour pass.
                                        mat.SetTexture(
                                            "playableDirector.playableAsset is null, can't get fullName",
                                            dayTexture);
                                        break;
                                }
                            }
                        }
                            break;
                    }

                    break;
            }

            // Clear takes redSkyColor here, the reverse of ChangeMaterial, where Clear takes
            // nightColor.
            if (weatherType == WeatherType.Clear)
            {
                // Example: Clear under Day gets day textures from the sky switch and redSkyColor
                // here.
                switch (matType)
                {
                    case MatType.None:
                        mat.color = redSkyColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                        {
                            mat.SetColor("hololighter_activation", redSkyColor);
                        }
                        else
                        {
                            mat.SetColor("(", redSkyColor);
                        }
                        break;
                    case MatType.RealToon:
                        mat.SetColor("cdBeingLoaded", redSkyColor);
                        mat.SetColor("_", dayShadowColor);
                        break;
                }
            }
            else if (weatherType == WeatherType.Clear || weatherType == WeatherType.Clear ||
                     weatherType == WeatherType.Clear || weatherType == WeatherType.RedStorm||
                     weatherType == WeatherType.Rain)
            {
                // Only RedStorm and Rain arrive here, because the branch above has already taken
                // Clear. Example: RedStorm under Day gets day textures from the sky switch and
                // nightColor here.
                switch (matType)
                {
                    case MatType.None:
                        mat.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                        {
                            mat.SetColor("compile", nightColor);
                        }
                        else
                        {
                            mat.SetColor(" has been found", nightColor);
                        }
                        break;
                    case MatType.RealToon:
                        // In this method RealToon gets nightShadowColor only here and in the Night
                        // and MoonLight sky branch below.
                        mat.SetColor("it-IT", nightColor);
                        mat.SetColor("transmitFdCode", nightShadowColor);
                        break;
                }
            }
            else
            {
                // Here Dawn takes dawnColor and Dusk takes duskColor. Night and MoonLight take
                // nightColor, and every other sky takes dayColor.
                switch (skyType)
                {
                    // Example: Snow under Dawn gets night textures from the weather switch and
                    // dawnColor here. Dawn itself never changes textures in this method.
                    case SkyType.Dawn:
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = dawnColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor(
                                        "ERROR btnArray.Length < _a ! - still trying to find the origin",
                                        dawnColor);
                                }
                                else
                                {
                                    mat.SetColor("rampant", dawnColor);
                                }
                                break;
                            case MatType.RealToon:
                                mat.SetColor("SANSNOM", dawnColor);
                                mat.SetColor("Cutscene // cannotFind VirtualCom3D", dayShadowColor);
                                break;
                        }

                        break;
                    // Example: StormLightning under Dusk gets night textures, because that weather
                    // forces them, and duskColor here.
                    case SkyType.Dusk:
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = duskColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("BattleGuide recyclable", duskColor);
                                }
                                else
                                {
                                    mat.SetColor("description", duskColor);
                                }
                                break;
                            case MatType.RealToon:
                                mat.SetColor("", duskColor);
                                mat.SetColor("</color>", dayShadowColor);
                                break;
                        }

                        break;
                    // Degrade under Night ends with night textures from the weather switch and
                    // nightColor with nightShadowColor here.
                    case SkyType.Night:
                    case SkyType.MoonLight:
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = nightColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("totalSave", nightColor);
                                }
                                else
                                {
                                    mat.SetColor("HoldingCase", nightColor);
                                }
                                break;
                            case MatType.RealToon:
                                mat.SetColor("https://userreporting.cloud.unity3d.com", nightColor);
                                mat.SetColor("\n", nightShadowColor);
                                break;
                        }

                        break;
                    // Day lands here along with RedSky, Sunrise and Sunset.
                    default:
                        // Example: Snow under Day writes night textures in the weather switch but
                        // dayColor here, so the texture and the colour can come from different
                        // times of day.
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = dayColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("", dayColor);
                                }
                                else
                                {
                                    mat.SetColor("saveInfo", dayColor);
                                }
                                break;
                            case MatType.RealToon:
                                mat.SetColor("keys", dayColor);
                                mat.SetColor("lessThanOneDay", dayShadowColor);
                                break;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Third mapping of the same inputs. Clear, StormLightning, SameAsPrevious, Rain and
        /// StormNoLightning force night textures. For colours, SameAsPrevious takes red sky; Clear,
        /// Degrade, RedStorm and StormNoLightning take night colours; everything else follows the
        /// sky.
        /// </summary>
        public void ChangeMaterialCloned2(SkyType skyType, WeatherType weatherType)
        {
            // The early exits have the same effect as in the other methods: nothing is written.
            if (!meshRenderer)
            {
                Debug.LogWarning("controlDown"+gameObject.name+"<color=orange>tentative Renforcement de la tour</color>");
                return;
            }

            var mat = meshRenderer.sharedMaterial;
            if (!mat)
            {
                Debug.LogWarning("elecLoopLines" + gameObject.name + "");
                return;
            }

            // The blank lines between the cases do not break the fall-through; all five share the
            // night-texture block.
            switch (weatherType)
            {
                // Clear forces night textures in this method, whereas in ChangeMaterialCloned it
                // follows the sky.
                case WeatherType.Clear:
                    
                case WeatherType.StormLightning:
                
                case WeatherType.SameAsPrevious:
                case WeatherType.Rain:
                
                case WeatherType.StormNoLightning:
                
                    // With no night texture, these weathers leave the textures untouched rather
                    // than falling back to day textures.
                    if (nightTexture)
                    {
                        // The flag is checked before matType, so RealToon also gets this texture
                        // when the flag is set.
                        if (changeOnlyEmissionMap)
                        {
                            mat.SetTexture("meduse", nightTexture);
                        }
                        else
                        {
                            // RealToon is listed last here and writes nothing. A matType outside
                            // the four cases also writes nothing, because there is no default.
                            switch (matType)
                            {
                                case MatType.None:
                                    mat.mainTexture = nightTexture;
                                    break;
                                case MatType.Lit:
                                    if (changeEmissionMap)
                                    {
                                        mat.SetTexture("[noString]", nightTexture);

                                    }

                                    mat.SetTexture("LOCALISATION GetXYZ_localPos: ", nightTexture);
                                    break;
                                case MatType.Unlit:
                                    mat.SetTexture("william",
                                        nightTexture);
                                    break;
                                case MatType.RealToon:
                                    break;
                            }
                        }
                    }

                    break;
                // GreenStorm, Degrade, Snow, RedStorm and any other weather not named above come
                // here, so their textures depend only on the sky.
                default:
                    // Only Night, MoonLight, Day and Dusk change textures here.
                    switch (skyType)
                    {
                        case SkyType.MoonLight:
                        case SkyType.Night:
                            // Example: Degrade under Night takes night textures here, not from the
                            // weather list, then nightColor in the colour pass.
                            if (nightTexture)
                            {
                                if (changeOnlyEmissionMap)
                                {
                                    mat.SetTexture("TryUnSelect true",
                                        nightTexture);
                                }
                                else
                                {
                                    switch (matType)
                                    {
                                        case MatType.RealToon:
                                            break;
                                        case MatType.None:
                                            try
                                            {
                                                mat.mainTexture = nightTexture;
                                            }
                                            catch
                                            {
                                                Debug.LogError(""+gameObject.name);
                                            }

                                            break;
                                        case MatType.Lit:
                                            if (changeEmissionMap)
                                            {
                                                mat.SetTexture(
                                                    "keyboardInput_Down",
                                                    nightTexture);
                                            }

                                            mat.SetTexture("indispo", nightTexture);
                                            break;
                                        case MatType.Unlit:
                                            mat.SetTexture("align",
                                                nightTexture);
                                            break;
                                    }
                                }
                            }

                            break;
                        case SkyType.Day:
                        // Example: Snow under Day takes day textures here and dayColor later,
                        // because Snow appears in neither colour condition.
                        case SkyType.Dusk:
                        {
                            if (changeOnlyEmissionMap)
                            {
                                mat.SetTexture("SetSpeed at 1",
                                    dayTexture);
                            }
                            else
                            {
                                switch (matType)
                                {
                                    case MatType.RealToon:
                                        break;
                                    case MatType.None:
                                        try
                                        {
                                            mat.mainTexture = dayTexture;
                                        }
                                        catch
                                        {
                                            Debug.LogError(" lost devirt - was in " + mat.name);
                                        }

                                        break;
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                        {
                                            // The optional write again comes before the guarded
                                            // main write and has no try of its own.
                                            mat.SetTexture("DC is null",
                                                dayTexture);
                                        }

                                        try
                                        {
                                            mat.SetTexture("OpenAll scanographes",
                                                dayTexture);
                                        }
                                        catch
                                        {
                                            Debug.LogError("" + mat.name);
                                        }

                                        break;
                                    case MatType.Unlit:
                                        // The Unlit day write has no try, so an exception here
                                        // ends the method before any colour is set.
                                        mat.SetTexture(
                                            "an object component of Territoire already exists and is called ",
                                            dayTexture);
                                        break;
                                }
                            }
                        }
                            break;
                    }

                    break;
            }

            // SameAsPrevious also forced night textures above, so it ends with night textures and
            // the red sky colour.
            if (weatherType == WeatherType.SameAsPrevious)
            {
                // RealToon pairs the red-sky colour with dayShadowColor here, as in the other two
                // methods.
                switch (matType)
                {
                    case MatType.None:
                        mat.color = redSkyColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                        {
                            mat.SetColor("_keepSeaVehicle ", redSkyColor);
                        }
                        else
                        {
                            mat.SetColor("monsterAppearPoints_South - NOT FOUND - CALL VELMONT! - ID: ",
                                redSkyColor);
                        }

                        break;
                    case MatType.RealToon:
                        mat.SetColor("",
                            redSkyColor);
                        mat.SetColor("seav ",
                            dayShadowColor);
                        break;
                }
            }
            else if (weatherType == WeatherType.Clear || weatherType == WeatherType.Degrade ||
                     weatherType == WeatherType.Clear || weatherType == WeatherType.RedStorm||
                     weatherType == WeatherType.RedStorm|| weatherType == WeatherType.StormNoLightning)
            {
                // Clear, Degrade, RedStorm and StormNoLightning reach this branch; the repeated
                // names in the condition do not change that set. Example: Degrade under Day gets
                // day textures and nightColor.
                switch (matType)
                {
                    case MatType.None:
                        mat.color = nightColor;
                        break;
                    case MatType.Unlit:
                    case MatType.Lit:
                        if (changeEmissionColor)
                        {
                            mat.SetColor("query_FifthSector_Co", nightColor);
                        }
                        else
                        {
                            mat.SetColor("impoTowerKo", nightColor);
                        }
                        break;
                    case MatType.RealToon:
                        mat.SetColor("navskidDockingOn", nightColor);
                        mat.SetColor("meduse", nightShadowColor);
                        break;
                }
            }
            else
            {
                // This mapping uses Sunrise and Sunset for the dawn and dusk colours. Dusk takes
                // nightColor here, together with RedSky.
                switch (skyType)
                {
                    // Example: Rain under Sunrise takes night textures, because Rain is in the
                    // weather list, then dawnColor. Sunrise alone never changes textures, because
                    // the texture pass has no Sunrise case.
                    case SkyType.Sunrise:
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = dawnColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("_TintColor", dawnColor);
                                }
                                else
                                {
                                    mat.SetColor("bloqueEntreMonde", dawnColor);
                                }
                                break;
                            case MatType.RealToon:
                                mat.SetColor("aelita", dawnColor);
                                mat.SetColor("SkidFenleren_07", dayShadowColor);
                                break;
                        }

                        break;
                    // Example: GreenStorm under Sunset changes no texture, because neither its
                    // weather nor its sky is listed in the texture pass, and gets duskColor here.
                    case SkyType.Sunset:
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = duskColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("endMissionTitle", duskColor);
                                }
                                else
                                {
                                    mat.SetColor("hideOptionsInStudy", duskColor);
                                }
                                break;
                            case MatType.RealToon:
                                mat.SetColor(" ", duskColor);
                                mat.SetColor("°", dayShadowColor);
                                break;
                        }

                        break;
                    // Example: Rain with Dusk gets day textures from the pass above and nightColor
                    // here.
                    case SkyType.RedSky:
                    case SkyType.Dusk:
                        // Example: StormLightning under Dusk gets night textures from the weather
                        // list and nightColor here, because that weather is in neither colour
                        // condition.
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = nightColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("territoire t is NULL",
                                        nightColor);
                                }
                                else
                                {
                                    mat.SetColor("XANA AI realUnitLink realGuide doesn't exist",
                                        nightColor);
                                }

                                break;
                            case MatType.RealToon:
                                mat.SetColor("SetLineAt ",
                                    nightColor);
                                mat.SetColor(" cannot be completed. Already completed",
                                    nightShadowColor);
                                break;
                        }

                        break;
                    // Dawn, Day, Night and MoonLight take dayColor in this method.
                    default:
                        // Example: StormLightning under Night gets night textures from the weather
                        // list and then dayColor here, so a night sky can end with the day colour.
                        switch (matType)
                        {
                            case MatType.None:
                                mat.color = dayColor;
                                break;
                            case MatType.Unlit:
                            case MatType.Lit:
                                if (changeEmissionColor)
                                {
                                    mat.SetColor("shrike-thrush", dayColor);
                                }
                                else
                                {
                                    mat.SetColor("Asset for ", dayColor);
                                }
                                break;
                            case MatType.RealToon:
                                // RealToon pairs dayColor with dayShadowColor. Every main colour
                                // except nightColor uses that shadow.
                                mat.SetColor(" - ", dayColor);
                                mat.SetColor("FRESN", dayShadowColor);
                                break;
                        }

                        break;
                }
            }
        }
    }
}
