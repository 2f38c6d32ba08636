// The game's global variables: the shared world objects (supercomputers, sectors, vehicles, heroes),
// the game mode, the language, the save folders and the data that a save holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs.TryoN;

namespace IFSCL
{
    /// <summary>
    /// Static state shared by every scene for the whole run of the application. Calls build it up
    /// in steps: PRE_LOAD for the folders and menu data, InitSavableData (or Reboot) for a new
    /// game's data, OnGameInit once the scene exists, then InitLyoko and InitSeaWorlds, and
    /// LoadFromSavegame last, because it writes into objects the earlier calls created or found.
    /// </summary>
    public static class VarG
    {
        // Version and build
        public static string buildNumber = "5.0";
        public static int revisionNumber = 0;
        public static string followTxtVersion = "5";
        public static string followTxtVersionX = "5X";
        public static string followTxtVersionWithDots = "5.0.0";

        // Game state
        public static GameMode gameMode = GameMode.None;
        /// <summary>
        /// Reboot clears modePause, modePauseRebootFENLEREN and cipher. Nothing in this class
        /// resets the other flags in this group, so they keep their values across a Reboot.
        /// </summary>
        public static bool modePause;
        public static bool modePauseRebootFENLEREN;
        public static bool isQuittingApplication;
        public static bool EditorStartedOnGameScene;
        public static bool cipher;
        public static bool quickCT_DevirtMode;
        public static bool firstStoryCutscenePlayed;
        public static bool hasRestartedGameOnce;
        public static bool restartCutscene;
        public static bool reloadedFromSave;
        public static bool hasPlayerFinishedRoomMovement;
        public static bool hasDoneInitialSplashScreen;
        public static bool hasMenuAssets;
        public static bool hasGameAssets;
        public static bool hasSimAssets;
        public static bool hasArbitraryAssets;
        // Loading-screen flags: the video may start, the power was cut before a restart, the last room
        // was Norma's, the player's input stays locked after loading, the launcher reached its server.
        public static bool canVideoPlay;
        public static bool stopPowerWasTriggered;
        public static bool lastRoomWasNorma;
        public static bool skipInputUnlock;
        public static bool serverConnected;
        /// <summary>The heroes chosen for the mission (TaldalorFonctions skins the one picked among them).</summary>
        public static LyokoGuide[] chosenHeroList = new LyokoGuide[0];
        public static bool allowAutoSaveStory = true;
        public static float VideoSpeed = 1f;
        public static int excaliburEquipped;
        public static int associatedModule = -1;
        public static int currentLY;
        public static int idLastScene;
        public static int startStoryMode;
        /// <summary>The credit a new story save starts with (MenuBaseMain.ChildrenOverrides.cs).</summary>
        public static int defaultCredit;
        public static string ScreenName = "";
        /// <summary>
        /// A static initializer runs when VarG is first used, so this holds the time of that first
        /// use, not the time the application started.
        /// </summary>
        public static DateTime DT_LostAccessMenus = DateTime.Now;

        /// <summary>Index of the save the current game was loaded from, -1 for a new game.</summary>
        public static int currentGameLoadedFromAnySave = -1;
        /// <summary>
        /// Reboot resets this flag and the index above, but not currentGameLoadedFromSave.
        /// </summary>
        public static bool currentGameLoadedIsAutoSave;
        public static bool currentGameLoadedFromSave;

