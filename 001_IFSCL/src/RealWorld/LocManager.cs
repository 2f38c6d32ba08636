/*
 * Per-location controller for the real world scene. Each instance adds itself to the static
 * loadedList on Awake or RegisterLoc and hides its spot markers and light groups; the static
 * finders then look it up by location. When the camera brain enters, OnCameraBrainEnter runs
 * UpdateInternalAmbiance, which calls SetAmbiance with the AmbianceManager's current sky and
 * weather. SetAmbiance turns on at most one light group, sets the weather objects, and ends in
 * UpdateAudioAmbiance, which picks the atmosphere clip and the music from the time unit. The door,
 * elevator, PC and damage hooks are empty virtual methods for per-location subclasses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
using UnityEngine.Playables;
using UnityEngine.Serialization;
using IFSCL.Programs;
using IFSCL.Cutscenes;


namespace IFSCL.RealWorld
{
    /// <summary>
    /// Sits on a location's root object; subclasses override the virtual hooks, while the shared
    /// sky, weather and audio switching stays here.
    /// </summary>
    public class LocManager : MonoBehaviour
    {
        /// <summary>
        /// Source of the location id, the atmosphere and music presets, the sky influence flag and
        /// the stored position. Most methods read it without a null check, so it must be assigned;
        /// OnValidate logs an error when it is missing.
        /// </summary>
        public LocConfig locConfig = null;

        [HideInInspector]
        public CinemachineClearShot clearShot = null;

        public LocationProperty locationSETTER;

        /// <summary>
        /// Screen-space reflections that SetAmbiance enables for rain and storms and disables for
        /// snow and clear weather; only KillAllAmbiance skips null entries.
        /// </summary>
        public ShinySSRR.Reflections[] rainReflections = new ShinySSRR.Reflections[0];

        public Transform fpsLookAtTarget;
        /// <summary>
        /// The CheckRain methods move the first entry of this list into rainComponent and then set
        /// the list to null, so each of them can act only once.
        /// </summary>
        public GameObject[] rainComponents;
        /// <summary>
        /// Weather objects toggled by SetAmbiance. Storms use stormComponent and fall back to
        /// rainComponent when a location has no storm object.
        /// </summary>
        public GameObject stormComponent = null;
        public GameObject rainComponent = null;
        public GameObject snowComponent = null;
        public ReflectionProbe reflectionProbe = null;
        /// <summary>
        /// Only its length is read here, by HasKnockOutWall and HasSeveralKnockOutWalls; the empty
        /// default makes both return false.
        /// </summary>
        public GameObject[] knockOutWall = new GameObject[0];

        public PlayableDirector[] linkedPlayables = new PlayableDirector[0];

        /// <summary>
        /// Light groups for each sky state, of which SetAmbiance turns on at most one. The dusk
        /// field may point at the same object as the day field; OnValidate then names that object
        /// dayDuskContent.
        /// </summary>
        public GameObject dayLightsGroup = null;

        /// <summary>
        /// Takes the place of dayLightsGroup during the day whenever the AmbianceManager's weather
        /// is not Clear.
        /// </summary>
        public GameObject dayWeatherLightsGroup = null;

        /// <summary>
        /// FormerlySerializedAs keeps values that scenes and prefabs saved under the old field
        /// name.
        /// </summary>
        [FormerlySerializedAs("sunsetLightsGroup")]
        public GameObject duskLightsGroup = null;

        [FormerlySerializedAs("sunriseLightsGroup")]
        public GameObject dawnLightsGroup = null;


        public GameObject nightLightsGroup = null;

        public bool useColorableLights = false;
        public Light[] colorableLights = null;

        public LocLightSetup lightSetup = null;

        /// <summary>
        /// Shown only while the camera brain is in this location: hidden at registration and on
        /// exit, shown on enter.
        /// </summary>
        public GameObject displayOnEnterGroup = null;

        /// <summary>
        /// GetDisplayableOfLoc searches these by their LocDisplayable value; each one is told
        /// RegisterFromLoc during registration.
        /// </summary>
        public DisplayableOfLoc[] locDisplayables = new DisplayableOfLoc[0];

        /// <summary>
        /// Spot markers for each activity. Registration deactivates their objects. The getters
        /// return a spot by index or at random, and throw on an empty array or an out-of-range
        /// index.
        /// </summary>
        public Transform[] studyPos = null;
        public Transform[] codePos = null;
        public Transform[] researchPos = null;
        public Transform[] idlePos = null;

        public Transform bakeGroup;

        /// <summary>
        /// Registry of live managers. Awake or RegisterLoc adds an entry; OnDestroy or Unregister
        /// removes it. Being static, it outlives scenes, so the clear methods reset it. Lookups
        /// take the first entry whose config matches.
        /// </summary>
        public static List<LocManager> loadedList = new List<LocManager>();
        /// <summary>
        /// Fired each time a location manager joins loadedList (HappeningAutoAction waits on it for
        /// its spots) (helper real).
        /// </summary>
        public static event System.Action onNewLocAdded;

        /// <summary>
        /// Returns the first registered manager whose config location matches. Null entries and
        /// entries without a config are logged and skipped. On a miss it returns null, and logs an
        /// error only when canBeNull is false and no QuickScene is running.
        /// </summary>
        public static LocManager GetInLoadedList(LocationProperty _location, bool canBeNull = false)
        {
            foreach (LocManager i in LocManager.loadedList)
            {
                if (i == null)
                    Debug.LogError("loc in list is null");
                else if (i.locConfig == null)
                    Debug.LogError("locConfig of loc " + i.gameObject.name + " couldn't be found ");
                else if (i.locConfig.location == _location)
                    return i;
            }

            if (!canBeNull)
                if (QuickScene.instance == null)
                    Debug.LogError("LocManager for " + _location.ToString() + " not found");


            return null;
        }


        /// <summary>
        /// Plain index access; gives the same result as GetResearchPosById and
        /// GetResearchPosByIndex.
        /// </summary>
        public Transform GetResearchPos(int id)
        {
            return researchPos[id];
        }

        public Transform GetResearchPosById(int id)
        {
            return researchPos[id];
        }

        /// <summary>
        /// Linear search that returns the first entry with a matching LocDisplayable, or null when
        /// none matches.
        /// </summary>
        public DisplayableOfLoc GetDisplayableOfLoc(LocDisplayable _nom)
        {
            foreach (DisplayableOfLoc i in locDisplayables)
            {
                if (_nom == i.locDisplayable)
                    return i;
            }

            return null;
        }

       

        /// <summary>
        /// OnMcDoorsClosed and CheckMcDoorsClosed call this hook once they find no human in the
        /// location; it does nothing here.
        /// </summary>
        public virtual void OnMcDoorsClosed_IfNoHumanRemaining() {}

        /// <summary>
        /// Subclasses return their closing door controller; the base location has none.
        /// </summary>
        public virtual FactoryDoorController GetClosingDoor()
        {
            return null;
        }



        /// <summary>
        /// Random.Range with int bounds excludes the upper bound, so with 3 spots the index is 0, 1
        /// or 2. An empty array gives index 0, and the access throws.
        /// </summary>
        public Transform GetResearchPos()
        {
            return researchPos[UnityEngine.Random.Range(0, researchPos.Length)];
        }


        /// <summary>
        /// Subclass hook; OnPlayerDetected forwards to it.
        /// </summary>
        public virtual void OnOpeningMcDoors()
        {
        }

        /// <summary>
        /// Active les éléments nécessaires au Ai pour performer dans le loc 
        /// </summary>
        public virtual void OnCameraBrainEnter()
        {
            if (Application.isPlaying)
                DebugLogList.LogCameraBrain("OnCameraBrainEnter " + locConfig.location.ToString());

            if (displayOnEnterGroup != null)
                displayOnEnterGroup.SetActive(true);


            if (!Application.isPlaying)
                AmbianceManager.editorSceneViewLocation = locConfig.location;

            // Runs before the early returns below, so quick scenes and the test scene still get
            // sky, weather and audio for this location.
            UpdateInternalAmbiance();

            if (QuickScene.instance != null)
                return;

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "TestScene_AnyLOC")
                return;

            // When the stage singleton is unset, it is taken from an object named RealWorld if one
            // exists, so the stage toggles below can still run.
            if (RealWorldStage.instance == null)
            {
                GameObject fakeScene = GameObject.Find("RealWorld");
                if (fakeScene != null)
                    RealWorldStage.instance = fakeScene.GetComponent<RealWorldStage>();
            }


            if (RealWorldStage.instance != null)
            {
                // The right machine slice is hidden only while in CANALISATION_Cathedrale and
                // shown for every other location.
                if (locConfig.location == LocationProperty.CANALISATION_Cathedrale)
                    RealWorldStage.instance.trancheCathedraleMachines_RIGHT.SetActive(false);
                else
                    RealWorldStage.instance.trancheCathedraleMachines_RIGHT.SetActive(true);


                // The factory exterior front is shown only for the five listed exterior locations
                // and hidden for all others.
                switch (locConfig.location)
                {
                    case LocationProperty.FACTORY_InterieurExt:
                    case LocationProperty.FACTORY_TowersExt_Front:
                    case LocationProperty.MONTAGNE1_InterieurEXT:
                    case LocationProperty.VenteMontagne_Ext:
                    case LocationProperty.CUIRASSE_CentraleExt:

                        RealWorldStage.instance.factoryExtFront.SetActive(true);
                        break;

                    default:
                        RealWorldStage.instance.factoryExtFront.SetActive(false);
                        break;
                }
            }
            else
                Debug.LogWarning("RealWorldStage.instance is null");
        }

        /// <summary>
        /// Keeps loadedList free of destroyed managers; List.Remove does nothing if the manager was
        /// never added.
        /// </summary>
        public void OnDestroy()
        {
            loadedList.Remove(this);
        }

        /// <summary>
        /// Moves the first entry of rainComponents into rainComponent and sets the array to null.
        /// It returns true when that happened and false when the array is null or empty, so a
        /// second call returns false.
        /// </summary>
        public bool CheckRainSolo()
        {
            if (rainComponents != null && rainComponents.Length > 0)
            {
                rainComponent = rainComponents[0];
                rainComponents = null;
                Debug.Log("UpdateRainSolo on " + locConfig.name);

                return true;
            }
            return false;
        }

        
 
        /// <summary>
        /// Empties the static registry; ClearLoadedList and RAZ_fromRestart have the same effect.
        /// </summary>
        public static void ClearLikeDomainReload()
        {
            LocManager.loadedList.Clear();
        }

        /// <summary>
        /// Random pick with an exclusive upper bound; throws on an empty array.
        /// </summary>
        public Transform GetCodePos()
        {
            return codePos[UnityEngine.Random.Range(0, codePos.Length)];
        }

        public Transform GetCodePosById(int id)
        {
            return codePos[id];
        }


        /// <summary>
        /// Subclasses report when the location is closed off; the base location never is.
        /// </summary>
        public virtual bool IsClosedOff()
        {
            return false;
        }

        /// <summary>
        /// Both removal methods do what OnDestroy does without destroying the object; a second call
        /// does nothing.
        /// </summary>
        public void RemoveFromLoadedList()
        {

                LocManager.loadedList.Remove(this);
           
        }

        public void Unregister()
        {
            LocManager.loadedList.Remove(this);
        }

        /// <summary>
        /// Repeats Awake's registration. It adds the manager once, firing onNewLocAdded only on
        /// that addition, and hides the markers and light groups. Unlike Awake, it leaves
        /// dayWeatherLightsGroup active.
        /// </summary>
        public virtual void RegisterLoc()
        {
            if (loadedList.Contains(this) == false)
            {
                loadedList.Add(this);
                onNewLocAdded?.Invoke();
            }

            // Every code spot is hidden; null entries are logged and skipped.
            if (codePos != null)
                for (int i = 0; i < codePos.Length; i++)
                {
                    if (codePos[i] == null)
                    {
                        Debug.LogError(" / FromFENLEREN " + name);
                        continue;
                    }

                    codePos[i].gameObject.SetActive(false);
                }

            // This loop starts at index 1, so the first study spot keeps its current active state.
            // The same holds for researchPos below, and for locDisplayables, whose first entry is
            // not registered here.
            if (studyPos != null)
                for (int i = 1; i < studyPos.Length; i++)
                {
                    if (studyPos[i] == null)
                    {
                        Debug.LogError("taldalor" + name);
                        continue;
                    }

                    studyPos[i].gameObject.SetActive(false);
                }

            if (researchPos != null)
                for (int i = 1; i < researchPos.Length; i++)
                {
                    if (researchPos[i] == null)
                    {
                        Debug.LogError("TranslationMapIdle" + name);
                        continue;
                    }

                    researchPos[i].gameObject.SetActive(false);
                }

            if (idlePos != null)
                for (int i = 0; i < idlePos.Length; i++)
                {
                    if (idlePos[i] == null)
                    {
                        Debug.LogError("C" + name);
                        continue;
                    }

                    idlePos[i].gameObject.SetActive(false);
                }

            if (nightLightsGroup != null)
                nightLightsGroup.SetActive(false);
            //
            if (duskLightsGroup != null)
                duskLightsGroup.SetActive(false);


            if (dayLightsGroup != null)
                dayLightsGroup.SetActive(false);
            //
            if (dayWeatherLightsGroup != null)
                dayWeatherLightsGroup.SetActive(true);


            if (displayOnEnterGroup != null)
                displayOnEnterGroup.SetActive(false);

            for (int i = 1; i < locDisplayables.Length; i++)
                locDisplayables[i].RegisterFromLoc();


            


        }


        /// <summary>
        /// Subclasses report an atmosphere; the base location has none.
        /// </summary>
        public virtual bool HasAtmosphere()
        {
            return false;
        }

        public Transform GetStudyPos(int id)
        {
            return studyPos[id];
        }
 
        


        /// <summary>
        /// Both light switch methods pass onOff to an ArtificalLightSwitch on the same object, and
        /// do nothing when there is none.
        /// </summary>
        public void SwitchArtificialLights(bool onOff)
        {
            if (GetComponent<ArtificalLightSwitch>() != null)
            {
                GetComponent<ArtificalLightSwitch>().Set(onOff);
            }
        }

        public void TurnArtificialLights(bool onOff)
        {
            if(GetComponent<ArtificalLightSwitch>() != null)
            {
                 GetComponent<ArtificalLightSwitch>().Set(onOff);
            }
        }

        /// <summary>
        /// Subclass hook; empty here.
        /// </summary>
        public virtual void SetupAmbianceLights(bool onOff)
        {
        }

        /// <summary>
        /// The log also runs in edit mode. Only in play mode are the clear shot list and
        /// PrgVirtualCom told that the player entered.
        /// </summary>
        public virtual void OnPlayerEnter()
        {
            DebugLogList.LogRealPlayer("OnPlayerEnter " + locConfig.location.ToString());
            if (Application.isPlaying)
            {
                if (GetComponent<AddToClearShotList>())
                    GetComponent<AddToClearShotList>().OnPlayerEnter();

                PrgVirtualCom.OnPlayerEnter(locConfig.location);
            }

        }

        /// <summary>
        /// Turns off the enter group and every sky light group, dawn included. Unlike
        /// KillAllAmbiance, it leaves weather objects and reflections as they are.
        /// </summary>
        public virtual void OnCameraBrainExit()
        {
            // le player repart du loc
            if (Application.isPlaying)
                DebugLogList.LogCameraBrain("OnCameraBrainExit " + locConfig.location.ToString());


            if (displayOnEnterGroup != null)
                displayOnEnterGroup.SetActive(false);


            if (dayLightsGroup != null)
                dayLightsGroup.SetActive(false);

            if (dayWeatherLightsGroup != null)
                dayWeatherLightsGroup.SetActive(false);


            if (nightLightsGroup != null)
                nightLightsGroup.SetActive(false);

            if (duskLightsGroup != null)
                duskLightsGroup.SetActive(false);

            if (dawnLightsGroup != null)
                dawnLightsGroup.SetActive(false);
        }


        #region max polish

        #region polish

       



      
         
        /// <summary>
        /// Subclass hook for a damaged look; empty here.
        /// </summary>
        public virtual void SetupDamagedLook(bool onOff)
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// Caches this object's clear shot, whose child cameras the camera getters fall back to.
        /// </summary>
        public virtual void Start()
        {
            clearShot = GetComponent<CinemachineClearShot>();
        }

        /// <summary>
        /// True when the transform has moved or turned away from the position and rotation stored
        /// in locConfig; false when there is no config. Unity compares Vector3 and Quaternion
        /// approximately, so tiny float drift still counts as equal.
        /// </summary>
        public bool IsDifference()
        {
            if (locConfig == null)
                return false;
            

            if (locConfig.crdPOS != transform.position)
                return true;

            if (locConfig.crdROT != transform.rotation)
                return true;

            return false;
        }

        /// <summary>
        /// Registers the manager as soon as it loads, so the finders see it before Start; it is
        /// added only once, and onNewLocAdded fires on that addition. Every spot marker, the enter
        /// group and every light group except dawn stay hidden until SetAmbiance or
        /// OnCameraBrainEnter shows them.
        /// </summary>
        public virtual void Awake()
        {
            if (loadedList.Contains(this) == false)
            {
                loadedList.Add(this);
                onNewLocAdded?.Invoke();
            }

            if (codePos != null)
                foreach (Transform i in codePos)
                {
                    if (i == null)
                    {
                        Debug.LogError("found empty value in " + name);
                        continue;
                    }

                    i.gameObject.SetActive(false);
                }

            if (studyPos != null)
                foreach (Transform i in studyPos)
                {
                    if (i == null)
                    {
                        Debug.LogError("found empty value in " + name);
                        continue;
                    }

                    i.gameObject.SetActive(false);
                }

            if (researchPos != null)
                foreach (Transform i in researchPos)
                {
                    if (i == null)
                    {
                        Debug.LogError("found empty value in " + name);
                        continue;
                    }

                    i.gameObject.SetActive(false);
                }

            if (idlePos != null)
                foreach (Transform i in idlePos)
                {
                    if (i == null)
                    {
                        Debug.LogError("found empty value in " + name);
                        continue;
                    }

                    i.gameObject.SetActive(false);
                }

            if (nightLightsGroup != null)
                nightLightsGroup.SetActive(false);

            if (duskLightsGroup != null)
                duskLightsGroup.SetActive(false);

            if (dayLightsGroup != null)
                dayLightsGroup.SetActive(false);

            if (dayWeatherLightsGroup != null)
                dayWeatherLightsGroup.SetActive(false);

            if (displayOnEnterGroup != null)
                displayOnEnterGroup.SetActive(false);

            // Unlike RegisterLoc, this registers every displayable, the first one included.
            foreach (DisplayableOfLoc i in locDisplayables)
                i.RegisterFromLoc();
        }

        /// <summary>
        /// Does the same move as CheckRainSolo with the result inverted: false when rainComponents
        /// was moved into rainComponent, true when there was nothing to move.
        /// </summary>
        public bool CheckRain()
        {
            if (rainComponents != null && rainComponents.Length > 0)
            {
                rainComponent = rainComponents[0];
                rainComponents = null;
                
                Debug.Log("missingTargetOnCombineActivation" + locConfig.name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves the first entry only when there are at least two; returns false in both branches.
        /// </summary>
        public bool CheckRainMultiple()
        {
            if (rainComponents != null && rainComponents.Length > 1)
            {
                rainComponent = rainComponents[0];
                rainComponents = null;

                Debug.Log("_buildCode" + locConfig.name);
                return false;
            }

            return false;
        }


        public virtual void OnPrgVirtualCom(bool onOff)
        {
        }


        public virtual void OnInsideElevatorChange(bool onOff)
        {
        }



        /// <summary>
        /// Reapplies the AmbianceManager's current sky and weather to this location without lerp.
        /// Rain and lightning are updated only in play mode, using the config's atmosphere
        /// perspective. Room light intensity is updated only in edit mode. The light angle is
        /// updated in both.
        /// </summary>
        public void UpdateInternalAmbiance()
        {
            DebugLogList.LogAmbiance("UpdateInternalAmbiance " + locConfig.location.ToString());

            // SetAmbiance ends in UpdateAudioAmbiance, which returns at once outside play mode.
            SetAmbiance(AmbianceManager.instance.GetCurrentSky(), AmbianceManager.instance.GetCurrentWeather(), false);

            if (Application.isPlaying)
                AmbianceManager.instance.UpdateRainAndLightnings(locConfig.atmospherePerspective);

            AmbianceManager.instance.UpdateLightAngle();

            if (!Application.isPlaying)
                AmbianceManager.instance.UpdateLightRoom_Intensity(locConfig.location);
        }

        /// <summary>
        /// Restarts the atmosphere loop and picks the safe music from the current time unit. Unless
        /// forced, it runs only when the camera brain's latest location is this one, so a location
        /// updated in the background does not take over the audio.
        /// </summary>
        public void UpdateAudioAmbiance(bool forced = false)
        {
            if (!Application.isPlaying)
                return;

            if (!forced && CameraBrain.instance.latestCamLocation != locConfig.location)
                return;

            DebugLogList.LogAudio(name + " updateSfxAtmosphere " + TimeManager.ABSTRACT_TIME.GetCurrentUnit().ToString());

            // The source is enabled, cleared and stopped first, so a preset with no clip for the
            // time unit leaves silence rather than the previous loop.
            AmbianceManager.instance.sfxAtmosphere.enabled = true;
            AudioSource atmosphereSource = AmbianceManager.instance.sfxAtmosphere.audioSource;
            atmosphereSource.enabled = true;
            AmbianceManager.instance.sfxAtmosphere.gameObject.SetActive(true);
            atmosphereSource.clip = null;
            atmosphereSource.Stop();

            var atmosphere = AtmospherePresetREF.GetByEnum(locConfig.atmospherePreset, false);

            // Evening units use the night clip, dawn and dusk use the dusk clip, and every other
            // unit uses the day clip.
            switch (TimeManager.ABSTRACT_TIME.GetCurrentUnit())
            {
                case TimeUnitType.evening:
                case TimeUnitType.lateEvening:
                case TimeUnitType.earlyEvening:
                    atmosphereSource.clip = atmosphere.night;
                    break;

                case TimeUnitType.dawn:
                case TimeUnitType.dusk:
                    atmosphereSource.clip = atmosphere.dusk;
                    break;

                default:
                    atmosphereSource.clip = atmosphere.day;
                    break;
            }

            if (atmosphereSource.clip != null)
                atmosphereSource.Play();

            WeatherType currentWeather = AmbianceManager.instance.GetCurrentWeather();
            // GreenStorm and Snow do not count as rainy here, so they keep the regular track.
            bool isRainy = currentWeather == WeatherType.Rain
                || currentWeather == WeatherType.StormNoLightning
                || currentWeather == WeatherType.StormLightning;

            var musicPreset = MusicPresetREF.GetByEnum(locConfig.presetMusic, false);
            MusicTrack music;

            // The evening case returns inside itself: it plays the evening track or fades out, and
            // the rain override below never applies. Time units not listed return without touching
            // the music.
            switch (TimeManager.ABSTRACT_TIME.GetCurrentUnit())
            {
                case TimeUnitType.evening:
                case TimeUnitType.lateEvening:
                case TimeUnitType.earlyEvening:
                    music = musicPreset.evening;
                    if (music != MusicTrack.NONE)
                    {
                        Debug.Log("Play Music of " + locConfig.GetTranslatedName() + "  - " + music.ToString());
                        BanqueSonore.PlaySafeMusic(music, true, BanqueSonore.MusicStartOption.previousMusicTime);
                    }
                    else
                        BanqueSonore.FadeOutMusic(MusicType.safe, 1f);
                    return;

                case TimeUnitType.earlyMorning:
                case TimeUnitType.morning:
                case TimeUnitType.lateMorning:
                case TimeUnitType.midday:
                    music = musicPreset.morning;
                    break;

                case TimeUnitType.earlyAfternoon:
                case TimeUnitType.afternoon:
                case TimeUnitType.lateAfternoon:
                    music = musicPreset.afternoon;
                    break;

                case TimeUnitType.dawn:
                case TimeUnitType.dusk:
                    music = musicPreset.twilight;
                    break;

                default:
                    return;
            }

            // The NONE check comes before the rain override, so an afternoon with no afternoon
            // track fades out even in rain with rainyDay set. With an afternoon track,
            // StormLightning and rainyDay set, rainyDay plays instead.
            if (music == MusicTrack.NONE)
            {
                BanqueSonore.FadeOutMusic(MusicType.safe, 1f);
                return;
            }

            if (isRainy && musicPreset.rainyDay != MusicTrack.NONE)
                music = musicPreset.rainyDay;

            BanqueSonore.PlaySafeMusic(music, true, BanqueSonore.MusicStartOption.previousMusicTime);
        }

        /// <summary>
        /// Switches this location's camera set through its CamLocVariation, if it has one (helper
        /// real, from CamLocVariation.LoadFromGameSave).
        /// </summary>
        public void SetCamLocVariation(int variation)
        {
            // Inactive children are searched too, so a disabled CamLocVariation is still found;
            // the location is passed as its integer value.
            CamLocVariation camLocVariation = GetComponentInChildren<CamLocVariation>(true);
            if (camLocVariation != null)
                camLocVariation.SetCamLocVariation((int)locConfig.location, variation);
        }

        /// <summary>
        /// The first clear shot camera that is active on this location or under it (its own
        /// clearShot when active), or null (helper real, from CutsceneTrackBindings).
        /// </summary>
        public CinemachineClearShot GetFirstActiveClearShot()
        {
            return GetComponentInChildren<CinemachineClearShot>(false);
        }

        /// <summary>
        /// The chair of this location's PC, for the PupitrePc_Generic consoles; locations without
        /// one keep null (BedroomNicoHerveLocManager, ScienceComputerRoomLocManager override it)
        /// (helper real).
        /// </summary>
        public virtual Chair GetPcChair()
        {
            return null;
        }

        /// <summary>
        /// Lights that follow the state of the location's PC; locations without such lights do
        /// nothing (helper real, overridden by the PC rooms' managers).
        /// </summary>
        public virtual void UpdateTriggerableLights()
        {
        }

        /// <summary>
        /// Sets the sky light groups and the weather objects, then hands over to the audio update,
        /// either directly or through a cutscene event.
        /// </summary>
        public virtual void SetAmbiance(SkyType skyType, WeatherType weatherType = WeatherType.Clear, bool doLerp = false)
        {
            DebugLogList.LogAmbiance("SetAmbiance of " + name);

            // Each case turns the other groups off before turning the chosen one on, so when two
            // fields share one object, as with dayDuskContent, that object ends active.
            switch (skyType)
            {
                case (SkyType.Day):

                    if (nightLightsGroup != null)
                        nightLightsGroup.SetActive(false);

                    if (duskLightsGroup != null)
                        duskLightsGroup.SetActive(false);

                    if (dawnLightsGroup != null)
                        dawnLightsGroup.SetActive(false);

                    // The day case reads the AmbianceManager's current weather, not the
                    // weatherType argument. Any weather other than Clear swaps dayLightsGroup for
                    // dayWeatherLightsGroup when that group exists, and keeps dayLightsGroup when
                    // it does not.
                    if (AmbianceManager.instance.GetCurrentWeather() != WeatherType.Clear)
                    {
                        if (dayWeatherLightsGroup != null)
                        {
                            dayWeatherLightsGroup.SetActive(true);

                            if (dayLightsGroup != null)
                                dayLightsGroup.SetActive(false);
                        }
                        else
                        if (dayLightsGroup != null)
                            dayLightsGroup.SetActive(true);
                    }
                    else
                    {
                        if (dayWeatherLightsGroup != null)
                            dayWeatherLightsGroup.SetActive(false);


                        if (dayLightsGroup != null)
                            dayLightsGroup.SetActive(true);

                    }

                    break;

                case (SkyType.Dawn):


                    if (dayWeatherLightsGroup != null)
                        dayWeatherLightsGroup.SetActive(false);


                    if (dayLightsGroup != null)
                        dayLightsGroup.SetActive(false);

                    // even if dusk, goal is to turn the group off
                    if (nightLightsGroup != null)
                        nightLightsGroup.SetActive(false);


                    // even if dusk, goal is to turn the group off
                    if (duskLightsGroup != null)
                        duskLightsGroup.SetActive(false);


                    // A location without a dawn group uses its dusk group at dawn.
                    if (dawnLightsGroup != null)
                        dawnLightsGroup.SetActive(true);
                    else if (duskLightsGroup != null)
                        duskLightsGroup.SetActive(true);


                    break;


                case (SkyType.MoonLight):
                case (SkyType.Night):

                    if (dayWeatherLightsGroup != null)
                        dayWeatherLightsGroup.SetActive(false);


                    if (dayLightsGroup != null)
                        dayLightsGroup.SetActive(false);

                    if (duskLightsGroup != null)
                        duskLightsGroup.SetActive(false);

                    if (dawnLightsGroup != null)
                        dawnLightsGroup.SetActive(false);


                    if (nightLightsGroup != null)
                        nightLightsGroup.SetActive(true);

                    break;

                // Dusk and any sky value not listed above get the dusk group.
                case SkyType.Dusk:
                default:

                    if (dayWeatherLightsGroup != null)
                        dayWeatherLightsGroup.SetActive(false);


                    if (dayLightsGroup != null)
                        dayLightsGroup.SetActive(false);

                    if (nightLightsGroup != null)
                        nightLightsGroup.SetActive(false);

                    if (dawnLightsGroup != null)
                        dawnLightsGroup.SetActive(false);

                    if (duskLightsGroup != null)
                        duskLightsGroup.SetActive(true);


                    break;



            }

            // This switch uses the weatherType argument. Rain and storms enable the reflections;
            // snow and every other weather disable them. Each case hides the weather objects it
            // does not use.
            switch (weatherType)
            {
                case (WeatherType.Rain):

                    if (rainComponent != null)
                        rainComponent.SetActive(true);

                    if (stormComponent != null)
                        stormComponent.SetActive(false);

                    if (rainReflections != null)
                        foreach (ShinySSRR.Reflections i in rainReflections)
                        {
                            i.enabled = true;
                        }


                    if (snowComponent != null)
                        snowComponent.SetActive(false);

                    break;

                // Storms show stormComponent and hide rain, or show rainComponent when the
                // location has no storm object. Snow is hidden.
                case (WeatherType.StormLightning):
                case (WeatherType.GreenStorm):
                case (WeatherType.StormNoLightning):

                    foreach (ShinySSRR.Reflections i in rainReflections)
                    {
                        i.enabled = true;
                    }

                    if (stormComponent != null)
                    {
                        stormComponent.SetActive(true);

                        if (rainComponent != null)
                            rainComponent.SetActive(false);
                    }
                    else
                    if (rainComponent != null)
                        rainComponent.SetActive(true);


                    if (snowComponent != null)
                        snowComponent.SetActive(false);

                    break;

                case (WeatherType.Snow):
                    foreach (ShinySSRR.Reflections i in rainReflections)
                    {
                        i.enabled = false;
                    }

                    if (snowComponent != null)
                        snowComponent.SetActive(true);


                    if (rainComponent != null)
                        rainComponent.SetActive(false);


                    if (stormComponent != null)
                        stormComponent.SetActive(false);

                    break;

                // Clear and every unlisted weather hide the rain, snow and storm objects.
                default:

                    foreach (ShinySSRR.Reflections i in rainReflections)
                    {
                        i.enabled = false;
                    }
                    // force stop
                    if (rainComponent != null)
                        rainComponent.SetActive(false);


                    if (snowComponent != null)
                        snowComponent.SetActive(false);


                    if (stormComponent != null)
                        stormComponent.SetActive(false);

                    break;
            }


            // lock noice to avoid conflict with cutscene sound system
            if (CutsceneManager.IsPlayingCutscene())
                if (CutsceneManager.CONTAINER != null)
                    if (CutsceneManager.CONTAINER.shutSfxDown) 
                    { 
                        // Sends the audio update as an updateAudioAmbience event result and
                        // returns, so UpdateAudioAmbiance is not called directly while such a
                        // cutscene plays.
                        new EventResultAction() { resultType = EventResult.updateAudioAmbience }.Call(name);
                        return;
                    }

            // Not forced, so it acts only if the camera's latest location is this one.
            UpdateAudioAmbiance(false);

        }

        /// <summary>
        /// Both sky influence getters read the same config flag.
        /// </summary>
        public bool HasSkyInfluence()
        {
            return locConfig.hasSkyInfluence;
        }

        public bool GetSkyInfluence()
        {
            return locConfig.hasSkyInfluence;
        }


        /// <summary>
        /// Uses a direct child named vCam_outPupitreRef when present. Otherwise it takes the first
        /// child camera of the cached clear shot, which needs Start to have run and at least one
        /// child camera.
        /// </summary>
        public CinemachineVirtualCamera GetOutPupitreCamRef()
        {
            if(transform.Find("vCam_outPupitreRef"))
                return transform.Find("vCam_outPupitreRef").GetComponent<CinemachineVirtualCamera>();



            return clearShot.ChildCameras[0].GetComponent<CinemachineVirtualCamera>();
        }

        /// <summary>
        /// Uses a direct child named fillToileReverse when present. Otherwise it takes the clear
        /// shot's second child camera, so the fallback needs at least two child cameras.
        /// </summary>
        public CinemachineVirtualCamera GetFpsCAm()
        {
            if (transform.Find("fillToileReverse"))
                return transform.Find("fillToileReverse").GetComponent<CinemachineVirtualCamera>();

            
            
            return clearShot.ChildCameras[1].GetComponent<CinemachineVirtualCamera>();
        }

        /// <summary>
        /// Editor validation that names the content groups and the root object after the config.
        /// Objects whose scene has no name are left untouched, and a missing config is only logged.
        /// </summary>
        public void OnValidate()
        {
            if (gameObject.scene.name == null)
                return;


            if (locConfig == null)
            {
                Debug.LogError("couldn't find locConfig for " + name);

                return;
            }

            // A day group shared with the dusk field becomes dayDuskContent, otherwise dayContent.
            // The dusk and night groups are renamed only when they are separate objects from the
            // day group.
            if (dayLightsGroup != null && duskLightsGroup != dayLightsGroup)
                dayLightsGroup.name = "dayContent";

            if (dayLightsGroup != null && duskLightsGroup == dayLightsGroup)
                dayLightsGroup.name = "dayDuskContent";

            if (duskLightsGroup != null && duskLightsGroup != dayLightsGroup)
                duskLightsGroup.name = "duskContent";

            if (nightLightsGroup != null && nightLightsGroup != dayLightsGroup)
                nightLightsGroup.name = "nightContent";

            if (displayOnEnterGroup != null)
                displayOnEnterGroup.name = "enterGroup";

            // FindGameObject searches for this LOC_ prefix plus the location name; locations set
            // to none keep their current name.
            if (locConfig.location != LocationProperty.none)
                gameObject.name = "LOC_" + locConfig.location.ToString();
        }

        /// <summary>
        /// Same conditions as OnValidate, applied with a different set of names for the groups and
        /// the root object.
        /// </summary>
        public void RenameContentGroups()
        {
            if (gameObject.scene.name == null)
                return;

            if (locConfig == null)
            {
                Debug.LogError(" " + name);
                return;
            }

            if (dayLightsGroup != null && duskLightsGroup != dayLightsGroup)
                dayLightsGroup.name = "OnGuideDEMATER ";

            if (dayLightsGroup != null && duskLightsGroup == dayLightsGroup)
                dayLightsGroup.name = "core";

            if (duskLightsGroup != null && duskLightsGroup != dayLightsGroup)
                duskLightsGroup.name = "";

            if (nightLightsGroup != null && nightLightsGroup != dayLightsGroup)
                nightLightsGroup.name = ":";

            if (displayOnEnterGroup != null)
                displayOnEnterGroup.name = "Awake";

            if (locConfig.location != LocationProperty.none)
                gameObject.name = "\ntype::virtual_structure" + locConfig.location.ToString();
        }





        /// <summary>
        /// randomized pos on the concerned loc
        /// </summary>
        public Transform GetStudyPos()
        {
            return studyPos[UnityEngine.Random.Range(0, studyPos.Length)];
        }

        /// <summary>
        /// Same random pick as GetStudyPos(); throws on an empty array.
        /// </summary>
        public Transform PickStudyPos()
        {
            return studyPos[UnityEngine.Random.Range(0, studyPos.Length)];
        }


        /// <summary>
        /// Turns off every sky light group, weather object and reflection, skipping null reflection
        /// entries; the enter group is left as it is.
        /// </summary>
        public void KillAllAmbiance()
        {
            if (dayLightsGroup != null)
                dayLightsGroup.SetActive(false);


            if (dayWeatherLightsGroup != null)
                dayWeatherLightsGroup.SetActive(false);

            if (nightLightsGroup != null)
                nightLightsGroup.SetActive(false);

            if (duskLightsGroup != null)
                duskLightsGroup.SetActive(false);

            if (dawnLightsGroup != null)
                dawnLightsGroup.SetActive(false);

            if (rainComponent != null)
                rainComponent.SetActive(false);

            foreach (ShinySSRR.Reflections i in rainReflections)
            {
                if (i != null)
                    i.enabled = false;

            }

            if (snowComponent != null)
                snowComponent.SetActive(false);

            if (stormComponent != null)
                stormComponent.SetActive(false);
        }

        /// <summary>
        /// True only when no registered manager has this location, the reverse of HasManager. A
        /// manager without a config is logged before its location is read.
        /// </summary>
        public static bool ToStart(LocationProperty _location)
        {
            foreach (LocManager i in LocManager.loadedList)
            {
                if (i.locConfig == null)
                    Debug.LogError(i.name + "reset");

                if (i.locConfig.location == _location)
                    return false;
            }

            return true;
        }

        public static void ClearLoadedList()
        {
            LocManager.loadedList.Clear();
        }

        public static void RAZ_fromRestart()
        {
            LocManager.loadedList.Clear();
        }
     



            /// <summary>
            /// Finds the manager by the root object name that OnValidate writes, so it works
            /// without registration in loadedList. GameObject.Find returns only active objects, so
            /// an inactive location root reads as missing.
            /// </summary>
            public static LocManager FindGameObject(LocationProperty _location, bool canBeNull = false)
        {
            GameObject appletScene = GameObject.Find("LOC_" + _location.ToString());

            if (appletScene == null || appletScene.GetComponent<LocManager>() == null)
            {
                if (!canBeNull)
                    Debug.LogError("LocManager for " + _location.ToString() + " not found");

                return null;
            }

            return appletScene.GetComponent<LocManager>();
        }

        // OPENING / PORTE SCELLéE
        public bool HasKnockOutWall()
        {
            // True with one or more walls; HasSeveralKnockOutWalls needs two or more.
            if (knockOutWall.Length == 0)
                return false;
            else return true;
        }

        public bool HasSeveralKnockOutWalls()
        {
            return knockOutWall.Length > 1;
        }

        /// <summary>
        /// True when any registered manager has this location; IsLoaded makes the same check.
        /// </summary>
        public static bool HasManager(LocationProperty _location)
        {
            foreach (LocManager i in LocManager.loadedList)
            {
                if (i.locConfig == null)
                    Debug.LogError(i.name + " locError, no config found");

                if (i.locConfig.location == _location)
                    return true;
            }

            return false;
        }

        public static bool IsLoaded(LocationProperty _location)
        {
            foreach (LocManager i in LocManager.loadedList)
            {
                if (i.locConfig == null)
                    Debug.LogError(i.name + " ");

                if (i.locConfig.location == _location)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Plain index access, same as GetCodePosById.
        /// </summary>
        public Transform GetCodePos(int id)
        {
            return codePos[id];
        }

        /// <summary>
        /// called by mccDoors during its animation start
        /// </summary>
        public void OnMcDoorsClosed()
        {
            // The closed elevator never triggers the hook.
            if (locConfig.location == LocationProperty.closedElevator)
                return;

            // Once scene init has ended, the hook is skipped if an active guide is in this
            // location, if the player is here and outside the elevator, or if any real unit is
            // here. Before that, it runs unconditionally.
            if (GameScene.initEnd)
            {
                foreach (RealGuide i in RealGuide.liste)
                {
                    if (!i.gameObject.activeSelf)
                        continue;


                    if (i.realUnit.GetLocation(false) == locConfig.location)
                        return;
                }

                if (RealPlayerParametersV2.instance.GetLocationCached() == locConfig.location && RealPlayerParametersV2.instance.isInsideElevator == false)
                    return;

                if (RealUnitUtilities.IsThere_InLocation(locConfig.location))
                    return;
            }


            DebugLogList.LogElevator("OnMcDoorsClosed_IfNoHumanRemaining");
            OnMcDoorsClosed_IfNoHumanRemaining();
        }

        /// <summary>
        /// Same checks and hook call as OnMcDoorsClosed, with a different log line.
        /// </summary>
        public void CheckMcDoorsClosed()
        {
            if (locConfig.location == LocationProperty.closedElevator)
                return;

            if (GameScene.initEnd)
            {
                foreach (RealGuide i in RealGuide.liste)
                {
                    if (!i.gameObject.activeSelf)
                        continue;

                    if (i.realUnit.GetLocation(false) == locConfig.location)
                        return;
                }

                if (RealPlayerParametersV2.instance.GetLocationCached() == locConfig.location && RealPlayerParametersV2.instance.isInsideElevator == false)
                    return;

                if (RealUnitUtilities.IsThere_InLocation(locConfig.location))
                    return;
            }

            DebugLogList.LogElevator("blue");
            OnMcDoorsClosed_IfNoHumanRemaining();
        }






        /// <summary>
        /// Forwards player detection to the door-opening hook.
        /// </summary>
        public void OnPlayerDetected()
        {

            OnOpeningMcDoors();
        }


        /// <summary>
        /// Tells the laptop, when one exists, which location the player left; the log runs only in
        /// play mode.
        /// </summary>
        public virtual void OnPlayerExit()
        {
            if (Application.isPlaying)
                DebugLogList.LogRealPlayer("OnPlayerExit " + name);

            if (LaptopDynamic.instance)
                LaptopDynamic.instance.OnPlayerExitLoc(locConfig.location);
            
        }

        public Transform GetResearchPosByIndex(int id) { return researchPos[id]; } }
}
