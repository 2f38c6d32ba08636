
/*
 * Central MonoBehaviour of the real-world scene: it holds scene references, keeps the registries
 * of command boxes and factory doors that scanners add at load, and turns exterior objects, cloud
 * layers and global fog on or off from the viewed location and the current sky and weather. Awake
 * stores the component in the static instance, which the static entry points UpdateExtLoc and
 * GetFactoryDoor then read. UpdateExtLoc picks the exterior state, hands the location config to
 * SetupFog, then calls SetupExtLocSpecific on the instance. LoadFromSavegame pushes saved values
 * into the laptop, elevator, dam corridor, circuit panels, bridge camera and other managers.
 * Initialisation runs the location managers and the elevator before the player parameters, then
 * finishes camera and ambiance setup in a callback.
 */
namespace IFSCL.RealWorld
{
    using System.Collections.Generic;
    using System.Linq;
    using IFSCL.Save;
    using IFSCL.UI;
    using TMPro;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.Playables;
    using UnityEngine.Serialization;

    public class RealWorldStage : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; static methods depend on it, and GetFactoryDoor fills it by scene lookup
        /// only outside play mode.
        /// </summary>
        public static RealWorldStage instance;
        public static bool init;

        public Transform worldBase;
        public Mesh defaultMesh;

        public GameObject exteriorElements;

        /// <summary>
        /// FormerlySerializedAs keeps scene values that were saved under the old field name when
        /// the field is deserialized.
        /// </summary>
        [FormerlySerializedAs("nightAndSunsetClouds_Factory")]
        public GameObject nightAndDuskClouds_Factory;

        public GameObject dayClouds_Factory;
        public GameObject stormyFog_Factory;

        public GameObject factoryExtFront;
        public GameObject trancheCathedraleMachines_RIGHT;

        public GameObject posMonteCharge_0;

        public GameObject cathedralAntifall;

        public MeshRenderer shutterRenderer;
        public Collider shutterCollider;
        public Elevator3D elevator3D;

        /// <summary>
        /// Grown by OnScannersLoaded with no duplicate references; entries can be null, and both
        /// VFX methods skip those.
        /// </summary>
        public InteractiveElement[] commandBoxes;

        public GameObject posPupitreSC_fpsController;
        public GameObject posPupitrePC_fpsController;
        public GameObject posPupitreLP_fpsController;
        // Where RealPlayer puts the fps controller at a laptop placed on the floor (helper realworld3).
        public GameObject posPupitreLP_Floor_fpsController;
        public GameObject posPupitreCa_fpsController;
        public GameObject posPupitreFC_fpsController;

        public GameObject glitchScreenEffect;

        [FormerlySerializedAs("posWatchFootballMatch")]
        public GameObject posWatchSoccerMatch;

        public GameObject stickyNotes;
        [SerializeField] private LaptopDynamic dynamicLaptop;
        /// <summary>
        /// ConnectKadicAntenna compares against this flag and acts only on a change, so writing the
        /// field directly skips the message and the program refresh.
        /// </summary>
        public bool isAntennaConnected;

        public PlayableDirector[] otherCutscenesPlayables = new PlayableDirector[0];

        public bool fogAutomated = true;
        public float dividerCableScale = 38.1f;
        /// <summary>
        /// Re-sorted by orderID on every registration, so GetFactoryDoor's index is the door's rank
        /// by orderID, not the order in which doors were registered.
        /// </summary>
        public List<FactoryDoorController> factoryDoorsList = new List<FactoryDoorController>();

        /// <summary>
        /// Assigns the singleton before anything else so later static calls in the same frame can
        /// reach it, then initialises the laptop and hides the sticky notes.
        /// </summary>
        public void Awake()
        {
            instance = this;
            dynamicLaptop.Init();
            stickyNotes.SetActive(false);
        }

        public void Start()
        {
        }

        /// <summary>
        /// Resets every registered door, skipping entries whose objects have been destroyed or are
        /// null.
        /// </summary>
        public void Raz()
        {
            foreach (FactoryDoorController factoryDoorController in factoryDoorsList)
            {
                if (factoryDoorController != null)
                {
                    factoryDoorController.ResetRaz();
                }
            }
        }