        // Language
        public static string[] langagesListe = { "en", "fr", "es", "it", "pl", "pt" };
        /// <summary>
        /// Only two voice languages against six text languages, so langageVoices is kept apart from
        /// langage.
        /// </summary>
        public static string[] langagesVoicesListe = { "en", "fr" };
        public static string langage = "en";
        public static string langageVoices = "en";
        /// <summary>
        /// These defaults equal what OnLangageChanged gives for English, so they are correct before
        /// that method first runs.
        /// </summary>
        public static string twoPoints = ": ";
        public static string twoPointsIndispo = "Unavailable: ";
        public static string ClockName = "Clock";
        /// <summary>
        /// OnLangageChanged leaves this text and the line prefix unchanged.
        /// </summary>
        public static string achievementObtainedText = "Achievement obtained";
        public static string internetLinePrefix = "> ";
        public static string macrocodeImpact = "";
        public static char deliCommandMini = '.';
        public static char deliCommandBis = ' ';
        /// <summary>
        /// 42 single-character strings: the 26 lowercase letters, the ten digits, a space and five
        /// punctuation marks. All letters are lowercase, so an uppercase key string matches none of
        /// them.
        /// </summary>
        public static string[] desiredStringKeys =
        {
            "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u",
            "v", "w", "x", "y", "z", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", " ", ".", ",", "-", "_", "@",
        };

        // Folders (under the engine's application folders)
        public static string savePath = Path.Combine(Application.persistentDataPath, "Saves");
        public static string sharedPath = Path.Combine(Application.persistentDataPath, "Shared");
        public static string screenshotPath = Path.Combine(Application.persistentDataPath, "Screenshots");
        /// <summary>
        /// Ends with "/" so a file name can be appended by plain concatenation. The other folders
        /// have no trailing separator.
        /// </summary>
        public static string inLauncherPath = Path.Combine(Application.streamingAssetsPath, "Launcher") + "/";
        public static string pluginsPath = Path.Combine(Application.persistentDataPath, "Plugins");
        public static string remote_fileInfoUrlForBug = "file://" + Path.Combine(Application.streamingAssetsPath, "Launcher", "BugReportVersion.txt");
        public static string GAME_save_FILE_NAME = "game";
        public static string VIRT_MAT_FOLDER = "virtmat";
        public static string SaveDirCUSTOM = "custom";
        public static string AutoSaveKeySTORY = "_auto";
        public static string ThirdPartyKeySTORY = "_story";

        // Saved data
        public static OtherData otherData;
        /// <summary>
        /// InitSavableData always makes a new otherData, but creates fkeys and persistant only when
        /// they are null. These two therefore survive a Reboot, and only a save that holds them
        /// replaces them.
        /// </summary>
        public static FKeysData fkeys;
        public static PersistentData persistant;
        public static InspirationManager inspiration;
        public static VitalityManager vitality;
        public static DiscretionManager discretion;

        // Virtual worlds
        public static Supercalculateur scLyoko;
        /// <summary>
        /// scLyoko is set by InitLyoko and scReseau by InitSeaWorlds.
        /// </summary>
        public static Supercalculateur scReseau;
        /// <summary>
        /// Each Territoire field here holds the same object as its Param field, seen through the
        /// base type. Reboot nulls carthage only, so carthageParam keeps its object until InitLyoko
        /// runs again.
        /// </summary>
        public static Territoire carthage;
        public static TerritoireCarthage carthageParam;
        public static Territoire reseau;
        public static TerritoireReseau reseauParam;
        public static Territoire replika;
        public static TerritoireReplika replikaParam;
        public static Territoire replika_carthage;
        public static Territoire desert;
        public static Territoire foret;
        public static Territoire montagne;
        public static Territoire banquise;
        public static GarageSkidState garageSkid;
        /// <summary>
        /// Nothing in this class fills or clears these two lists.
        /// </summary>
        public static List<Vector3> gridPositionsSc = new List<Vector3>();
        public static List<Vector3> gridPositionsHubsBorders = new List<Vector3>();
        /// <summary>Bounds of the sectors' camps: x min, y min, z min, x max, z max, y max.</summary>
        public static int[] sectorsCampLimits = { -500, -500, -500, 500, 500, 500 };

        // Vehicles
        public static Skidbladnir skidbladnir;
        /// <summary>
        /// InitSeaWorlds fills these from the first four entries of Navskid.listeNavskid, in this
        /// order. If the list is shorter, the rest stay null.
        /// </summary>
        public static Navskid navskidP;
        public static Navskid navskidR;
        public static Navskid navskidY;
        public static Navskid navskidS;
        /// <summary>
        /// OnGameInit finds these by name: the first OverVehicle whose nom, lowercased, contains
        /// "bike", "board" or "wing".
        /// </summary>
        public static OverVehicle overbike;
        public static OverVehicle overboard;
        public static OverVehicle overwing;
        public static TransporterState transporter;

