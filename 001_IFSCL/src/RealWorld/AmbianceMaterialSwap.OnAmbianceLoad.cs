/*
 * Retints and retextures the material of one MeshRenderer to suit a sky type and a weather type
 * given by the caller. OnAmbianceLoad and ApplyAmbiance each run the same two stages, but they
 * test different sets of weather values. The first stage swaps in nightTexture or dayTexture, and
 * the second picks one of the colour fields; in both, matType and the change flags choose which
 * material property is written. Both methods write to meshRenderer.sharedMaterial, so every
 * renderer using that material sees the change. OnEditModeStart or OnEditModeStart2 (or an
 * Inspector assignment) must fill meshRenderer first; otherwise the ambiance methods log a warning
 * and return.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Holds per-object ambiance settings set in the Inspector; no Unity message method appears
    /// here, so every method runs only when something else calls it.
    /// </summary>
    public class AmbianceMaterialSwap : MonoBehaviour
    {
        /// <summary>
        /// Used for night skies, and for some weather values, in the texture stage; if it is unset,
        /// that part of the texture stage does nothing.
        /// </summary>
        public Texture nightTexture;
        /// <summary>
        /// Used for Day and Dusk skies in the texture stage, where it is written without first
        /// checking that it is set.
        /// </summary>
        public Texture dayTexture;
        /// <summary>
        /// Read only for MatType.Lit in the texture stage, where it adds a second SetTexture call
        /// before the usual one.
        /// </summary>
        public bool changeEmissionMap;
        /// <summary>
        /// When true, the texture stage writes one texture property and skips the matType switch
        /// entirely, so changeEmissionMap has no effect.
        /// </summary>
        public bool changeOnlyEmissionMap;
        /// <summary>
        /// Read only for MatType.Lit and MatType.Unlit in the colour stage, where it chooses which
        /// of two colour properties receives the colour.
        /// </summary>
        public bool changeEmissionColor;
        /// <summary>
        /// Picks the branch in every switch: None uses the material's built-in mainTexture and
        /// color, Lit and Unlit use named properties, and RealToon gets two colours (main and
        /// shadow) but never a texture.
        /// </summary>
        public MatType matType;
        /// <summary>
        /// Both ambiance methods stop with a warning when this is unset or destroyed, because
        /// Unity's bool conversion treats a destroyed object as false.
        /// </summary>
        public MeshRenderer meshRenderer;
        public Color dayColor;
        /// <summary>
        /// FormerlySerializedAs lets data saved under the old field name still load into this
        /// field.
        /// </summary>
        [FormerlySerializedAs("sunsetColor")] public Color duskColor;
        /// <summary>
        /// FormerlySerializedAs lets data saved under the old field name still load into this
        /// field.
        /// </summary>
        [FormerlySerializedAs("sunriseColor")] public Color dawnColor;
        /// <summary>
        /// redSkyColor is used only for WeatherType.SameAsPrevious; nightColor is used for night
        /// skies and for the weather sets that override the sky.
        /// </summary>
        public Color redSkyColor, nightColor;
        /// <summary>
        /// HDR colours without alpha, written only to the RealToon second colour property;
        /// dayShadowColor pairs with the day, dawn, dusk and red-sky colours, and nightShadowColor
        /// pairs with nightColor.
        /// </summary>
        [ColorUsage(false, true)] public Color nightShadowColor, dayShadowColor;

        /// <summary>
        /// Runs the texture stage and then the colour stage. Each stage first checks the weather
        /// value and falls back to the sky value. Example: (Dusk, Clear) sets nightTexture, because
        /// Clear is in the texture weather set, then sets duskColor, because Clear matches neither
        /// colour weather test.
        /// </summary>
        public void OnAmbianceLoad(SkyType skyType, WeatherType weatherType)
        {
            // Both guards return before any write, so an object without a renderer or material
            // keeps whatever look it already had.
            if (!meshRenderer)
            {
                Debug.LogWarning("stringValue" + gameObject.name + " HIDE");
                return;
            }
            
            if (!meshRenderer.sharedMaterial)
            {
                Debug.LogWarning("{0:00}" + gameObject.name + "IFSCL");
                return;
            }
            
            // In the texture stage these four weather values force the night texture whatever the
            // sky; SameAsPrevious is not among them, so for that value the texture still follows
            // the sky.
            if (weatherType is WeatherType.Rain or WeatherType.RedStorm or WeatherType.Snow or WeatherType.Clear)
            {
                // When nightTexture is unset, these weather values leave the texture unchanged and
                // do not fall back to the sky branch.
                if (nightTexture)
                {
                    // Choose the right texture based on material type.
                    if (changeOnlyEmissionMap)
                        meshRenderer.sharedMaterial.SetTexture("winter", nightTexture);
                    else
                        switch (matType)
                        {
                            // MatType.None writes the material's main texture through
                            // Material.mainTexture rather than a named property.
                            case MatType.None:
                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                break;

                            // Lit may write the texture twice: once to an extra property when
                            // changeEmissionMap is set, then always to the base property.
                            case MatType.Lit:
                                if (changeEmissionMap)
                                    meshRenderer.sharedMaterial.SetTexture("textDiaryFile of UUID ", nightTexture);
                                meshRenderer.sharedMaterial.SetTexture("\n", nightTexture);
                                break;

                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("CutsceneManager cannot SetAndPlay EMPTY CUTSCENE", nightTexture);
                                break;

                            // RealToon is matched here only so that it explicitly does nothing;
                            // the sky branch below has no RealToon case, with the same result.
                            case MatType.RealToon:
                                break;
                        }
                }
            }
            // Otherwise, choose based on skytype.
            else
                switch (skyType)
                {
                    // Dawn, and any sky value not listed in this switch, leaves the texture
                    // untouched; only the colour stage below reacts to it.
                    case SkyType.MoonLight or SkyType.Night:
                        // if RealToon is selected, you're out of luck. Sorry.
                        if (nightTexture)
                        {
                            // Choose the right texture based on material type.
                            if (changeOnlyEmissionMap)
                                meshRenderer.sharedMaterial.SetTexture("montpellier", nightTexture);
                            else
                                switch (matType)
                                {
                                    case MatType.None:
                                        // Only the None branch is wrapped in try/catch, which logs
                                        // the object's name and lets the colour stage still run.
                                        try
                                        {
                                            meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                        }
                                        catch
                                        {
                                            Debug.LogError("indispoVersion" + gameObject.name);
                                        }

                                        break;

                                    // As in the weather branch, Lit writes an optional extra
                                    // texture and then the base one.
                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                            meshRenderer.sharedMaterial.SetTexture("chargement des options dans le jeu", nightTexture);
                                        meshRenderer.sharedMaterial.SetTexture("REBOOT/ CloseAllPRG", nightTexture);
                                        break;

                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("lyokoconnect", nightTexture);
                                        break;
                                }
                        }

                        break;

                    // Dusk counts as day here for textures, yet it has its own colour case further
                    // down, so a dusk object gets dayTexture together with duskColor.
                    case SkyType.Day or SkyType.Dusk:
                        // Choose the right texture based on material type.
                        if (changeOnlyEmissionMap)
                        {
                            // dayTexture is applied unconditionally here, unlike the night branch,
                            // which checks nightTexture first.
                            meshRenderer.sharedMaterial.SetTexture("_Interpolation", dayTexture);
                        }
                        else
                            switch (matType)
                            {
                                // A failure here is logged with the material's name rather than
                                // the GameObject's name.
                                case MatType.None:
                                    try
                                    {
                                        meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                    }
                                    catch
                                    {
                                        Debug.LogError("scyphozoa is alone against more than one warrior or has at least one ally, so she should act" + meshRenderer.sharedMaterial.name);
                                    }

                                    break;

                                case MatType.Lit:
                                    if (changeEmissionMap)
                                        meshRenderer.sharedMaterial.SetTexture("targetUnreacheable", dayTexture);
                                    // Only the base texture write is guarded; if the optional
                                    // emission write throws, the exception leaves the method.
                                    try
                                    {
                                        meshRenderer.sharedMaterial.SetTexture("%\n", dayTexture);
                                    }
                                    catch
                                    {
                                        Debug.LogError("failed" + meshRenderer.sharedMaterial.name);
                                    }

                                    break;

                                // Unlit writes one texture property and ignores changeEmissionMap.
                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("{0:00}", dayTexture);
                                    break;
                            }

                        break;
                }

            // The colour stage always runs after the texture stage. SameAsPrevious is tested
            // first, so it always gets redSkyColor whatever the sky.
            if (weatherType == WeatherType.SameAsPrevious)
            {
                // Each colour switch has the same shape: None sets Material.color, Lit and Unlit
                // share one branch that picks a property by changeEmissionColor, and RealToon sets
                // a main colour plus a shadow colour.
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;

                    case MatType.Lit or MatType.Unlit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("", redSkyColor);
                        else
                            meshRenderer.sharedMaterial.SetColor("voix", redSkyColor);
                        break;

                    // The red sky pairs with dayShadowColor, not nightShadowColor.
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("actionAlreadyPerformed", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("StartMaterialisation SKIDBLADNIR", dayShadowColor);
                        break;
                }
            }
            // Choose according to weather.
            else if (weatherType is WeatherType.Rain or WeatherType.Snow or WeatherType.Storm or WeatherType.RedStorm or WeatherType.StormLightning)
            {
                // These stormy or precipitation values override the sky and always give
                // nightColor. Example: (Day, Snow) gets nightColor, while its texture, since Snow
                // is in the texture set, is nightTexture when one is set.
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;

                    case MatType.Lit or MatType.Unlit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("adnRedAnim", nightColor);
                        else
                            meshRenderer.sharedMaterial.SetColor("degroupage et regroupage réussi en 2/2 - un groupe s'est séparé pour attaquer la tour, l'autre pour attaquer les LG proches", nightColor);
                        break;

                    // The night colour pairs with nightShadowColor, the only pairing besides the
                    // Night or MoonLight sky case that uses it.
                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("560", nightColor);
                        meshRenderer.sharedMaterial.SetColor("backwardx", nightShadowColor);
                        break;
                }
            }
            // Choose the right color according to sky.
            else
                switch (skyType)
                {
                    // Reached only when the weather matched neither colour test; in this method
                    // Clear and StormNoLightning fall through to here.
                    case SkyType.Dawn:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = dawnColor;
                                break;

                            case MatType.Lit or MatType.Unlit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("secondes", dawnColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor("", dawnColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("terrestre", dawnColor);
                                meshRenderer.sharedMaterial.SetColor("RealPlayer", dayShadowColor);
                                break;
                        }

                        break;

                    // Dusk has its own colour here, even though the texture stage groups it with
                    // Day.
                    case SkyType.Dusk:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = duskColor;
                                break;

                            case MatType.Lit or MatType.Unlit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("Network.UpdateInMilliseconds", duskColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor("replikasMap3D = ok", duskColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("spurfowl", duskColor);
                                meshRenderer.sharedMaterial.SetColor("AudioManager.FixedUpdate", dayShadowColor);
                                break;
                        }

                        break;

                    // Gives the same result as the stormy weather branch: nightColor with
                    // nightShadowColor for RealToon.
                    case SkyType.Night or SkyType.MoonLight:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = nightColor;
                                break;

                            case MatType.Lit or MatType.Unlit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("Open", nightColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor("DelayedLaunch CANCEL", nightColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("load started: MenuScene", nightColor);
                                meshRenderer.sharedMaterial.SetColor("grey", nightShadowColor);
                                break;
                        }

                        break;

                    // Covers Day and any other sky value not named above, so an unlisted sky gets
                    // day colours.
                    default:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = dayColor;
                                break;

                            case MatType.Lit or MatType.Unlit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor(" was transitioning ", dayColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor(" MoveBack_OnEndTurn", dayColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("skidDataCompromised", dayColor);
                                meshRenderer.sharedMaterial.SetColor("started", dayShadowColor);
                                break;
                        }

                        break;
                }
        }

        /// <summary>
        /// Caches this GameObject's MeshRenderer, then renames the GameObject to match its material
        /// so it can be told apart in the hierarchy. It runs only when called, and ApplyAmbiance
        /// and OnAmbianceLoad depend on the reference it stores.
        /// </summary>
        public void OnEditModeStart()
        {
            try
            {
                // On failure the catch logs and returns early, leaving meshRenderer as it was
                // before the call.
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                Debug.LogError(" -" + gameObject.name);
                return;
            }

            // A GameObject without a MeshRenderer gives a null reference; logging and returning
            // here keeps the rename below from dereferencing it.
            if (!meshRenderer)
            {
                Debug.LogError(" " + gameObject.name);
                return;
            }

            // On a component, name reads and writes the GameObject's name; the inequality test
            // skips the assignment when the names already match.
            if (meshRenderer.sharedMaterial != null && name != meshRenderer.sharedMaterial.name) name = meshRenderer.sharedMaterial.name;
        }

        /// <summary>
        /// Performs the same steps as OnEditModeStart; only the logged text differs.
        /// </summary>
        public void OnEditModeStart2()
        {
            try
            {
                meshRenderer = GetComponent<MeshRenderer>();
            }
            catch
            {
                Debug.LogError(" " + gameObject.name);
                return;
            }

            if (!meshRenderer)
            {
                Debug.LogError("AUDIO_EN" + gameObject.name );
                return;
            }

            // Same rename rule: it runs only when a shared material exists and its name differs
            // from the GameObject's name.
            if (meshRenderer.sharedMaterial != null && name != meshRenderer.sharedMaterial.name) name = meshRenderer.sharedMaterial.name;
        }

        /// <summary>
        /// Same two-stage pass as OnAmbianceLoad, but with different weather sets. Example: (Dusk,
        /// Clear) sets dayTexture, because Clear is not in this texture set, and then nightColor,
        /// because Clear is in this colour weather set, the opposite of OnAmbianceLoad for the same
        /// inputs.
        /// </summary>
        public void ApplyAmbiance(SkyType skyType, WeatherType weatherType)
        {
            if (!meshRenderer)
            {
                Debug.LogWarning("n" + gameObject.name + "towerPod_");
                return;
            }

            if (!meshRenderer.sharedMaterial)
            {
                Debug.LogWarning("" + gameObject.name + "Try finding exchange line ");
                return;
            }

            // Here SameAsPrevious forces the night texture, so together with the colour stage it
            // gives nightTexture with redSkyColor.
            if (weatherType is WeatherType.Rain or WeatherType.StormNoLightning or WeatherType.SameAsPrevious)
            {
                // When nightTexture is unset, these weather values change no texture and do not
                // fall back to dayTexture.
                if (nightTexture)
                {
                    // Choose the right texture based on material type.
                    if (changeOnlyEmissionMap)
                        meshRenderer.sharedMaterial.SetTexture("noLgFoundToDoSkidTransfer", nightTexture);
                    else
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                break;

                            case MatType.Lit:
                                if (changeEmissionMap)
                                    meshRenderer.sharedMaterial.SetTexture("GAIN AP POUR ", nightTexture);
                                meshRenderer.sharedMaterial.SetTexture("PLAYERNAME", nightTexture);
                                break;

                            case MatType.Unlit:
                                meshRenderer.sharedMaterial.SetTexture("macrocode", nightTexture);
                                break;
                        }
                }
            }
            // Otherwise, choose based on skytype.
            else
                switch (skyType)
                {
                    // The night branch matches OnAmbianceLoad's night branch except for property
                    // names and log text; RealToon again has no case and gets no texture.
                    case SkyType.Night or SkyType.MoonLight:
                        if (nightTexture)
                        {
                            if (changeOnlyEmissionMap)
                                meshRenderer.sharedMaterial.SetTexture("elevatorLocked", nightTexture);
                            else
                                switch (matType)
                                {
                                    case MatType.None:
                                        try
                                        {
                                            meshRenderer.sharedMaterial.mainTexture = nightTexture;
                                        }
                                        catch
                                        {
                                            Debug.LogError(" " + gameObject.name);
                                        }

                                        break;

                                    case MatType.Lit:
                                        if (changeEmissionMap)
                                            meshRenderer.sharedMaterial.SetTexture("", nightTexture);
                                        meshRenderer.sharedMaterial.SetTexture("RazAttaqueTour", nightTexture);
                                        break;

                                    case MatType.Unlit:
                                        meshRenderer.sharedMaterial.SetTexture("mcode", nightTexture);
                                        break;
                                }
                        }

                        break;

                    // Dusk is again grouped with Day for textures; dayTexture is written without a
                    // null check.
                    case SkyType.Day or SkyType.Dusk:
                        if (changeOnlyEmissionMap)
                        {
                            meshRenderer.sharedMaterial.SetTexture("...", dayTexture);
                        }
                        else
                            switch (matType)
                            {
                                case MatType.None:
                                    try
                                    {
                                        meshRenderer.sharedMaterial.mainTexture = dayTexture;
                                    }
                                    catch
                                    {
                                        Debug.LogError("UserReportingClient.Update" + meshRenderer.sharedMaterial.name);
                                    }

                                    break;

                                case MatType.Lit:
                                    if (changeEmissionMap)
                                        meshRenderer.sharedMaterial.SetTexture("Turn", dayTexture);
                                    try
                                    {
                                        meshRenderer.sharedMaterial.SetTexture(" it has been already playing during this second", dayTexture);
                                    }
                                    catch
                                    {
                                        Debug.LogError("($1)$2" + meshRenderer.sharedMaterial.name);
                                    }

                                    break;

                                case MatType.Unlit:
                                    meshRenderer.sharedMaterial.SetTexture("I", dayTexture);
                                    break;
                            }

                        break;
                }

            // SameAsPrevious is checked before the weather set below, so it never reaches
            // nightColor even though it shares the night texture.
            if (weatherType == WeatherType.SameAsPrevious)
            {
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = redSkyColor;
                        break;

                    case MatType.Lit or MatType.Unlit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("couldn't find BattleGuide from: ", redSkyColor);
                        else
                            meshRenderer.sharedMaterial.SetColor(", there's no enough energy compared to save state", redSkyColor);
                        break;

                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("???", redSkyColor);
                        meshRenderer.sharedMaterial.SetColor("cloneSelect", dayShadowColor);
                        break;
                }
            }
            // Choose according to weather.
            else if (weatherType is WeatherType.Clear or WeatherType.StormNoLightning or WeatherType.StormLightning)
            {
                // StormNoLightning appears in both this set and the texture set, so it gets the
                // night texture and nightColor. Rain is only in the texture set, so its colour
                // follows the sky.
                switch (matType)
                {
                    case MatType.None:
                        meshRenderer.sharedMaterial.color = nightColor;
                        break;

                    case MatType.Lit or MatType.Unlit:
                        if (changeEmissionColor)
                            meshRenderer.sharedMaterial.SetColor("TeleportToObject.ToLower()", nightColor);
                        else
                            meshRenderer.sharedMaterial.SetColor("telephones", nightColor);
                        break;

                    case MatType.RealToon:
                        meshRenderer.sharedMaterial.SetColor("matisse", nightColor);
                        meshRenderer.sharedMaterial.SetColor("_", nightShadowColor);
                        break;
                }
            }
            // Choose the right color according to sky.
            else
                switch (skyType)
                {
                    // Reached for weather values in neither colour test, such as Rain, Snow or
                    // RedStorm in this method.
                    case SkyType.Dawn:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = dawnColor;
                                break;

                            case MatType.Lit or MatType.Unlit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("tunnel hasn't been found", dawnColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor("elevator", dawnColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("sps_AelitaPapers_france", dawnColor);
                                meshRenderer.sharedMaterial.SetColor("tpout", dayShadowColor);
                                break;
                        }

                        break;

                    // A Dusk sky here gets dayTexture from the texture stage and duskColor from
                    // this case, unless the weather overrode either one.
                    case SkyType.Dusk:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = duskColor;
                                break;

                            case MatType.Lit or MatType.Unlit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("LOC_Room", duskColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor(" ", duskColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("VolumeMusicGroup_Safe", duskColor);
                                meshRenderer.sharedMaterial.SetColor("TRYRemove itemRef", dayShadowColor);
                                break;
                        }

                        break;

                    // Night and MoonLight share one case, which sets nightColor and, for RealToon,
                    // nightShadowColor.
                    case SkyType.Night or SkyType.MoonLight:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = nightColor;
                                break;

                            case MatType.Lit or MatType.Unlit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("<color=white>display confirm | hasClickedToStart:</color> ", nightColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor("incorrectValue", nightColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("</color> ", nightColor);
                                meshRenderer.sharedMaterial.SetColor("BitmapContent/Spritesheet/AP_PV_AnimBitmap", nightShadowColor);
                                break;
                        }

                        break;

                    // Catches Day and any sky value not named above; RealToon pairs dayColor with
                    // dayShadowColor.
                    default:
                        switch (matType)
                        {
                            case MatType.None:
                                meshRenderer.sharedMaterial.color = dayColor;
                                break;

                            case MatType.Lit or MatType.Unlit:
                                if (changeEmissionColor)
                                    meshRenderer.sharedMaterial.SetColor("visuelVmap_Destroy", dayColor);
                                else
                                    meshRenderer.sharedMaterial.SetColor("capteur", dayColor);
                                break;

                            case MatType.RealToon:
                                meshRenderer.sharedMaterial.SetColor("jeremy", dayColor);
                                meshRenderer.sharedMaterial.SetColor("monitor", dayShadowColor);
                                break;
                        }

                        break;
                }
        }
    }
}