        /// <summary>
        /// Called as scanners load; both registries get duplicate-free appends by reference, so
        /// loading the same scanner twice has no extra effect.
        /// </summary>
        public void OnScannersLoaded(InteractiveElement commandBox, FactoryDoorController factoryDoor)
        {
            // Arrays cannot grow, so the array is copied into a list, appended to, and copied
            // back.
            var tempList = commandBoxes.ToList();
            if (!tempList.Contains(commandBox))
                tempList.Add(commandBox);
            commandBoxes = tempList.ToArray();

            if (!factoryDoorsList.Contains(factoryDoor))
                factoryDoorsList.Add(factoryDoor);
            // Example: doors with orderID 2 and then 0 registered in that order end up as [0, 2],
            // so GetFactoryDoor(0) returns the orderID 0 door.
            factoryDoorsList = factoryDoorsList.OrderBy(x => x.orderID).ToList();
        }

        /// <summary>
        /// Outside play mode the exterior state stays false, but fog is still applied. In play mode
        /// the BO_RealWorld location always shows the exterior, and other locations take the
        /// exteriorElements flag from their config.
        /// </summary>
        public static void UpdateExtLoc()
        {
            var state = false;
            if (Application.isPlaying)
            {
                // The camera brain is looked up by its GameObject name when its singleton is not
                // set yet, because the latest viewed location is read from it.
                if (CameraBrain.instance == null)
                {
                    CameraBrain.instance = GameObject.Find("CameraBrain").GetComponent<CameraBrain>();
                }
                if (CameraBrain.GetLatestVIEW_Location() == LocationProperty.BO_RealWorld)
                {
                    state = true;
                }
                else
                {
                    state = LocConfig.Get(CameraBrain.GetLatestVIEW_Location(), false).exteriorElements;
                }
            }
            SetupFog(LocConfig.Get(CameraBrain.GetLatestVIEW_Location(), true));

            // Without a registered stage only the fog changes, and exterior objects and clouds
            // stay as they are.
            if (instance != null)
            {
                instance.SetupExtLocSpecific(state);
            }
        }

        /// <summary>
        /// The animator is enabled first and the state is played from normalized time 0, so a new
        /// call restarts the effect even while it is running.
        /// </summary>
        public void DoGlitchScreen()
        {
            this.glitchScreenEffect.GetComponent<Animator>().enabled = true;
            glitchScreenEffect.GetComponent<Animator>().Play("GlitchRoomPP", 0, 0);
        }

        /// <summary>
        /// Each subsystem is restored in its own try block, so one failure shows a critical message
        /// and the rest still load. The manager calls at the end are not wrapped, and an exception
        /// there leaves this method.
        /// </summary>
        public static void LoadFromSavegame(RealWorldData data)
        {
            try
            {
                if (data.lpPos != "") //si pas rien, pour vérifier si existe car bouge au cours de la trame
                {
                    LaptopSpawnPos.Get(data.lpPos).Call(false, true);

                    // States caught in the middle of a transition snap back to where they started:
                    // a save taken while Closing restores the laptop open, and one taken while
                    // Opening restores it closed.
                    switch ((OpenCloseStatus)data.lpOcs)
                    {
                        case OpenCloseStatus.Open:
                        case OpenCloseStatus.Closing:
                            LaptopDynamic.instance.interactiveOpenClose.Open(true);
                            break;
                        case OpenCloseStatus.Opening:
                        case OpenCloseStatus.Closed:
                            LaptopDynamic.instance.interactiveOpenClose.Close(true);
                            break;
                    }
                }
            }
            catch
            {
                MSG.AffCriticalInfo("couldn't load laptop pos");
            }

            try
            {
                // Restores the elevator's position index and door state, then its password and
                // lock flag.
                Elevator3D.Instance.SetDirectAt(data.evPosIndex, data.evDOp);
                Elevator3D.Instance.lockingPassword = data.evP;
                Elevator3D.Instance.locked = data.evLck;
            }
            catch
            {
                MSG.AffCriticalInfo("couldn't load elevator saved data from savegame");
            }

            try
            {
                DamCorridorLocManager.doorLabLocked = data.dDamLabLck;
                DamCorridorLocManager.SetLockingPassword(data.dDamLabP);
            }
            catch
            {
                MSG.AffCriticalInfo("couldn't load damCorridor saved data from savegame");
            }

            try
            {
                // Panels are all locked or all unlocked together before the required circuit
                // configuration is restored from its saved ID.
                if (data.hasCircuitsLocked)
                {
                    SupercCircuitsManager.Instance.LockAllPanels();
                }
                else
                {
                    SupercCircuitsManager.Instance.UnlockAllPanels();
                }

                SupercCircuitsManager.Instance.SetRequiredConfig(ScCircuitConfig.GetByID(data.scRequiredConfigID));
            }
            catch
            {
                MSG.AffCriticalInfo("couldn't load realWorld saved data from savegame");
            }

            try
            {
                FactoryBridgeLocManager.instance.EnableReverseCam(data.bridgeCamReversed);
            }
            catch
            {
                MSG.AffCriticalInfo("couldn't load realWorld saved data from savegame");
            }

            // These restores have no try block, unlike the ones above.
            Manhole.LoadFromSaveGame(data.manholeParkOpened);
            Pupitre.LoadFromSaveGame(data.pSubData);
            Scanner.LoadFromSaveGame(data.scannerSubData);
            SupercalculateurLocManager.instance.LoadFromSaveGame(data);
            LabLocManager.instance.LoadFromSaveGame(data);
            ScBattery.LoadFromSaveGame(data.scBatteryEnergy);
        }