        // Creatures
        public static MeduseFonctions meduseFonction;
        public static GardienFonctions gardienFonction;
        public static KolosseFonctions kolosseFonction;
        public static CytatoFonctions cytatoFonction;
        public static TaldalorFonctions taldalorFonction;

        // Real world
        public static Scanner scanner0;
        public static Scanner scanner1;
        public static Scanner scanner2;
        public static Canvas directCanvas;
        public static OSTarget miniLyoko = OSTarget.SC;
        /// <summary>
        /// InitSavableData replaces all four with new networks, each of content type NONE.
        /// </summary>
        public static TryoNetwork tryoNetworkKadic;
        public static TryoNetwork tryoNetworkFactory;
        public static TryoNetwork tryoNetworkCarthage;
        public static TryoNetwork tryoNetworkDiderot;

        // Characters in each step of virtualisation
        public static List<CharacterBase> scanliste = new List<CharacterBase>();
        public static List<CharacterBase> virtingliste = new List<CharacterBase>();
        public static List<CharacterBase> virtliste = new List<CharacterBase>();
        public static List<CharacterBase> devirtliste = new List<CharacterBase>();
        public static List<CharacterBase> revirtliste = new List<CharacterBase>();
        public static List<CharacterBase> transfertliste = new List<CharacterBase>();
        public static List<CharacterBase> wanabeTransfListe = new List<CharacterBase>();
        public static List<CharacterBase> perdusliste = new List<CharacterBase>();
        public static List<CharacterBase> frontiereliste = new List<CharacterBase>();
        public static List<CharacterBase> xanaPocketliste = new List<CharacterBase>();
        public static List<CharacterBase> translatedList = new List<CharacterBase>();
        // The team asked for at the end of a game (Results.LaunchScene.cs counts it); nothing fills it
        public static List<CharacterBase> equipDemande = new List<CharacterBase>();

        // Heroes and other characters, made once (as Camps makes its camps); each registers itself in LyokoGuerrier.listeLG.
        // Phone: 6 then its CharacterBase value on eight digits (06-..-..-..-.. on the phone); initials: its name's first two letters.
        public static LyokoGuerrier aelita = new LyokoGuerrier(CharacterBase.aelita, 600000004, "AE", LocationProperty.bedroomAelita);
        public static LyokoGuerrier jeremie = new LyokoGuerrier(CharacterBase.jeremie, 600000003, "JE", LocationProperty.bedroomJ);
        public static LyokoGuerrier odd = new LyokoGuerrier(CharacterBase.odd, 600000006, "OD", LocationProperty.bedroomUlrichOdd);
        public static LyokoGuerrier ulrich = new LyokoGuerrier(CharacterBase.ulrich, 600000005, "UL", LocationProperty.bedroomUlrichOdd);
        public static LyokoGuerrier yumi = new LyokoGuerrier(CharacterBase.yumi, 600000007, "YU", LocationProperty.ishiBedroom);
        public static LyokoGuerrier william = new LyokoGuerrier(CharacterBase.william, 600000008, "WI", LocationProperty.bedroomWilliam);
        public static LyokoGuerrier taldalor = new LyokoGuerrier(CharacterBase.taldalor, 600000002, "TA");
        public static LyokoGuerrier jim = new LyokoGuerrier(CharacterBase.jim, 600000009, "JI", LocationProperty.bedroomJim);
        public static LyokoGuerrier delmas = new LyokoGuerrier(CharacterBase.delmas, 600000010, "DE");
        public static LyokoGuerrier sissi = new LyokoGuerrier(CharacterBase.sissi, 600000011, "SI", LocationProperty.bedroomSissi);
        public static LyokoGuerrier herve = new LyokoGuerrier(CharacterBase.herve, 600000018, "HE", LocationProperty.bedroomNicoHerve);
        public static LyokoGuerrier nicolas = new LyokoGuerrier(CharacterBase.nicolas, 600000017, "NI", LocationProperty.bedroomNicoHerve);
        public static LyokoGuerrier mathias = new LyokoGuerrier(CharacterBase.mathias, 600000016, "MA", LocationProperty.bedroomMathias);
        public static LyokoGuerrier milly = new LyokoGuerrier(CharacterBase.milly, 600000019, "MI", LocationProperty.bedroomMillyTamiya);
        public static LyokoGuerrier tamiya = new LyokoGuerrier(CharacterBase.tamiya, 600000020, "TA", LocationProperty.bedroomMillyTamiya);
        public static LyokoGuerrier christophe = new LyokoGuerrier(CharacterBase.christophe, 600000022, "CH", LocationProperty.bedroomChristophe);
        public static LyokoGuerrier suzanne = new LyokoGuerrier(CharacterBase.suzanne, 600000023, "SU");
        public static LyokoGuerrier yolande = new LyokoGuerrier(CharacterBase.yolande, 600000025, "YO");
        public static LyokoGuerrier waldo = new LyokoGuerrier(CharacterBase.waldo, 600000038, "WA");

