/*
 * Gates the game's console logging by subsystem. A ScriptableObject asset holds one switch per
 * area plus a master switch, and static methods write a tagged message only when the asset is
 * loaded, the master switch is off and that area's switch is on. Before the first scene loads, the
 * runtime hook loads the asset from Resources into the static instance that every method reads.
 * Until then, messages from most methods are silently dropped. In player builds the master switch
 * is forced off, so the per-area switches alone decide what prints. DisableLogs turns every
 * per-area switch off on the loaded asset.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DebugLogList", menuName = "Evdevo/DebugLogList")][System.Serializable]
public class DebugLogList : ScriptableObject
{
    /// <summary>
    /// Shared reference read by every Log method. It is null until the before-scene-load hook runs,
    /// or until LogLecteur or LogElevator loads it on demand. The checks use Unity's object
    /// truthiness, so a destroyed asset also counts as missing and the message is dropped.
    /// </summary>
    public static DebugLogList instance;
    /// <summary>
    /// Master switch checked before any per-area flag: while true, every Log method prints nothing
    /// whatever its own flag says. It only has effect in the editor, because the load hook clears
    /// it on the loaded instance in builds.
    /// </summary>
    [SerializeField] public bool disableAllInEditor;

    /// <summary>
    /// Not read by any method in this class and not cleared by DisableLogs, so its value stays as
    /// set on the asset.
    /// </summary>
    [SerializeField] public bool displayAudioDebug;

    /// <summary>
    /// Each private switch below is set in the inspector and read only by its matching Log method
    /// here.
    /// </summary>
    [SerializeField] private bool logLoadingScreen;

    [SerializeField] private bool logLoad;

    [SerializeField] private bool logMenuBase;

    [SerializeField] private bool logRealCanvas;

    [SerializeField] private bool logAgenda;

    [SerializeField] private bool logMenuButton;

    [SerializeField] private bool logDialogs;

    [SerializeField] private bool logSaveSystem;

    /// <summary>
    /// Public switches such as this one can also be read or set directly by other code, not only
    /// through LogAmbiance.
    /// </summary>
    [SerializeField] public bool logAmbiance;

    [SerializeField] private bool logRealUnits;

    [SerializeField] private bool logRealGuides;

    [SerializeField] private bool logCostumeSwap;

    [SerializeField] private bool logLyokoGuides;

    [SerializeField] private bool logGuerrier;

    [SerializeField] public bool logBattleSystem;

    [SerializeField] public bool logXana;

    [SerializeField] public bool logXanaATK;

    [SerializeField] private bool logEnergy;

    [SerializeField] private bool logInstall;

    [SerializeField] private bool logCameraBrain;

    [SerializeField] private bool logRealPlayer;

    [SerializeField] private bool logCutscene;

    [SerializeField] private bool logInventory;

    [SerializeField] private bool logCarteVirtuelle;

    [SerializeField] private bool logVBuild;

    [SerializeField] private bool logTowerScan;

    [SerializeField] private bool logSoftwareCode;

    [SerializeField] private bool logCrdManager;

    [SerializeField] private bool logElevator;

    [SerializeField] private bool logLecteur;

    [SerializeField] private bool logGameScene;

    [SerializeField] private bool logCursor;

    [SerializeField] private bool logCursorPointer;

    [SerializeField] private bool logTpsFeedback;

    [SerializeField] private bool logInteractive;

    [SerializeField] private bool logTerminal;

    [SerializeField] private bool logRadialMenu;

    [SerializeField] public bool logComCard;

    [SerializeField] private bool logHolo;

    [SerializeField] private bool logFade;

    [SerializeField] private bool logWindows;

    [SerializeField] public bool logSkid;

    [SerializeField] private bool logSkTrans;

    [SerializeField] private bool logGMap;

    [SerializeField] public bool logTime;

    [SerializeField] public bool logAudio;

    [SerializeField] private bool logFocus;

    [SerializeField] private bool logRaz;

    [SerializeField] private bool logMission;

    /// <summary>
    /// Static and not serialized, so it is not stored in the asset and keeps its true default each
    /// run. It only controls the trace line the load hook prints in the editor.
    /// </summary>
    public static bool logBeforeSceneLoad = true;

    /// <summary>
    /// BeforeSceneLoad runs once at startup, before the first scene's objects wake, so instance is
    /// normally set before any scene code calls a Log method.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void OnBeforeSceneLoadRuntimeMethod()
    {
        // The trace goes out through Debug.Log directly, because instance is not loaded yet and
        // the class's own gates could not pass.
        if (Application.isEditor)
        {
            if (logBeforeSceneLoad)
            {
                Debug.Log("OnBeforeSceneLoadRuntimeMethod - DebugLogs list");
            }
        }

        // The path is relative to a Resources folder, so the asset must be named DebugLogList_DB
        // inside a BDD subfolder. Only LogLecteur and LogElevator try the load again later.
        instance = Resources.Load<DebugLogList>("BDD/DebugLogList_DB");
        // On a missing asset only this error is reported. Afterwards the other Log methods fail
        // their instance check and return without output instead of throwing.
        if (instance == null)
        {
            Debug.LogError("DebugLogs list cannot be found");
        }

        // In a build the master switch is cleared on the loaded instance, so a value left true in
        // the inspector cannot silence a player build. The per-area flags then decide alone.
        if (!Application.isEditor && instance != null)
        {
            instance.disableAllInEditor = false;
        }
    }

    /// <summary>
    /// The pattern shared by the per-area methods: first require a loaded instance with the master
    /// switch off, then the area's flag, then print the text after a fixed tag. Example: with
    /// logLoadingScreen on, LogLoadingScreen("start") prints "LOADSCR/ start".
    /// </summary>
    public static void LogLoadingScreen(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logLoadingScreen)
            {
                Debug.Log("LOADSCR/ " + _a);
            }
        }
    }

    public static void LogLoad(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logLoad)
            {
                Debug.Log("LOAD/ " + _a);
            }
        }
    }

    /// <summary>
    /// Unlike most methods, this one and LogRealCanvas, LogAgenda, LogMenuButton and LogCostumeSwap
    /// print the text with no tag, so their lines cannot be filtered by prefix.
    /// </summary>
    public static void LogMenuBase(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logMenuBase)
            {
                Debug.Log(_a);
            }
        }
    }

    public static void LogRealCanvas(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logRealCanvas)
            {
                Debug.Log(_a);
            }
        }
    }

    public static void LogAgenda(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logAgenda)
            {
                Debug.Log(_a);
            }
        }
    }

    public static void LogMenuButton(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logMenuButton)
            {
                Debug.Log(_a);
            }
        }
    }

    public static void LogDialogs(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logDialogs)
            {
                Debug.Log("DL/ " + _a);
            }
        }
    }

    /// <summary>
    /// Reads the logSaveSystem flag, whose name does not match the method's, and tags messages
    /// "SAVELOAD/".
    /// </summary>
    public static void LogSave(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logSaveSystem)
            {
                Debug.Log("SAVELOAD/ " + _a);
            }
        }
    }

    public static void LogAmbiance(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logAmbiance)
            {
                Debug.Log("AMBIENCE/ " + _a);
            }
        }
    }

    public static void LogRealUnits(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logRealUnits)
            {
                Debug.Log("REALU/ " + _a);
            }
        }
    }

    public static void LogRealGuides(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logRealGuides)
            {
                Debug.Log("REALG/ " + _a);
            }
        }
    }

    /// <summary>
    /// The only method taking a second name argument; it is printed before the message.
    /// </summary>
    public static void LogLyokoGuides(string _nom, string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logLyokoGuides)
            {
                // In the editor the line is wrapped in console rich-text color tags, so it shows
                // colored there. In builds it is printed plain with a different tag, "LYOKOG/"
                // rather than "LGUIDE/", so filters must match the one being viewed.
                if (Application.isEditor)
                {
                    // The match is case-sensitive and "over" is tested first. Example: a _nom of
                    // "overskid" gets the first color, not the skid one. With the flag on in the
                    // editor, a null _nom throws here, because Contains is called on it.
                    if (_nom.Contains("over"))
                    {
                        Debug.Log("<color=#FFF988>LGUIDE/ " + _nom + ": " + _a + "</color>");
                    }
                    else if (_nom.Contains("skid"))
                    {
                        Debug.Log("<color=#FFD867>LGUIDE/ " + _nom + ": " + _a + "</color>");
                    }
                    else
                    {
                        Debug.Log("<color=yellow>LGUIDE/ " + _nom + ": " + _a + "</color>");
                    }
                }
                else
                {
                    Debug.Log("LYOKOG/ " + _nom + ": " + _a);
                }
            }
        }
    }

    public static void LogGuerrier(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logGuerrier)
            {
                Debug.Log("G/ " + _a);
            }
        }
    }

    public static void LogBattleSystem(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logBattleSystem)
            {
                Debug.Log("BATTLE/ " + _a);
            }
        }
    }

    public static void LogTpsFeedback(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logTpsFeedback)
            {
                Debug.Log("TPSFeedback/ " + _a);
            }
        }
    }

    /// <summary>
    /// Tags messages "LEC/".
    /// </summary>
    public static void LogLecteur(string _a)
    {
        // Loads the asset itself if the hook has not set instance, so this method can print before
        // it runs. If the asset is missing, the load is tried again on every call.
        if (instance == null) instance = Resources.Load<DebugLogList>("BDD/DebugLogList_DB");
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logLecteur)
            {
                Debug.Log("LEC/ " + _a);
            }
        }
    }

    /// <summary>
    /// Tags messages "GAMESCENE/".
    /// </summary>
    public static void LogGameScene(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logGameScene)
            {
                // The editor colors only the tag, not the message. The build line has no space
                // after the slash: "GAMESCENE/x" against "GAMESCENE/ x" in the editor.
                if (Application.isEditor)
                {
                    Debug.Log("<color=cyan>GAMESCENE/</color> " + _a);
                }
                else
                {
                    Debug.Log("GAMESCENE/" + _a);
                }
            }
        }
    }

    public static void LogCursor(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logCursor)
            {
                Debug.Log("CURSOR/ " + _a);
            }
        }
    }

    public static void LogCursorPointer(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logCursorPointer)
            {
                Debug.Log("CURSORPOINTER/ " + _a);
            }
        }
    }

    public static void LogInteractive(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logInteractive)
            {
                Debug.Log("INT/ " + _a);
            }
        }
    }

    public static void LogTerminal(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logTerminal)
            {
                Debug.Log("TERMINAL/ " + _a);
            }
        }
    }

    public static void LogRadialMenu(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logRadialMenu)
            {
                Debug.Log("RADIALMENU/ " + _a);
            }
        }
    }

    /// <summary>
    /// LogXana and LogXanaATK read separate flags, so either can be on alone. Their tags "XANA/"
    /// and "XANATK/" differ only by the suffix.
    /// </summary>
    public static void LogXana(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logXana)
            {
                Debug.Log("XANA/ " + _a);
            }
        }
    }

    public static void LogXanaATK(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logXanaATK)
            {
                Debug.Log("XANATK/ " + _a);
            }
        }
    }

    public static void LogEnergy(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logEnergy)
            {
                Debug.Log("ENERG/ " + _a);
            }
        }
    }

    public static void LogInstall(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logInstall)
            {
                Debug.Log("INSTA/ " + _a);
            }
        }
    }

    public static void LogCameraBrain(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logCameraBrain)
            {
                Debug.Log("CAMBRAIN/ " + _a);
            }
        }
    }

    public static void LogRealPlayer(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logRealPlayer)
            {
                Debug.Log("PLAYER/ " + _a);
            }
        }
    }

    public static void LogCutscene(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logCutscene)
            {
                Debug.Log("CUTSC/ " + _a);
            }
        }
    }

    public static void LogInventory(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logInventory)
            {
                Debug.Log("INV/ " + _a);
            }
        }
    }

    public static void LogCarteVirtuelle(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logCarteVirtuelle)
            {
                Debug.Log("CARTEV/ " + _a);
            }
        }
    }

    public static void LogVBuild(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logVBuild)
            {
                Debug.Log("VBUILD/ " + _a);
            }
        }
    }

    /// <summary>
    /// The method is spelled LogTowerscan while its flag is logTowerScan, so searches must account
    /// for the casing.
    /// </summary>
    public static void LogTowerscan(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logTowerScan)
            {
                Debug.Log("TOWERSCAN/ " + _a);
            }
        }
    }

    public static void LogCrdManager(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logCrdManager)
            {
                Debug.Log("CRDM/ " + _a);
            }
        }
    }

    /// <summary>
    /// Tags messages "ELEV/".
    /// </summary>
    public static void LogElevator(string _a)
    {
        // Same on-demand load as LogLecteur, so elevator messages can also print before the
        // startup hook has set instance.
        if (instance == null) instance = Resources.Load<DebugLogList>("BDD/DebugLogList_DB");
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logElevator)
            {
                Debug.Log("ELEV/ " + _a);
            }
        }
    }

    public static void LogCostumeSwap(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logCostumeSwap)
            {
                Debug.Log(_a);
            }
        }
    }

    public static void LogSoftwareCode(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logSoftwareCode)
            {
                Debug.Log("SOFT/ " + _a);
            }
        }
    }

    public static void LogComCard(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logComCard)
            {
                Debug.Log("COMCARD/ " + _a);
            }
        }
    }

    public static void LogHolo(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logHolo)
            {
                Debug.Log("HOLO/ " + _a);
            }
        }
    }

    public static void LogFade(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logFade)
            {
                Debug.Log("FADE/ " + _a);
            }
        }
    }

    public static void LogWindows(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logWindows)
            {
                Debug.Log("WIN/ " + _a);
            }
        }
    }

    public static void LogSkid(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logSkid)
            {
                Debug.Log("SKID/ " + _a);
            }
        }
    }

    public static void LogSkTrans(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logSkTrans)
            {
                Debug.Log("SKTRANS/ " + _a);
            }
        }
    }

    public static void LogGMap(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logGMap)
            {
                Debug.Log("GMAP/ " + _a);
            }
        }
    }

    /// <summary>
    /// Tags messages "TIME/".
    /// </summary>
    public static void LogTime(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logTime)
            {
                Debug.Log("TIME/ " + _a);
            }
        }
    }

    /// <summary>
    /// Reads logAudio, not displayAudioDebug, which no method here uses.
    /// </summary>
    public static void LogAudio(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logAudio)
            {
                Debug.Log("AUDIO/ " + _a);
            }
        }
    }

    /// <summary>
    /// Shares logFocus and the "FOCUS/" tag with the overload below, so one switch controls both.
    /// </summary>
    public static void LogFocus(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logFocus)
            {
                Debug.Log("FOCUS/ " + _a);
            }
        }
    }

    // Same as LogFocus(string), with the object the message is about (TerminalShortcutSetter passes its gameObject).
    public static void LogFocus(string _a, Object _context)
    {
        // Debug.Log with a context object lets the Unity console highlight that object when the
        // entry is selected. The gating is identical to the one-argument overload.
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logFocus)
            {
                Debug.Log("FOCUS/ " + _a, _context);
            }
        }
    }

    public static void LogRaz(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logRaz)
            {
                Debug.Log("RAZ/ " + _a);
            }
        }
    }

    /// <summary>
    /// Tags messages "MISSION/".
    /// </summary>
    public static void LogMission(string _a)
    {
        if (instance && !instance.disableAllInEditor)
        {
            if (instance.logMission)
            {
                Debug.Log("MISSION/ " + _a);
            }
        }
    }

    /// <summary>
    /// Clears all per-area log switches on the loaded instance, but leaves disableAllInEditor and
    /// displayAudioDebug as they were. If nothing is loaded it does nothing, and switches turned
    /// off this way stay off until set again. In the editor, changes to a loaded asset apply to the
    /// asset itself, so the cleared flags outlast play mode. A new switch must be added to this
    /// list as well, or it survives DisableLogs.
    /// </summary>
    public static void DisableLogs()
    {
        // The null test uses Unity's equality, so a destroyed asset is skipped as well as a
        // missing one.
        if (instance != null)
        {
            instance.logAgenda = false;
            instance.logLoadingScreen = false;
            instance.logLoad = false;
            instance.logMenuBase = false;
            instance.logRealCanvas = false;
            instance.logMenuButton = false;
            instance.logDialogs = false;
            instance.logSaveSystem = false;
            instance.logAmbiance = false;
            instance.logRealUnits = false;
            instance.logRealGuides = false;
            instance.logLyokoGuides = false;
            instance.logGuerrier = false;
            instance.logBattleSystem = false;
            instance.logXana = false;
            instance.logXanaATK = false;
            instance.logEnergy = false;
            instance.logInstall = false;
            instance.logCameraBrain = false;
            instance.logRealPlayer = false;
            instance.logCutscene = false;
            instance.logInventory = false;
            instance.logCarteVirtuelle = false;
            instance.logVBuild = false;
            instance.logTowerScan = false;
            instance.logCrdManager = false;
            instance.logElevator = false;
            instance.logLecteur = false;
            instance.logGameScene = false;
            instance.logCursor = false;
            instance.logCursorPointer = false;
            instance.logTpsFeedback = false;
            instance.logInteractive = false;
            instance.logTerminal = false;
            instance.logRadialMenu = false;
            instance.logComCard = false;
            instance.logHolo = false;
            instance.logFade = false;
            instance.logWindows = false;
            instance.logSkid = false;
            instance.logSkTrans = false;
            instance.logGMap = false;
            instance.logTime = false;
            instance.logAudio = false;
            instance.logFocus = false;
            instance.logSoftwareCode = false;
            instance.logCostumeSwap = false;
            instance.logRaz = false;
            instance.logMission = false;
        }
    }
}