        /// <summary>
        /// Precedence: a missing or fog-disabled config turns fog off, then RedStorm weather
        /// overrides any sky, then Day, Dawn, Dusk and Night/MoonLight are checked in turn. If no
        /// branch matches, fog settings are left as they were.
        /// </summary>
        static void SetupFog(LocConfig _lc)
        {
            if (_lc == null || !_lc.enableFog)
            {
                RenderSettings.fog = false;
                return;
            }

            // Under a red storm the colour is always the ambiance's red storm colour, and
            // defaultFogsColors only chooses between default and red-quake distances.
            if (AmbianceManager.instance.GetCurrentWeather() == WeatherType.RedStorm)
            {
                RenderSettings.fogColor = AmbianceManager.instance.defaultFogRedStorm;
                if (_lc.defaultFogsColors)
                {
                    RenderSettings.fogStartDistance = _lc.defaultFogDistance.x;
                    RenderSettings.fogEndDistance = _lc.defaultFogDistance.y;
                }
                else
                {
                    RenderSettings.fogStartDistance = _lc.fogRedQuakeDistance.x;
                    RenderSettings.fogEndDistance = _lc.fogRedQuakeDistance.y;
                }

                RenderSettings.fog = true;
                return;
            }

            // With default colours, the Day colour depends on weather: the ambiance day colour for
            // Clear, white for Snow, and the ambiance weather colour otherwise.
            if (AmbianceManager.instance.GetCurrentSky() == SkyType.Day)
            {
                if (_lc.defaultFogsColors)
                {
                    if (AmbianceManager.instance.GetCurrentWeather() ==
                        WeatherType.Clear)
                        RenderSettings.fogColor = AmbianceManager.instance.defaultFogDayColor;
                    else
                    {
                        if (AmbianceManager.instance.GetCurrentWeather() ==
                            WeatherType.Snow)
                            RenderSettings.fogColor = Color.white;
                        else
                            RenderSettings.fogColor =
                                AmbianceManager.instance.defaultFogDayWeather;
                    }

                    // Snow pulls fog closer, to 90% of the start and 70% of the end: default
                    // distances (20, 100) become start 18 and end 70.
                    if (AmbianceManager.instance.GetCurrentWeather() == WeatherType.Snow)
                    {
                        RenderSettings.fogStartDistance = _lc.defaultFogDistance.x -
                                                          0.1f * _lc.defaultFogDistance.x;
                        RenderSettings.fogEndDistance = _lc.defaultFogDistance.y -
                                                        0.3f * _lc.defaultFogDistance.y;
                    }
                    else
                    {
                        RenderSettings.fogStartDistance = _lc.defaultFogDistance.x;
                        RenderSettings.fogEndDistance = _lc.defaultFogDistance.y;
                    }
                }
                else
                {
                    RenderSettings.fogColor = _lc.fogDayColor;
                    RenderSettings.fogStartDistance = _lc.fogDayDistance.x;
                    RenderSettings.fogEndDistance = _lc.fogDayDistance.y;
                }

                RenderSettings.fog = true;
                return;
            }

            // Dawn and Dusk always take their colour from the ambiance manager. The custom branch
            // changes only the distances and reuses the location's day distances.
            if (AmbianceManager.instance.GetCurrentSky() == SkyType.Dawn)
            {
                if (_lc.defaultFogsColors)
                {
                    RenderSettings.fogColor = AmbianceManager.instance.defaultFogDawnColor;
                    RenderSettings.fogStartDistance = _lc.defaultFogDistance.x;
                    RenderSettings.fogEndDistance = _lc.defaultFogDistance.y;
                }
                else
                {
                    RenderSettings.fogColor = AmbianceManager.instance.defaultFogDawnColor;
                    RenderSettings.fogStartDistance = _lc.fogDayDistance.x;
                    RenderSettings.fogEndDistance = _lc.fogDayDistance.y;
                }

                RenderSettings.fog = true;
                return;
            }

            if (AmbianceManager.instance.GetCurrentSky() == SkyType.Dusk)
            {
                if (_lc.defaultFogsColors)
                {
                    RenderSettings.fogColor = AmbianceManager.instance.defaultFogDuskColor;
                    RenderSettings.fogStartDistance = _lc.defaultFogDistance.x;
                    RenderSettings.fogEndDistance = _lc.defaultFogDistance.y;
                }
                else
                {
                    RenderSettings.fogColor = AmbianceManager.instance.defaultFogDuskColor;
                    RenderSettings.fogStartDistance = _lc.fogDayDistance.x;
                    RenderSettings.fogEndDistance = _lc.fogDayDistance.y;
                }

                RenderSettings.fog = true;
                return;
            }

            // Night and MoonLight share one setup; only the custom branch uses the location's own
            // night colour and distances.
            if (AmbianceManager.instance.GetCurrentSky() == SkyType.Night ||
                AmbianceManager.instance.GetCurrentSky() == SkyType.MoonLight)
            {
                if (_lc.defaultFogsColors)
                {
                    RenderSettings.fogColor = AmbianceManager.instance.defaultFogNightColor;
                    RenderSettings.fogStartDistance = _lc.defaultFogDistance.x;
                    RenderSettings.fogEndDistance = _lc.defaultFogDistance.y;
                }
                else
                {
                    RenderSettings.fogColor = _lc.fogNightColor;
                    RenderSettings.fogStartDistance = _lc.fogNightDistance.x;
                    RenderSettings.fogEndDistance = _lc.fogNightDistance.y;
                }

                RenderSettings.fog = true;
                return;
            }
        } //https://docs.unity3d.com/ScriptReference/RenderSettings-fogMode.html