        /// <summary>
        /// Null until InitPluginLoader first runs.
        /// </summary>
        public static LyokoPluginLoader.PluginLoader pluginLoader;

        /// <summary>
        /// Only stores the mode and has no other effect.
        /// </summary>
        public static void SetGameMode(GameMode mode)
        {
            gameMode = mode;
        }

        /// <summary>Resets the data a save holds to a new game's values.</summary>
        public static void InitSavableData()
        {
            // otherData, the three managers and the four networks are always rebuilt, while
            // persistant and fkeys are kept when already set. The character lists are cleared
            // last.
            otherData = new OtherData();
            persistant ??= new PersistentData();
            fkeys ??= new FKeysData();
            inspiration = new InspirationManager();
            vitality = new VitalityManager();
            discretion = new DiscretionManager();
            tryoNetworkKadic = new TryoNetwork(TryNetWorldLink.kadic, CdContentType.NONE);
            tryoNetworkFactory = new TryoNetwork(TryNetWorldLink.factory, CdContentType.NONE);
            tryoNetworkCarthage = new TryoNetwork(TryNetWorldLink.carthage, CdContentType.NONE);
            tryoNetworkDiderot = new TryoNetwork(TryNetWorldLink.diderot, CdContentType.NONE);
            ResetCharacterLists();
        }

        /// <summary>Called once the game scene is built: links the shared objects of the scene.</summary>
        public static void OnGameInit()
        {
            // FindObjectOfType returns null when no active object of the type exists. When there
            // are several, which one it returns is not defined.
            skidbladnir = UnityEngine.Object.FindObjectOfType<Skidbladnir>();
            garageSkid = UnityEngine.Object.FindObjectOfType<GarageSkidState>();
            transporter = UnityEngine.Object.FindObjectOfType<TransporterState>();
            meduseFonction = UnityEngine.Object.FindObjectOfType<MeduseFonctions>();
            gardienFonction = UnityEngine.Object.FindObjectOfType<GardienFonctions>();
            kolosseFonction = UnityEngine.Object.FindObjectOfType<KolosseFonctions>();
            cytatoFonction = UnityEngine.Object.FindObjectOfType<CytatoFonctions>();
            taldalorFonction = UnityEngine.Object.FindObjectOfType<TaldalorFonctions>();
            // The names are matched in lowercase as substrings, so a nom of "Overbike" becomes
            // "overbike", which contains "bike". A name holding two of the words would be picked
            // for both fields.
            List<OverVehicle> overs = UnityEngine.Object.FindObjectsOfType<OverVehicle>().ToList();
            overbike = overs.Find(o => o.nom.ToLower().Contains("bike"));
            overboard = overs.Find(o => o.nom.ToLower().Contains("board"));
            overwing = overs.Find(o => o.nom.ToLower().Contains("wing"));
            scanner0 = Scanner.GetScanner(0);
            scanner1 = Scanner.GetScanner(1);
            scanner2 = Scanner.GetScanner(2);
        }

