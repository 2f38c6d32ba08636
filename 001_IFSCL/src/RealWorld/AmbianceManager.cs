/*
 * Drives the real-world lighting ambiance from a current sky and weather pair. SetAmbiance stores
 * that pair and maps it to a reference directional light, a skybox material, a light angle, global
 * shader keywords, per-location ambiance and a post-processing profile. Time-unit changes and save
 * loads both go through SetAmbiance. SetDirectionalLight copies colour and base intensity from a
 * reference light, and UpdateLightRoom_Intensity then switches and fades the lights according to
 * the location's config. The static instance, the static latestDLight name read by
 * UpdateLightAngle, and the lazily filled keyword strings are shared state, and edit mode finds
 * objects by name instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

using DG.Tweening;

using Cinemachine;

using IFSCL.Save;
namespace IFSCL.RealWorld
{
    [System.Serializable]
    public class AmbianceManager : MonoBehaviour
    {
        /// <summary>
        /// Single live manager; Awake keeps the first one, and in edit mode SetAmbiance and
        /// OnTimeUnitChange_UpdateAmbiance assign it directly.
        /// </summary>
        public static AmbianceManager instance;
        /// <summary>
        /// Read back through GetCurrentSky by the shader keyword choice, the character light colour
        /// and the character shadow toggles.
        /// </summary>
        [SerializeField]
        private SkyType currentSky = SkyType.Day;
        /// <summary>
        /// The value that WeatherType.SameAsPrevious resolves to in SetAmbiance.
        /// </summary>
        [SerializeField]
        private WeatherType currentWeather;

        /// <summary>
        /// Indexed by GetDLightREF from 0 to 7, so every name it maps needs at least eight entries
        /// here.
        /// </summary>
        public List<Light> dLightRef;
        /// <summary>
        /// The one directional light whose colour, intensity, rotation, shadow strength and enabled
        /// state this class drives.
        /// </summary>
        public Light mainLight;

        /// <summary>
        /// Activated in place of mainLight when the location config sets dlightOff together with
        /// dlightChara.
        /// </summary>
        public Light mainLightChara;
        /// <summary>
        /// Gets the same colour, rotation and intensity target as mainLight; its active state
        /// follows the location's per-sky character shadow flags.
        /// </summary>
        public Light charaNoShadowsLight;
        /// <summary>
        /// Holds the target intensity copied from the reference light, which the fades and instant
        /// sets in UpdateLightRoom_Intensity aim at.
        /// </summary>
        public BaseIntensity mainIntensity;
        /// <summary>
        /// dico maps each skybox material to its base exposure, and GetPPP asks this object for the
        /// profile matching sky and weather.
        /// </summary>
        public SkyboxData skyboxData;

        public GameObject boundingBoxContainer;

        /// <summary>
        /// Written only in edit mode, by UpdateLightRoom_Intensity.
        /// </summary>
        public static LocationProperty editorSceneViewLocation;

        #region Occured phenomenons

        /// <summary>
        /// Lightning object, shown only for StormLightning and GreenStorm in the INT perspective.
        /// </summary>
        public PP_StormLightning eclairs;
        /// <summary>
        /// Toggled together in UpdateRainAndLightnings according to perspective and weather.
        /// </summary>
        public GameObject rainSound, rainSound_INT, classicWind;
        public SfxAtmosphere sfxAtmosphere;

        #endregion

        #region fogs

        public Color defaultFogDayColor;
        public Color defaultFogRedStorm;
        public Color defaultFogDayWeather;
        /// <summary>
        /// FormerlySerializedAs keeps colours that were saved under the older field names.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("defaultFogSunsetColor")]
        public Color defaultFogDuskColor;
        [UnityEngine.Serialization.FormerlySerializedAs("defaultFogSunriseColor")]
        public Color defaultFogDawnColor;
        public Color defaultFogNightColor;

        #endregion

        /// <summary>
        /// Guards the one-time assignment of the shader keyword names in
        /// UpdateALL_LocationsAmbiances.
        /// </summary>
        private static bool globalKeyInit;
        private static string globalKeyRed;
        private static string globalKeyNight;
        private static string globalKeyNightMap;
        private static string globalKeyDay;
        private static string globalKeySunset;

        /// <summary>
        /// The first manager to wake becomes instance; any later one destroys its own GameObject.
        /// </summary>
        private void Awake()
        {
            if (instance != null)
            {
                Destroy(gameObject);
                return;
            }
            instance = this;
        }

        #region directionalLights

        /// <summary>
        /// Used as a fade completion callback so the light is disabled only once its intensity has
        /// reached zero.
        /// </summary>
        void TurnMainLightOff()
        {
            mainLight.enabled = false;
        }

        /// <summary>
        /// Records the light name, copies colour and base intensity from the matching reference
        /// light, then re-applies intensity for the camera's latest location. Rotation is left to
        /// UpdateLightAngle. The reference light must carry a BaseIntensity component.
        /// </summary>
        public void SetDirectionalLight(string _dLight)
        {
            latestDLight = _dLight;
            //#NB find dLight to set reference baseIntensity
           Light saveLightRef = GetDLightREF(latestDLight);

            if (saveLightRef == null)
            {
                MSG.AffCriticalInfo("reference cannot be found for dLight named " + _dLight);
            }

            mainLight.color = saveLightRef.color;

                mainIntensity.baseIntensity =
                saveLightRef.GetComponent<BaseIntensity>().baseIntensity;
            charaNoShadowsLight.color = mainLight.color;

            // Without a CameraBrain the intensity is applied as if no location were active.
            if (CameraBrain.instance == null)
            {
                UpdateLightRoom_Intensity(LocationProperty.none);
            }
            else
            {
                UpdateLightRoom_Intensity(CameraBrain.instance.latestCamLocation);
            }
        }

        /// <summary>
        /// Static, and defaulting to the day light, so UpdateLightAngle has a known name before any
        /// SetDirectionalLight call.
        /// </summary>
        private static string latestDLight = "dLight_day";

        #endregion

        /// <summary>
        /// Sets shadow strength and rotation for latestDLight at the current view location. For
        /// example, "dLight_night" at a location whose nightLightAngleNew is not identity takes
        /// that angle. If nightLightAngleNew is identity, it falls back to the rotation of
        /// dLightRef[2].
        /// </summary>
        public void UpdateLightAngle()
        {
            LocationProperty _location =
              CameraBrain.GetLatestVIEW_Location();

            // With no location, the reference light's rotation is used with a fixed shadow
            // strength of 0.6.
            if (_location == LocationProperty.none)
            {
                mainLight.gameObject.transform.rotation =
                    GetDLightREF(latestDLight).gameObject.transform.rotation;
                mainLight.shadowStrength = 0.6f;
            }
            else
            {
                LocConfig locConfig = LocConfig.Get(_location, false);

                // Only the exact name "dLight_day" uses shadowLevelDay; every other light,
                // "dLight_dayRain" included, uses shadowLevelOthers.
                if (locConfig.strongShadows)
                {
                    if (latestDLight == "dLight_day")
                    {
                        mainLight.shadowStrength =
                        locConfig.shadowLevelDay;
                    }
                    else
                    {
                        mainLight.shadowStrength =
                        locConfig.shadowLevelOthers;
                    }
                }
                else
                {
                    mainLight.shadowStrength =
                        0.6f;
                    
                }
                // An identity quaternion in LocConfig means there is no override for that light,
                // so it falls through to the later checks.
                bool specialAngleDone = false;
                switch (latestDLight)
                {
                    case "dLight_day":
                    case "dLight_dayRain":
                        if (locConfig.dayLightAngleNew != Quaternion.identity)
                        {
                            mainLight.gameObject.transform.rotation =
                            locConfig.dayLightAngleNew;
                            specialAngleDone = true;
                        }
                        break;

                    case "dLight_night":
                    case "dLight_nightRain":
                        if (locConfig.nightLightAngleNew != Quaternion.identity)
                        {
                            mainLight.gameObject.transform.rotation =
                            locConfig.nightLightAngleNew;
                            specialAngleDone = true;
                        }
                        break;
                }
                // Day and night names whose override is identity match none of the names below and
                // reach the reference rotation. "dLight_duskRain" is not matched by the dusk check
                // either, so it also takes its reference rotation.
                if (!specialAngleDone)
                {
                    if (latestDLight == "dLight_dusk" &&
                    locConfig.duskLightAngleNew != Quaternion.identity)
                    {
                        mainLight.gameObject.transform.rotation =
                       locConfig.duskLightAngleNew;
                    }
                    else if (latestDLight == "dLight_dawn"
                        &&
                    locConfig.dawnLightAngleNew != Quaternion.identity)
                    {
                        mainLight.gameObject.transform.rotation =
                       locConfig.dawnLightAngleNew;
                    }
                    else if (latestDLight == "dLight_red" 
                        &&
                    locConfig.redLightAngleNew != Quaternion.identity)
                    {
                        mainLight.gameObject.transform.rotation =
                       locConfig.redLightAngleNew;
                    }
                    else
                    {
                        mainLight.gameObject.transform.rotation =
                    GetDLightREF(latestDLight).gameObject.transform.rotation;
                    }
                }
            }
            // The no-shadow character light always copies the final rotation, whichever branch
            // chose it.
            charaNoShadowsLight.gameObject.transform.rotation =
                 mainLight.gameObject.transform.rotation; //meme rotation
        }

        /// <summary>
        /// The profile depends only on the stored sky and weather, so call it after SetAmbiance has
        /// stored them.
        /// </summary>
        public VolumeProfile GetPPP()
        {
            return skyboxData.GetPPP
                (GetCurrentSky(), GetCurrentWeather());
        }

        /// <summary>
        /// Main entry for changing the ambiance. fromLoad lets the save loader get past the loading
        /// guard. Every call runs light, skybox, angle, shader keywords and locations in that
        /// order.
        /// </summary>
        public void SetAmbiance(
            SkyType sky, WeatherType _weather= WeatherType.SameAsPrevious,
            bool fromLoad = false)
        {
            // Outside play mode the instance is set here so the static helpers can reach this
            // component.
            if (!Application.isPlaying)
            {
                instance = this;
            }

            // While saved data is loading, only the load path may change the ambiance, so other
            // calls cannot overwrite the restored sky and weather.
            if (SaveGameManager.isLoadingSavedGameData && !fromLoad)
            {
                Debug.Log("SetAmbiance cancelled, called while loading");
                return;
            }

            // SameAsPrevious is resolved to the stored weather, so SetAmbiance never stores
            // SameAsPrevious itself.
            if (_weather == WeatherType.SameAsPrevious)
            {
                if (Application.isPlaying &&
                 global::DebugLogList.instance != null &&
                 global::DebugLogList.instance.logAmbiance)
                {
                    // The logged weather is still the unresolved SameAsPrevious value.
                    string _wStr =
                        "SetAmbiance change to sky=" + sky.ToString() + " | weather= " + _weather.ToString() + "(sameAsPrevious)";

                    MSG.AffDebugInfo(_wStr);
                }

                _weather = currentWeather;
            }
            else
            {
                if (Application.isPlaying &&
                    global::DebugLogList.instance != null &&
                    global::DebugLogList.instance.logAmbiance)
                {
                    MSG.AffDebugInfo("SetAmbiance change to sky=" + sky.ToString() + " | weather= " + _weather.ToString());
                }
            }

            // The sky and weather must be stored before SetDirectionalLight,
            // UpdateALL_LocationsAmbiances and GetPPP run, because they read these fields.
            currentSky = sky;
            currentWeather = _weather;

            // RedStorm overrides the sky: the red light and red skybox are used whatever the sky
            // is.
            if (_weather == WeatherType.RedStorm)
            {
                SetDirectionalLight("dLight_red");
                SetRenderSkybox("red");
            }
            else
            {
                // Examples: Day with Snow gives "dLight_dayRain" and skybox_mornAftern_Snow, and
                // Dusk with Rain gives "dLight_duskRain" and the dusk skybox. Night and MoonLight
                // give the night light and night skybox for every weather. Dawn with rain or storm
                // weather sets only the skybox and keeps the directional light last set. Snow at
                // Dawn or Dusk takes the default branch.
                switch (sky)
                {
                    case SkyType.Night:
                        SetDirectionalLight("dLight_night");
                        switch (_weather)
                        {
                            case WeatherType.Rain:
                            case WeatherType.Snow:
                            case WeatherType.StormLightning:
                            case WeatherType.GreenStorm:
                            case WeatherType.StormNoLightning:
                                SetRenderSkybox("night");
                                break;

                            default:
                                SetRenderSkybox("night");
                                break;
                        }
                        break;

                    case SkyType.MoonLight:
                        SetDirectionalLight("dLight_night");
                        switch (_weather)
                        {
                            case WeatherType.Rain:
                            case WeatherType.StormLightning:
                            case WeatherType.GreenStorm:
                            case WeatherType.StormNoLightning:
                                SetRenderSkybox("night");
                                break;

                            default:
                                SetRenderSkybox("night");
                                break;
                        }
                        break;

                    case SkyType.Dawn:

                        switch (_weather)
                        {
                            case WeatherType.Rain:
                            case WeatherType.StormLightning:
                            case WeatherType.GreenStorm:
                            case WeatherType.StormNoLightning:
                                SetRenderSkybox("dawn");
                                break;

                            default:
                                SetDirectionalLight("dLight_dawn");
                                SetRenderSkybox("dawn");
                                break;
                        }

                        break;

                    case SkyType.Dusk:
                        switch (_weather)
                        {
                            case WeatherType.Rain:
                            case WeatherType.StormLightning:
                            case WeatherType.GreenStorm:
                            case WeatherType.StormNoLightning:
                                SetDirectionalLight("dLight_duskRain");
                                SetRenderSkybox("dusk");
                                break;

                            default:
                                SetDirectionalLight("dLight_dusk");
                                SetRenderSkybox("dusk");
                                break;
                        }

                        break;

                    case SkyType.Day:
                    default:
                        switch (_weather)
                        {
                            case WeatherType.Rain:
                            case WeatherType.StormLightning:
                            case WeatherType.GreenStorm:
                            case WeatherType.StormNoLightning:
                                SetDirectionalLight("dLight_dayRain");
                                SetRenderSkybox("mornAftern_Rain");
                                break;

                            case WeatherType.Snow:
                                SetDirectionalLight("dLight_dayRain");
                                SetRenderSkybox("mornAftern_Snow");
                                break;

                            default:
                                SetDirectionalLight("dLight_day");
                                SetRenderSkybox("mornAftern_Clear");

                                break;
                        }
                        break;
                }
            }
            // The angle reads only latestDLight, which SetDirectionalLight has already set.
            UpdateLightAngle();

            // When no CameraBrain instance is registered, for instance in edit mode, it is looked
            // up through the object named "CameraBrain".
            if (!CameraBrain.instance)
            {
                CameraBrain.instance =
                    GameObject.Find("CameraBrain").
                    GetComponent<CameraBrain>();
            }

            // Applied after the light and skybox so that shader keywords and location ambiance
            // read the newly stored sky and weather.
            UpdateALL_LocationsAmbiances
                (CameraBrain.GetLatestVIEW_Location());

            // Edit mode always pushes the profile; in play mode this waits until
            // GameScene.initEnd.
            if (!Application.isPlaying)
            {
                CameraBrain.instance.SetPPP(
                GetPPP());
            }
            else
            {
                if (GameScene.initEnd)
                {
                    CameraBrain.instance.SetPPP(
                         GetPPP()
                        );
                }
            }
        }

        /// <summary>
        /// Static hook for time-unit changes. It converts the unit to a sky and keeps the stored
        /// weather. It returns silently when no manager can be found.
        /// </summary>
        public static void OnTimeUnitChange_UpdateAmbiance
            (TimeUnitType _timeCycle,
            bool fromFictionaltime = false)
        {
            // In edit mode the manager is looked up through the object named "AmbianceManager".
            if (!Application.isPlaying)
            {
                if (instance == null)
                {
                    if (GameObject.Find("AmbianceManager") != null)
                    {
                        instance =
                        GameObject.
                       Find("AmbianceManager").
                       GetComponent<AmbianceManager>();

                    }
                }
            }

            if (instance == null)
            {
                return;
            }

            // An error is logged when the fromFictionaltime flag is not set, but the update still
            // runs.
            if (!fromFictionaltime)
            {
                Debug.LogError
              ("ça devrait être appellé uniquement par le fictionalTime que l'on change");
            }

            SkyType savedCycle = GetSkyTypeFromTimeUnit(_timeCycle);

            instance.SetAmbiance(savedCycle,
                WeatherType.SameAsPrevious,
                fromLoad : false
                );
        }

        /// <summary>
        /// Restores sky and weather from the stored integers crS and crW by casting them to their
        /// enums. fromLoad is true, so the loading guard in SetAmbiance does not cancel it.
        /// </summary>
        public static void LoadFromSavegame(AmbianceSaveData data)
        {

            if (instance == null)
            {
                Debug.LogError
                    ("trying to load AmbianceSavedData but AmbianceInstance not yet loaded");
            }


            instance.SetAmbiance(
                (SkyType)data.crS,
                (WeatherType)data.crW, fromLoad: true
                );
        }

        /// <summary>
        /// Chooses which weather sounds and effects are active for the given perspective. INT
        /// enables rainSound and, for StormLightning or GreenStorm, the lightning. EXT never
        /// enables lightning and uses rainSound_INT for rain. RedStorm and calm weather play only
        /// classicWind.
        /// </summary>
        public void UpdateRainAndLightnings(AtmospherePerspective _atmospherePerspective)
        {
            // Prefix for the ambiance debug log line.
            string _tsu = "UpdateRainAndLightings ";

            WeatherType keepWheater =
                GetCurrentWeather();
            global::DebugLogList.LogAmbiance
                (_tsu
                + GetCurrentWeather().ToString());
            switch (_atmospherePerspective)
            {
                case AtmospherePerspective.INT:

                    // Turned off first so that in this perspective only rainSound can carry rain.
                    rainSound_INT.SetActive(false);
                    keepWheater =
                        GetCurrentWeather();

                    switch (keepWheater)
                    {
                        case WeatherType.StormLightning:
                        case WeatherType.GreenStorm:
                            eclairs.gameObject.SetActive(true);
                            rainSound.SetActive(true);
                            classicWind.SetActive(false);
                            break;

                        case WeatherType.RedStorm:
                            eclairs.gameObject.SetActive(false);
                            rainSound.SetActive(false);
                            classicWind.SetActive(true);
                            break;

                        case WeatherType.Rain:
                        case WeatherType.StormNoLightning:
                            eclairs.gameObject.SetActive(false);
                            rainSound.SetActive(true);
                            classicWind.SetActive(false);
                            break;

                        default:
                            eclairs.gameObject.SetActive(false);
                            rainSound.SetActive(false);
                            classicWind.SetActive(true);
                            break;
                    }

                    break;

                case AtmospherePerspective.EXT:

                    // Turned off first: in this perspective only rainSound_INT and classicWind can
                    // be switched on below.
                    rainSound.SetActive(false);
                    eclairs.gameObject.SetActive(false);

                    keepWheater =
                        GetCurrentWeather();
                    switch (keepWheater)
                    {
                        case WeatherType.StormLightning:
                        case WeatherType.GreenStorm:
                            rainSound_INT.SetActive(true);
                            classicWind.SetActive(false);
                            break;

                        case WeatherType.RedStorm:
                            eclairs.gameObject.SetActive(false);
                            rainSound.SetActive(false);
                            rainSound_INT.SetActive(false);

                            classicWind.SetActive(true);

                            break;

                        case WeatherType.Rain:
                        case WeatherType.StormNoLightning:
                            rainSound_INT.SetActive(true);
                            classicWind.SetActive(false);
                            break;

                        default:
                            rainSound_INT.SetActive(false);
                            classicWind.SetActive(true);
                            break;

                    }
                    break;

                // Any other perspective silences rain and lightning and keeps only the wind.
                default:
                    eclairs.gameObject.SetActive(false);
                    rainSound.SetActive(false);
                    rainSound_INT.SetActive(false);
                    classicWind.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Reflects the enabled flag, which TurnMainLightOff and UpdateLightRoom_Intensity change;
        /// instance must exist.
        /// </summary>
        public static bool IsMainLightEnabled()
        {
            return instance.mainLight.enabled;
        }

        public WeatherType GetCurrentWeather()
        {
            return currentWeather;
        }

        /// <summary>
        /// evening gives MoonLight, while earlyEvening and lateEvening give Night. The seven units
        /// from earlyMorning to lateAfternoon give Day. Any unit not listed throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static SkyType GetSkyTypeFromTimeUnit(TimeUnitType _timeCycle)
        {
            switch (_timeCycle)
            {
                case TimeUnitType.earlyEvening:
                    return SkyType.Night;

                case TimeUnitType.evening:
                    return SkyType.MoonLight;

                case TimeUnitType.lateEvening:
                    return SkyType.Night;

                case TimeUnitType.dawn:
                    return SkyType.Dawn;

                case TimeUnitType.earlyMorning:
                case TimeUnitType.morning:
                case TimeUnitType.lateMorning:
                case TimeUnitType.midday:
                case TimeUnitType.earlyAfternoon:
                case TimeUnitType.afternoon:
                case TimeUnitType.lateAfternoon:
                    return SkyType.Day;

                case TimeUnitType.dusk:
                    return SkyType.Dusk;

                default:
                    throw new ArgumentOutOfRangeException(
                        "_timeCycle", _timeCycle, null);
            }
        }

        /// <summary>
        /// Sets the global shader keywords for the stored sky and weather, then refreshes each
        /// loaded location. Only the one matching currentLocProperty keeps its ambiance.
        /// </summary>
        public void UpdateALL_LocationsAmbiances(LocationProperty currentLocProperty)
        {
            if (Application.isPlaying)
            {
                global::DebugLogList.LogAmbiance("UpdateCurrentLocation ( '" +
                currentLocProperty.ToString() + "') | " +
                currentSky.ToString() + " | " + currentWeather.ToString());
            }
            // The keyword names are assigned on the first call only and are shared through static
            // fields.
            if (!globalKeyInit)
            {
                globalKeyRed =
                    "COLORVARIATION2_RED";
                globalKeyNight =
                    "COLORVARIATION2_NIGHT";
                globalKeyNightMap =
                    "NIGHTMAP";
                globalKeyDay =
                    "COLORVARIATION2_DAY";
                globalKeySunset =
                    "COLORVARIATION2_SUNSET";

                globalKeyInit = true;
            }

            // Every branch disables the others, so exactly one of the RED, NIGHT, SUNSET and DAY
            // colour keywords stays on, with NIGHTMAP added for red and night. Rain, snow and
            // storm weather use the night set even by day; for example, Day with Rain enables the
            // NIGHT keyword.
            switch (currentWeather)
            {
                case WeatherType.RedStorm:
                    Shader.DisableKeyword(globalKeyDay);
                    Shader.DisableKeyword(globalKeyNight);

                    Shader.DisableKeyword(globalKeySunset);

                    Shader.EnableKeyword(globalKeyRed);
                    Shader.EnableKeyword(globalKeyNightMap);
                    break;

                case WeatherType.Rain:
                case WeatherType.Snow:
                case WeatherType.StormLightning:
                case WeatherType.GreenStorm:
                case WeatherType.StormNoLightning:
                    Shader.DisableKeyword(globalKeyDay);
                    Shader.DisableKeyword(globalKeyRed);

                    Shader.DisableKeyword(globalKeySunset);

                    Shader.EnableKeyword(globalKeyNight);
                    Shader.EnableKeyword(globalKeyNightMap);
                    break;

                default:
                    switch (currentSky)
                    {
                        case SkyType.Night:
                        case SkyType.MoonLight:
                            Shader.DisableKeyword(globalKeyDay);
                            Shader.DisableKeyword(globalKeyRed);
                            Shader.DisableKeyword(globalKeySunset);

                            Shader.EnableKeyword(globalKeyNight);
                            Shader.EnableKeyword(globalKeyNightMap);
                            break;

                        case SkyType.Dusk:
                        case SkyType.Dawn:
                            Shader.DisableKeyword(globalKeyDay);
                            Shader.DisableKeyword(globalKeyNight);
                            Shader.DisableKeyword(globalKeyRed);
                            Shader.DisableKeyword(globalKeyNightMap);

                            Shader.EnableKeyword(globalKeySunset);
                            break;

                        default:
                            Shader.DisableKeyword(globalKeyNight);
                            Shader.DisableKeyword(globalKeyRed);
                            Shader.DisableKeyword(globalKeySunset);
                            Shader.DisableKeyword(globalKeyNightMap);

                            Shader.EnableKeyword(globalKeyDay);
                            break;
                    }

                    break;
            }

            // In edit mode the location list is rebuilt on every call by finding "LOC_" plus each
            // enum name. A missing object throws on GetComponent, and the catch skips it.
            if (!Application.isPlaying)
            {
                LocManager.loadedList
                        = new List<LocManager>();
                foreach (LocationProperty child in Enum.GetValues
                    (typeof(LocationProperty)))
                {
                    try
                    {
                        LocManager.loadedList.
                            Add(
                                GameObject.Find
                                ("LOC_" + child.ToString()).
                                GetComponent<LocManager>());
                    }
                    catch
                    {
                        //skip if cannot find
                    }
                }
            }

            // Null entries are skipped. In play mode the matching location updates and the others
            // kill their ambiance; edit mode uses the camera enter and exit hooks instead.
            foreach (LocManager locM in LocManager.loadedList)
            {
                if (locM == null) 
                { continue; }

                if (currentLocProperty == locM.locConfig.location)
                {
                    if (Application.isPlaying)
                    {
                        locM.UpdateInternalAmbiance
                        ();
                    }
                    else
                    {
                        locM.OnCameraBrainEnter
                        ();
                    }
                }
                else
                {
                    if (Application.isPlaying)
                    {
                        locM.KillAllAmbiance
                        ();
                    }
                    else
                    {
                        locM.OnCameraBrainExit
                        ();
                    }
                }
            }
            RealWorldStage.UpdateExtLoc();
        }

        /// <summary>
        /// Maps a light name to its reference light; most rain variants share their dry entry. For
        /// example, "dLight_nightRain" gives index 2, but "dLight_dayRain" has its own index 4.
        /// Unknown names return null.
        /// </summary>
        public Light GetDLightREF(string _dLight)
        {
            switch (_dLight)
            {
                case "dLight_red":
                case "dLight_redRain":
                    return dLightRef[0];

                case "dLight_day":
                    return dLightRef[1];

                case "dLight_night":
                case "dLight_nightRain":
                    return dLightRef[2];

                case "dLight_dusk":
                case "dLight_duskRain":
                    return dLightRef[3];

                case "dLight_dayRain":
                    return dLightRef[4];

                case "dLight_day_plateformesRoom":
                case "dLight_day_plateformesRoomRain":
                    return dLightRef[5];

                case "dLight_corridor":
                case "dLight_corridorRain":
                    return dLightRef[6];

                case "dLight_dawn":
                case "dLight_dawnRain":
                    return dLightRef[7];

                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Kills tweens on the current skybox and resets its exposure to its dico value, then swaps
        /// in the material named "skybox_" plus materialName, ignoring case. The reset returns a
        /// material left mid-fade by IncreaseExposure to its base. A material missing from dico
        /// gets exposure 0, since TryGetValue outputs the default.
        /// </summary>
        private void SetRenderSkybox(string materialName)
        {
            DOTween.Kill(RenderSettings.skybox);
            float getXposure;

            skyboxData.dico.TryGetValue(RenderSettings.skybox, out getXposure);
            RenderSettings.skybox.SetFloat("_Exposure", getXposure);

            // Linear search by material name over the dico keys; the first match wins and returns
            // at once.
            foreach (var item in skyboxData.dico)
            {
                if (item.Key.name.ToLower() ==
                    "skybox_" +
                    materialName.ToLower())
                {
                    RenderSettings.skybox = item.Key;
                    return;
                }
            }
            Debug.LogError("material skybox_" + materialName.ToLower() + 
                " not found");
        }

        /// <summary>
        /// Returns the main Light itself, not a colour, or null with a critical message when the
        /// manager or its light is missing.
        /// </summary>
        public static Light GetMainLightColor()
        {
            if (instance == null)
            {
                MSG.AffCriticalInfo("ambianceManager Not Found");
                return null;
            }
            if (instance.mainLight == null)
            {
                MSG.AffCriticalInfo("mainLight Not Found");
                return null;
            }

            return instance.mainLight;
        }

        /// <summary>
        /// Raises skybox exposure and then lowers it back. With base 1 and increaseValue 0.5, it
        /// tweens to 2 over _speed seconds, waits _duration, then tweens back to 1 over _speed.
        /// Earlier tweens are killed first so calls do not stack.
        /// </summary>
        public void IncreaseExposure(float _speed,
            float increaseValue,
            float _duration
            )
        {
            DOTween.Kill(RenderSettings.skybox);
                if (RenderSettings.skybox != null)
                {
                    float getXposure;
                    skyboxData.dico.TryGetValue(RenderSettings.skybox, out getXposure);

                    RenderSettings.skybox.DOFloat(getXposure + increaseValue * 2f,
                                     "_Exposure",
                                     _speed).OnComplete(
                                         delegate ()
                                         {
                                             RenderSettings.skybox.DOFloat(getXposure, "_Exposure", _speed).SetDelay(_duration);
                                         });
            }
        }

        /// <summary>
        /// Decides which of the three lights are active for a location, then sets or fades the main
        /// intensity. The three login and ejection locations fade to zero; the others go to the
        /// base intensity.
        /// </summary>
        public void UpdateLightRoom_Intensity(LocationProperty _location)
        {
            if (!Application.isPlaying)
            {
                editorSceneViewLocation = _location;
            }

            if (Application.isPlaying)
            {
                global::DebugLogList.LogAmbiance("UpdateLightRoom_Intensity to loc: "
                   + _location.ToString()
                   + " | currentActiveState = " +
                   mainLight.gameObject.activeSelf.ToString());
            }

            // With no location, mainLight is on and mainLightChara off; charaNoShadowsLight is
            // left as it was.
            if (_location == LocationProperty.none)
            {
                mainLight.gameObject.SetActive(true);
                mainLightChara.gameObject.SetActive(false);
            }
            else
            {
                LocConfig locConfig =
                    LocConfig.Get(_location, false);

                //charaShadows section
                if (locConfig.charaShadowsDayOff || 
                    locConfig.charaShadowsNightOff 
                    || locConfig.charaShadowsTwilightOff 
                    )
                {
                    // If any flag is set, the flag for the current sky decides. For example, with
                    // only charaShadowsNightOff true, a Day sky sets the light inactive from
                    // charaShadowsDayOff, which is false.
                    if (GetCurrentSky() == SkyType.Day)
                    {
                        charaNoShadowsLight.gameObject.SetActive
                            (locConfig.charaShadowsDayOff);
                    }
                    if (GetCurrentSky() ==
                        SkyType.Night ||
                        GetCurrentSky() == SkyType.MoonLight)
                    {
                        charaNoShadowsLight.gameObject.SetActive
                            (locConfig.charaShadowsNightOff);
                    }
                    if (GetCurrentSky() ==
                        SkyType.Dusk
                        ||
                        GetCurrentSky() == SkyType.Dawn
                        )
                    {
                        charaNoShadowsLight.gameObject.SetActive
                            (locConfig.charaShadowsTwilightOff);
                    }
                }
                else
                {
                    charaNoShadowsLight.gameObject.SetActive(false);
                }

                // mainLight is disabled. With dlightChara, mainLightChara takes the colour for the
                // current sky, and a RedStorm colour is applied last so it overrides that. Without
                // dlightChara, mainLightChara keeps its previous state.
                if (locConfig.dlightOff)
                {
                    mainLight.gameObject.SetActive(false);

                    if (locConfig.dlightChara)
                    {
                        mainLightChara.gameObject.SetActive(true);
                       
                        if (GetCurrentSky() ==
                       SkyType.Day
                       )
                        {
                            mainLightChara.color = locConfig.day_dlightChara;
                        }

                        if (GetCurrentSky() == SkyType.Night ||
                         GetCurrentSky() == SkyType.MoonLight)
                        {
                            mainLightChara.color = locConfig.night_dlightChara;

                        }

                        if (GetCurrentSky() == SkyType.Dusk)
                        {
                            mainLightChara.color = locConfig.dusk_dlightChara;
                        }

                        if (GetCurrentSky() ==
                         SkyType.Dawn
                       )
                        {
                            mainLightChara.color = locConfig.dawn_dlightChara;
                        }

                        if (GetCurrentWeather() == WeatherType.RedStorm)
                        {
                            mainLightChara.color = locConfig.red_dlightChara;
                        }
                    }
                }
                else
                {
                    mainLight.gameObject.SetActive(true);
                    mainLightChara.gameObject.SetActive(false);
                }
            }

            // Only true fades happen inside the elevator at positionIndex 0. Edit mode, no player
            // parameters, being outside the elevator or any other elevator position all set values
            // at once.
            bool setInstantly =
              !Application.isPlaying ||
              RealPlayerParametersV2.instance == null ||
              !RealPlayerParametersV2.instance.isInsideElevator ||
              (
              RealPlayerParametersV2.instance.isInsideElevator && Elevator3D.Instance.positionIndex != 0
              );

            if (_location == LocationProperty.login_syrusProfile
                || _location == LocationProperty.login_xanaCloud
                || _location == LocationProperty.ejection_visage1
                )
            {
                // Acts only when mainLight's object is active, so it is skipped when dlightOff
                // turned it off. DOKill stops earlier fades that would otherwise fight this one.
                if (mainLight.gameObject.activeSelf)
                {
                    mainLight.DOKill();

                    charaNoShadowsLight.DOKill();

                    // The instant path sets zero, disables both lights and returns.
                    if (setInstantly)
                    {
                        mainLight.intensity =
                          0; 

                        mainLight.enabled = false;

                        charaNoShadowsLight.intensity =
                       0;

                        charaNoShadowsLight.enabled = false;
                        return;
                    }

                    // Fades both lights to zero over one second, and the completion callbacks then
                    // disable them.
                    mainLight.DOIntensity(0,
                     1).OnComplete(TurnMainLightOff);

                    charaNoShadowsLight.DOIntensity(0,
                     1).OnComplete(TurnCharaNoShadowsOff);
                }

            }
            else
            {
                // Re-enables both lights before restoring base intensity, instantly or over one
                // second, so a pending fade-out callback from an earlier call cannot leave them
                // off.
                if (mainLight.gameObject.activeSelf)
                {
                    mainLight.DOKill();

                    mainLight.enabled = true;
                    charaNoShadowsLight.DOKill();
                    charaNoShadowsLight.enabled = true;

                    if (setInstantly)
                    {
                        mainLight.intensity =
                        mainIntensity.baseIntensity;

                        charaNoShadowsLight.intensity =
                        mainIntensity.baseIntensity;
                    }
                    else
                    {
                        mainLight.DOIntensity(mainIntensity.baseIntensity,
                     1);

                        charaNoShadowsLight.DOIntensity(mainIntensity.baseIntensity,
                     1);
                    }
                }
            }
        }

        /// <summary>
        /// Simply forwards a location change to the intensity update.
        /// </summary>
        public void OnLocationSet(LocationProperty _location)
        {
         UpdateLightRoom_Intensity(_location);
        }

        #region Directional Light

        /// <summary>
        /// Returns the sky stored by SetAmbiance, read by the light, shadow and keyword code.
        /// </summary>
        public SkyType GetCurrentSky()
        {
            return currentSky;
        }
        #endregion

        /// <summary>
        /// Completion callback for the character light fade to zero in UpdateLightRoom_Intensity.
        /// </summary>
        private void TurnCharaNoShadowsOff()
        {
            charaNoShadowsLight.enabled = false;
        }
    }

}