        /// <summary>
        /// No-op when the requested state equals the current one, so repeated calls do not repeat
        /// the message or the program run.
        /// </summary>
        public void ConnectKadicAntenna(bool _onOff, bool _withMsg)
        {
            if (isAntennaConnected != _onOff)
            {
                isAntennaConnected = _onOff;

                if (_withMsg)
                {
                    if (_onOff)
                    {
                        // The localized sentence has its [X] placeholder replaced by the window
                        // title of the netControl program.
                        MSG.AffMultiple(MSG.GetSentence("kadicAntennaConnectedToX").Replace("[X]", MSG.GetWindowTitleName(ProgramConfigName.netControl.ToString())),
                            OSTarget.SC, MSGcolor.blue);
                    }
                    else
                    {
                        MSG.AffMultiple(MSG.GetSentence("kadicAntennaDisconnected"), OSTarget.SC, MSGcolor.blue);
                    }
                }

                if (_onOff)
                {
                    // The program is executed only on connection, while its graph is refreshed for
                    // both connection and disconnection.
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgNetControl>().Execution(false, false);
                }

                ProgramsF.GetA_SC<IFSCL.Programs.PrgNetControl>().graph.UpdateContent();
            }
        }

        /// <summary>
        /// Lab, supercalculator and elevator are initialised in that order and synchronously; the
        /// remaining steps run in the callback passed to RealPlayerParametersV2. onComplete is
        /// invoked only from that callback.
        /// </summary>
        public void Initialisation(UnityAction onComplete)
        {
            LabLocManager.instance.Initialisation();
            SupercalculateurLocManager.instance.Initialisation();
            elevator3D.Initialisation();
            // The try covers the call to RealPlayerParametersV2.Initialisation, and so the
            // callback only if it runs before that call returns. On failure the loading screen
            // switches back to the menu and onComplete is not called.
            try
            {
                RealPlayerParametersV2.instance.Initialisation(() =>
                {
                    TimeManager.InitAmbiance();
                    CameraBrain.instance.Initialisation();
                    RealPlayerParametersV2.instance.PostInit();
                    onComplete?.Invoke();
                });
            }
            catch (System.Exception ex)
            {
                MSG.AffCriticalInfo("LoadingError " + ex);
                SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.gameToMenu, false, true);
            }
        }

        /// <summary>
        /// In play mode this relies on Awake having set instance. An index outside the list throws
        /// the List indexer's ArgumentOutOfRangeException.
        /// </summary>
        public static FactoryDoorController GetFactoryDoor(int _positionIndex)
        {
            if (instance == null && !Application.isPlaying)
            {
                instance = GameObject.Find("RealWorld").GetComponent<RealWorldStage>();
            }
            return instance.factoryDoorsList[_positionIndex];
        }

        /// <summary>
        /// The ext argument controls only exteriorElements; the three cloud and fog objects follow
        /// the ambiance alone, and with no ambiance manager all three are turned off.
        /// </summary>
        public void SetupExtLocSpecific(bool ext)
        {
            exteriorElements.SetActive(ext);
            if (AmbianceManager.instance)
            {
                // Example: a Night sky with Clear weather turns on the night/dusk clouds and the
                // stormy fog and keeps the day clouds off, because the day clouds need both Day
                // sky and Clear weather.
                nightAndDuskClouds_Factory.SetActive(AmbianceManager.instance.GetCurrentSky() ==
                                                     SkyType.MoonLight || AmbianceManager.instance.GetCurrentWeather() ==
                                                     WeatherType.RedStorm ||
                                                     AmbianceManager.instance.GetCurrentSky() ==
                                                     SkyType.Night || AmbianceManager
                                                         .instance.GetCurrentSky() ==
                                                     SkyType.Dusk);
                dayClouds_Factory.SetActive(AmbianceManager.instance.GetCurrentSky() ==
                                            SkyType.Day
                                            && AmbianceManager.instance.GetCurrentWeather() ==
                                            WeatherType.Clear);
                stormyFog_Factory.SetActive(AmbianceManager.instance.GetCurrentSky() ==
                                            SkyType.MoonLight ||
                                            AmbianceManager.instance.GetCurrentSky() ==
                                            SkyType.Night || AmbianceManager
                                                .instance.GetCurrentWeather() == WeatherType
                                                .Rain || AmbianceManager.instance.GetCurrentWeather() ==
                                            WeatherType.StormNoLightning || AmbianceManager.instance.GetCurrentWeather() ==
                                            WeatherType.GreenStorm || AmbianceManager
                                                .instance.GetCurrentWeather() ==
                                            WeatherType.StormLightning ||
                                            AmbianceManager.instance.GetCurrentWeather() ==
                                            WeatherType.Snow);
            }
            else
            {
                nightAndDuskClouds_Factory.SetActive(false);
                dayClouds_Factory.SetActive(false);
                stormyFog_Factory.SetActive(false);
            }
        }

        /// <summary>
        /// The effect is instantiated once per box under its transform, at local origin with zero
        /// rotation, and cached in the box's Electrifiable. Later calls reuse it and only
        /// re-electrify.
        /// </summary>
        public void SpawnXanafiedVFX_onCommandBox()
        {
            foreach (InteractiveElement commandBox in this.commandBoxes)
            {
                if (commandBox == null)
                {
                    continue;
                }

                if (commandBox.GetComponent<Electrifiable>().electricVFX == null)
                {
                    var VFX_Prefab = GameSceneData.ResourcesLoadReplacement_FX("FX_commandBoxElectrified_Prefab") as GameObject;
                    var FX_commandBoxElectrified_Instance =
                        GameObject.Instantiate(VFX_Prefab, commandBox.transform);
                    FX_commandBoxElectrified_Instance.transform.localPosition = Vector3.zero;
                    FX_commandBoxElectrified_Instance.transform.localRotation =
                        Quaternion.Euler(Vector3.zero);
                    commandBox.GetComponent<Electrifiable>().electricVFX =
                        FX_commandBoxElectrified_Instance;
                }

                commandBox.GetComponent<Electrifiable>().DoElectrify(true);
            }
        }

        /// <summary>
        /// Only switches electrification off. The VFX instances are not destroyed and stay
        /// referenced, so a later spawn reuses them.
        /// </summary>
        public void DeleteXanafiedVFX_onCommandBox()
        {
            foreach (InteractiveElement commandBox in this.commandBoxes)
            {
                if (commandBox == null)
                {
                    continue;
                }

                commandBox.GetComponent<Electrifiable>().DoElectrify(false);
            }
        }
    }
}