        /// <summary>Links Lyoko as the scene holds it (before its sectors are set up, which read it): Carthage, the four surface sectors and the Lyoko supercomputer.</summary>
        public static void InitLyoko()
        {
            // With no Carthage in the scene, both carthage fields become null and scLyoko falls
            // back to the first entry of Supercalculateur.listeSc, which is null if that list is
            // empty.
            carthageParam = UnityEngine.Object.FindObjectsOfType<TerritoireCarthage>().FirstOrDefault();
            carthage = carthageParam;
            // FindSector compares the lowercased nom with the enum value's name. For example,
            // TerritoireChoix.forest gives "forest", so a nom of "Forest" matches and a nom of
            // "Foret" does not. A sector that is not found stays null.
            desert = FindSector(TerritoireChoix.desert);
            foret = FindSector(TerritoireChoix.forest);
            montagne = FindSector(TerritoireChoix.mountain);
            banquise = FindSector(TerritoireChoix.ice);
            scLyoko = carthageParam != null ? carthageParam.superc : Supercalculateur.listeSc.FirstOrDefault();
            // Searches only when OnGameInit found no garage, keeping the object it already linked.
            garageSkid ??= UnityEngine.Object.FindObjectOfType<GarageSkidState>();
        }

        /// <summary>Links the digital sea as the scene holds it: the network, the replikas and the four navskids.</summary>
        public static void InitSeaWorlds()
        {
            reseauParam = UnityEngine.Object.FindObjectsOfType<TerritoireReseau>().FirstOrDefault();
            reseau = reseauParam;
            // Unlike scLyoko there is no fallback: with no network, scReseau is null.
            scReseau = reseauParam != null ? reseauParam.superc : null;
            // replika is the first replika of any name. replika_carthage is the first whose nom
            // contains "carthage" in any case, so the two fields can hold the same object.
            replikaParam = UnityEngine.Object.FindObjectsOfType<TerritoireReplika>().FirstOrDefault();
            replika = replikaParam;
            replika_carthage = UnityEngine.Object.FindObjectsOfType<TerritoireReplika>().FirstOrDefault(t => t.nom.ToLower().Contains("carthage"));
            // Each index is checked against Count first, so a short list gives nulls rather than
            // an exception.
            navskidP = Navskid.listeNavskid.Count > 0 ? Navskid.listeNavskid[0] : null;
            navskidR = Navskid.listeNavskid.Count > 1 ? Navskid.listeNavskid[1] : null;
            navskidY = Navskid.listeNavskid.Count > 2 ? Navskid.listeNavskid[2] : null;
            navskidS = Navskid.listeNavskid.Count > 3 ? Navskid.listeNavskid[3] : null;
        }

        /// <summary>Puts back the data of a save (see VarGData, which copies them).</summary>
        public static void LoadFromSavegame(VarGData data)
        {
            // A null save leaves every value as it was.
            if (data == null)
            {
                return;
            }
            // Each part is replaced only when the save holds it. A save without a part keeps the
            // value already there, from InitSavableData or an earlier load.
            if (data.otherData != null)
            {
                otherData = data.otherData;
            }
            if (data.storyLockData != null)
            {
                StoryConstantList.LoadFrom_Savegame(data.storyLockData);
            }
            if (data.fkeysData != null)
            {
                fkeys = data.fkeysData;
            }
            if (data.persistantData != null)
            {
                persistant = data.persistantData;
            }
            // The vehicle timers are loaded only when OnGameInit found the vehicle; otherwise that
            // part of the save is skipped.
            if (overbike != null && data.timeOverbike != null)
            {
                overbike.time_TillReuse.LoadFrom_Savegame(data.timeOverbike);
            }
            if (overboard != null && data.timeOverboard != null)
            {
                overboard.time_TillReuse.LoadFrom_Savegame(data.timeOverboard);
            }
            if (overwing != null && data.timeOverwing != null)
            {
                overwing.time_TillReuse.LoadFrom_Savegame(data.timeOverwing);
            }
            // The three managers get the save's values only if InitSavableData created them. If
            // they are null, these calls are skipped.
            discretion?.SetDirectValue(data.playerDiscretion);
            inspiration?.SetDirectValue(data.playerInspiration);
            vitality?.SetDirectValue(data.playerVitality);
            // Called for every save, with whatever value the save holds.
            CreatureUnique.Load_FromSavegame(data.timeUniqueCreatures);
        }

        /// <summary>Before the first scene: the save folders exist and the data that menus read is there.</summary>
        public static void PRE_LOAD()
        {
            // Directory.CreateDirectory does nothing when the folder already exists, so this is
            // safe to call on every start.
            Directory.CreateDirectory(savePath);
            Directory.CreateDirectory(sharedPath);
            // ??= keeps data already loaded and creates only what is missing.
            otherData ??= new OtherData();
            persistant ??= new PersistentData();
            fkeys ??= new FKeysData();
        }

        /// <summary>Called when the text language changes: the punctuation follows the language's typography.</summary>
        public static void OnLangageChanged()
        {
            // Worked example: with "fr", twoPoints becomes " : " and twoPointsIndispo becomes
            // "Indisponible : ". Any other code gives ": " and "Unavailable: ".
            bool french = langage == "fr";
            twoPoints = french ? " : " : ": ";
            twoPointsIndispo = (french ? "Indisponible" : "Unavailable") + twoPoints;
            ClockName = french ? "Horloge" : "Clock";
        }

        /// <summary>Starts the plug-ins of the plug-in folder, once.</summary>
        public static void InitPluginLoader()
        {
            // Runs once. pluginLoader is set before LoadPlugins, so if loading fails, later calls
            // still return here and do not retry.
            if (pluginLoader != null)
            {
                return;
            }
            if (!Directory.Exists(pluginsPath))
            {
                Directory.CreateDirectory(pluginsPath);
            }
            pluginLoader = new LyokoPluginLoader.PluginLoader(pluginsPath);
            pluginLoader.LoadPlugins();
        }

        /// <summary>Back to the state of a fresh start, before a new game is set up.</summary>
        public static void Reboot()
        {
            // Resets only the game mode, the pause and cipher flags, the save index and flag, and
            // two world links. Everything else keeps its value until the scene init methods run
            // again.
            gameMode = GameMode.None;
            modePause = false;
            modePauseRebootFENLEREN = false;
            cipher = false;
            currentGameLoadedFromAnySave = -1;
            currentGameLoadedIsAutoSave = false;
            skidbladnir = null;
            carthage = null;
            // Called last, so the new game's data is rebuilt and the character lists cleared,
            // while persistant and fkeys are kept.
            InitSavableData();
        }

        public static string GetSavePath(bool shared)
        {
            // The folder is created on demand, so callers always get an existing folder. The path
            // has no trailing separator.
            string path = shared ? sharedPath : savePath;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>The sector named as Territoire.SetSectorID names them.</summary>
        private static Territoire FindSector(TerritoireChoix name)
        {
            // FindObjectsOfType leaves out inactive objects, so an inactive sector is not found
            // and the method returns null.
            return UnityEngine.Object.FindObjectsOfType<Territoire>().FirstOrDefault(t => t.nom.ToLower() == name.ToString());
        }

        private static void ResetCharacterLists()
        {
            scanliste.Clear();
            virtingliste.Clear();
            virtliste.Clear();
            devirtliste.Clear();
            revirtliste.Clear();
            transfertliste.Clear();
            wanabeTransfListe.Clear();
            perdusliste.Clear();
            frontiereliste.Clear();
            xanaPocketliste.Clear();
            translatedList.Clear();
        }
    }
}
