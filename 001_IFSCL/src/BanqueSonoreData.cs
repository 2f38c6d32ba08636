/*
 * Holds references to the game's audio clips and one audio mixer in a single ScriptableObject
 * asset, which can be created from the Assets > Create menu entry declared on the class. Other
 * code reads the public fields directly to choose what to play. The class itself plays nothing and
 * keeps no state beyond the references assigned in the inspector. Its only logic is
 * GetRandomFootstep, which maps a FloorType to one of four footstep arrays and returns a random
 * element from that array. Header and Space attributes only shape the inspector layout, so fields
 * are grouped by the order they are declared in, not by their names.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace IFSCL
{
    /// <summary>
    /// Classe contenant la liste de tous les sons du jeu.
    /// </summary>
    [CreateAssetMenu(fileName = "BanqueSonoreData", menuName = "Evdevo/BanqueSonoreData")]
    public class BanqueSonoreData : ScriptableObject
    {
        /// <summary>
        /// The mixer is only stored here, for other code to route or adjust playback. Nothing in
        /// this class reads it, so an empty slot only shows up where the mixer is used.
        /// </summary>
        [Header("Mixer")] public AudioMixer mainAudioMixer;
        
        /// <summary>
        /// Both Header attributes on this one field draw their captions above diffVirtEnd, and the
        /// Space adds a gap. The inspector therefore shows two stacked titles before the first
        /// clip, and every field after it stays under them until the next Header.
        /// </summary>
        [Header("Sons Atomiques")]
        [Header("Sons")]
        [Space]
        public AudioClip diffVirtEnd;
        /// <summary>
        /// Unity stores each assigned clip in the asset under the field's name. Renaming this or
        /// any other field here leaves existing assets without that clip until it is reassigned,
        /// unless the old name is kept through a FormerlySerializedAs attribute.
        /// </summary>
        public AudioClip spectreEnd;
        /// <summary>
        /// A slot left empty in the asset reads as null at run time, and nothing in this class
        /// checks for that. Code that plays any of these clips has to cope with a missing
        /// reference.
        /// </summary>
        public AudioClip reload;
        /// <summary>
        /// Because this is a ScriptableObject asset, every component that references the same asset
        /// sees the same clip references. Reassigning a field at run time affects all of those
        /// components at once.
        /// </summary>
        public AudioClip reloadCharge;
        public AudioClip terminalButton;
        public AudioClip annexe;
        public AudioClip analyseSector;
        public AudioClip firewall;

        //Intérieur
        [Space] public AudioClip bookFlipFront;
        public AudioClip bookFlipBack;
        public AudioClip bookClose;
        public AudioClip bookOpen;

        //CarthageSensors
        [Space] public AudioClip carthageSensors_ToBigger;
        public AudioClip carthageSensors_Win;
        public AudioClip carthageSensors_Fail;
        public AudioClip carthageSensors_Zoom;
        public AudioClip carthageSensors_Move;
        public AudioClip carthageLabyrinthe;
        public AudioClip carthageLabyrintheEnd;
        public AudioClip connectLyoko;
        public AudioClip connectLyokoBoucle;
        public AudioClip connectLyokoBip;
        public AudioClip deconnectLyoko;
        public AudioClip connectLyokoUpload;

        //Clonage
        [Space] public AudioClip clonageConfirm;

        //Crypto
        [Space] public AudioClip cryptoInit;
        public AudioClip cryptoBip;
        public AudioClip cryptoBipBoosted;
        public AudioClip cryptoConfirm;
        public AudioClip cryptoConfirmBoosted;
        public AudioClip cryptoConfirmCompleted;
        public AudioClip cryptoConfirmCancelled;

        //Combat
        [Space] public AudioClip comCardQTE;
        public AudioClip comCardChoose;
        public AudioClip comCardConfirm;
        public AudioClip comCardSlideIn;
        public AudioClip comCardSlideOut;
        public AudioClip comCardDismiss;
        
        //Carte
        [Space] public AudioClip combatCarteTourne;
        public AudioClip combatCarteTourne360;
        
        //Tour
        [Space] public AudioClip combatSacrifice;
        public AudioClip combatTourSupp;
        /// <summary>Cocoon sounds on the virtual map: created, hit, destroyed (VmapCocoon; helper virt).</summary>
        public AudioClip vmapCocoonCreation, vmapCocoonHit, vmapCocoonDestruction;
        /// <summary>Played when a com card's focus runs out (FocusProfile.Deplete; helper virt).</summary>
        public AudioClip comCardFocusDepleted;
        
        //Déplacement
        [Space] public AudioClip combatCarteDeplacement;
        public AudioClip combatCarteDeplacementXana;
        
        //Zone
        [Space] public AudioClip combatCarteEngagement;
        public AudioClip combatCarteEngagementXana;
        public AudioClip combatCarteDesengagement;
        public AudioClip combatCarteDesengagementXana;
        
        //Menu
        [Space] public AudioClip combatCarteSelection;
        public AudioClip combatDisplayMenu;
        public AudioClip combatClickButton;
        public AudioClip combatClickCancel;
        
        //Destruction
        [Space] public AudioClip sectorDestructionConclusion;
        
        /// <summary>
        /// This Space has no group comment above it. It only opens a gap that sets this clip and
        /// the two city map hover clips apart from the destruction clip in the inspector.
        /// </summary>
        [Space] public AudioClip sonCarteVirtuelleTourne;
        public AudioClip cityMapHoverPhone;
        public AudioClip cityMapHoverBuilding;
        
        //DNA
        [Space] public AudioClip dnaConfusionIntro;
        public AudioClip dnaMixIntro;
        public AudioClip dnaSpecialIntro;
        public AudioClip dnaAnalysisIntro;
        public AudioClip dnaMixSuite;
        public AudioClip dnaMixEnd;
        public AudioClip dnaAnalysisSuite;
        public AudioClip dnaAnalysisEnd_prb;
        public AudioClip dnaAnalysisEnd_ok;
        public AudioClip dnaResolve;
        public AudioClip dnaMaterCodePasse;
        public AudioClip dnaMaterCodeMiniPasse;
        public AudioClip dnaExchangeBlip;
        public AudioClip dnaConfusionBlip;
        public AudioClip dnaFusionBlip;
        public AudioClip dnaCorrectionBlip;
        public AudioClip dnaIntroSupplement;
        
        //Energy
        [Space] public AudioClip energySoloTowerSend;
        public AudioClip energySoloTowerShutdown;
        public AudioClip sonEnergyTransfertZoom;
        public AudioClip energyCombineTowerLoad;
        public AudioClip energyCombineTowerShutdown;
        public AudioClip energyCombineSend;
        public AudioClip energyCombineAppear;
        
        //Elevator2D
        [Space] public AudioClip elevator2D_levelChange;
        public AudioClip elevator2D_lock;
        public AudioClip elevator2D_unlock;
        public AudioClip elevator2D_focus;
        public AudioClip elevator2D_unfocus;
        
        //Frontiere
        [Space] public AudioClip sonFrontiereCharge;
        public AudioClip sonFrontiereConfirm;

        //Help
        [Space] public AudioClip sonLyokoGuideBip;
        public AudioClip sonLyokoGuideChute;
        public AudioClip sonXanaCode;
        public AudioClip sonXanaTakeControl;
        public AudioClip sonHelpKiwiBark;
        public AudioClip sonIntroBtnConfirm;

        /// <summary>
        /// Generic footstep pool. GetRandomFootstep returns from it for furniture, wood, water,
        /// rubber, gum and dirt, so it must hold at least one clip or those six floor types fail
        /// when indexed. These arrays have no Header or Space, so the inspector lists them right
        /// after the Help clips, still under the captions opened at diffVirtEnd.
        /// </summary>
        public AudioClip[] footsteps;
        /// <summary>
        /// Used only for FloorType.metal. If this array is empty, that case throws; the generic
        /// pool is never used as a fallback for metal.
        /// </summary>
        public AudioClip[] footstepsMetal;
        /// <summary>
        /// Used only for FloorType.grass, and it has the same non-empty requirement as the metal
        /// array.
        /// </summary>
        public AudioClip[] footstepsGrass;
        /// <summary>
        /// Used only for FloorType.concrete. As with the other two surface arrays, its length sets
        /// the range of the random index.
        /// </summary>
        public AudioClip[] footstepsConcrete;

        /// <summary>
        /// The city map, monitor and result clips that follow also have no Header. They stay in the
        /// first inspector group until the Inventory caption at bagpackOpen.
        /// </summary>
        public AudioClip citymapGyroBip;
        public AudioClip citymapGyroSuperBip;
        /// <summary>
        /// One declaration with commas still makes six separate serialized fields, and each is
        /// shown and assigned on its own in the inspector.
        /// </summary>
        public AudioClip cityMapPhoneBarAppear, cityMapPhoneAppear, cityMapZoom, cityMapUnzoom, cityMapZoom2, cityMapUnzoom2;

        public AudioClip monitorMeteorZoom, monitorMeteorBlip;
        public AudioClip resultReussi, resultGameOver;
        
        //inventaire
        [Header("Inventory")]
        public AudioClip bagpackOpen;
        public AudioClip bagpackClose;

        /// <summary>
        /// This Header starts a new inspector caption directly after the two Inventory clips.
        /// </summary>
        [Header("Inhibiteurs")]
        public AudioClip inhibitorsStart;
        public AudioClip inhibitorsStartAlreadyFix;
        public AudioClip inhibitorsCorrection;

        //UI
        [Header("UI")]
        public AudioClip sonCategoryChoice;
        public AudioClip sonCategoryChoiceLG;
        public AudioClip sonUpperButton;
        public AudioClip sonTakeScreenshot;
        public AudioClip sonKadikeonButton;
        public AudioClip sonBarreTransfertButton;
        public AudioClip sonBarreTransfertSlideIn;
        public AudioClip sonBarreTransfertSlideOut;
        public AudioClip sonCarteScanConfirm;
        public AudioClip sonCarteScanVirt;
        public AudioClip sonCarteScanDevirt;
        public AudioClip carteScanAppearTransition;
        public AudioClip sonCharge;
        public AudioClip sonPauseStart;
        public AudioClip sonPauseReprise;
        public AudioClip sonRebootDistorsion;
        public AudioClip shutdownGlitch, shutdownGlitch2, shutdownGlitch3;

        //Son Agenda
        [Header("Sons Agenda")]
        public AudioClip CA_bandeau;
        public AudioClip CA_list_Appear;
        public AudioClip CA_cursorUpDown;
        public AudioClip CA_enter;
        public AudioClip CA_back;
        public AudioClip CA_confirmBox_disappear;
        public AudioClip CA_confirmBox_appearPositive;
        public AudioClip CA_confirmBox_appearNegative;
        public AudioClip CA_confirmBox_blink;

        //jingle
        [Header("Jingle")]
        public AudioClip jingleGainObject;
        public AudioClip jingleBattleWin;
        public AudioClip jingleBattleFail;

        //knockOut
        [Header("KnockOut")]
        public AudioClip JINGLE_KNOCK_OUT_DIE;
        public AudioClip JINGLE_KNOCK_OUT_DIE_EXIT;
        public AudioClip JINGLE_KNOCK_OUT_SAVED;
        public AudioClip JINGLE_KNOCK_OUT_WAKEUP;
        public AudioClip JINGLE_KNOCK_OUT_SIMPLE;
        public AudioClip sneakingTimeFailed;
        public AudioClip sneakingTimeStarted;
        
        //dalrenor
        [Header("Dalrenor")]
        public AudioClip dalrenorHoloviz;
        
        //journal
        [Header("Journal")]
        public AudioClip journalFH_decryptAudio_confirm;
        /// <summary>
        /// The journal clips below include several comma-separated declarations without attributes,
        /// and all of them stay under the Journal caption.
        /// </summary>
        public AudioClip journalFH_decryptAudio_letterMoves;
        public AudioClip journalFH_decryptAudio_moveBox;
        public AudioClip journalFH_decryptAudio_zoom;
        public AudioClip sonJournalJ_headAppear, filesJ_fileAppear;
        public AudioClip sonjournalTaldalorDecrypt_unlockCadenas, sonjournalTaldalorDecrypt_unlockCadenas2;
        public AudioClip sonJournalFH_decryptOpen, sonJournalFH_openButLocked, sonJournalFH_zoomCode;
        public AudioClip sonJournalFH_revelationFichiers, sonJournalFH_zoomFichiers;
        public AudioClip sonJournalFH_openFile, sonJournalFH_openFileLocked;
        
        //macrotasking
        [Header("Macrotasking")]
        public AudioClip macro_simWin, macro_simFail, macro_simStart, macro_simLine, macro_scroll, macro_upDownBlock, macro_openBlock, macro_showSoftware, macro_startCompil;
        
        //mater' Earth
        [Header("Mater Earth")]
        public AudioClip materEarthEchec, materEarthReussite, materEarthTest, materEarthConfirmSlide;
        
        //Casse Carreau
        [Header("Casse Carreaux")]
        public AudioClip caseCarreauOff;
        
        //Multi Agent
        [Header("MultiAgent")]
        public AudioClip multiagentTransfer;
        public AudioClip multiagentVirt;

        //MiniWindows
        public AudioClip miniWindowReceive;
        /// <summary>
        /// The two mini window clips have no Header of their own. The inspector shows them under
        /// the MultiAgent caption together with multiagentTransfer and multiagentVirt.
        /// </summary>
        public AudioClip miniWindowOpen;

        //mémoire
        [Header("Mémoire")]
        public AudioClip memoireInit;
        public AudioClip memoireCalcul;
        /// <summary>
        /// polymorphClip, declared just after this one without a Header, appears under the Mémoire
        /// caption alongside these three clips.
        /// </summary>
        public AudioClip memoireEnd;
        
        //polymorph
        public AudioClip polymorphClip;

        //messages
        [Header("Phone")]
        public AudioClip phoneJeremy, phoneOdd, phoneAelita, phoneYumi, phoneWilliam, phoneUlrich, phoneJim, phoneNicolas, phoneHerve;
        /// <summary>
        /// The nine clips declared on the line above share the Phone caption. Nothing in this class
        /// maps a contact to its clip, so the code that reads them chooses the field by name.
        /// </summary>
        public AudioClip sonOuverturePhone, sonFermeturePhone, sonPhoneDisplayList, sonPhoneHideList;
        /// <summary>
        /// phoneBip1 to phoneBip6 are six separate fields, not an array. Unlike the footsteps,
        /// there is no random or indexed pick among them here; any selection happens where they are
        /// read.
        /// </summary>
        public AudioClip phoneBip1, phoneBip2, phoneBip3, phoneBip4, phoneBip5, phoneBip6, sonMvoiceNext, sonMvoiceSelected, sonMvoiceLoop;
        public AudioClip phoneSmsSendSOS, phoneSmsNotif;
        public AudioClip sonPhoneLiberateBlip;

        //MENU
        [Header("Menu")]
        public AudioClip nextDialog;
        public AudioClip confirmDialogOption;
        public AudioClip sonMenuBtnSelect;
        public AudioClip sonMenuBtnRetour;
        public AudioClip sonMenuBtnOptionSelect;
        public AudioClip sonMenuBtnOptionDecrease;
        public AudioClip sonMenuCustomGameSelect;
        public AudioClip menuBtnTab;
        public AudioClip agendaHideSubLayout;
        public AudioClip agendaShowSubLayout;
        public AudioClip missionPortraitSelect;
        public AudioClip chapterTitle;
        public AudioClip gameLoadingComplete;
        public AudioClip popupOpen;
        public AudioClip popupClose;
        public AudioClip popupConfirmProfileAction;
        public AudioClip popupConfirmDeleteAction;
        
        //electric
        [Header("Electric")]
        public AudioClip electricShock;
        public AudioClip electricShockB;
        // The bite shocks RealPlayer.ReceiveBite plays, one picked at random (helper realworld3).
        public AudioClip ratsBittingShockA, ratsBittingShockB, ratsBittingShockC;
        /// <summary>The rats bursting out of a removed panel during a rats attack (RemovablePanel).</summary>
        public AudioClip ratsBurstA, ratsBurstB;
        
        //scanner
        [Header("Scanner")]
        public AudioClip scannerOuverture;
        public AudioClip scannerFermeture;
        public AudioClip scannerInteriorTransfer;
        
        //objAction
        [Header("ObjAction")]
        public AudioClip ffxChest;
        
        //glitchInter
        [Header("glitchInter")] 
        public AudioClip realityGlitch;

        //elevator
        [Header("Elevator")]
        public AudioClip elevatorPushButtonBox;
        public AudioClip elevatorPasswordBox;
        public AudioClip elevatorOpenBox;
        public AudioClip elevatorDigipadInt;
        public AudioClip digipadInputFailed;
        public AudioClip elevatorBoxTurn;
        public AudioClip elevator_startMove;
        public AudioClip elevator_loopMove;
        public AudioClip elevator_endMove;
        public AudioClip elevator_doorSlide;
        public AudioClip elevator_lock;
        
        //factory
        [Header("Factory")]
        public AudioClip factory_doorOpen;
        public AudioClip factory_shutter;
        
        //manholeTrigger
        [Header("ManholeTrigger")]
        public AudioClip manholeUse;
        
        //chair
        [Header("Chair")]
        public AudioClip chairTurn;
        
        //rttp
        public AudioClip rttp_orange, rttp_blue, rttp;
        
        //holomap & hololighter
        public AudioClip holomapActivated, holomapDeactivated, hololighterActivated, hololighterDeactivated;
        
        //portes fleches d'USS Kadic
        [Header("Door")]
        public AudioClip knockDoor;
        /// <summary>
        /// The Door caption above knockDoor ends the Chair group. Because they were declared
        /// without a Header, that group also holds, after chairTurn, the three rttp clips and the
        /// four holomap and hololighter clips.
        /// </summary>
        public AudioClip openDoor;
        public AudioClip closeDoor;
        public AudioClip factory_doorOpenDAM;
        public AudioClip lockedDoor;

        //electricSphere
        [Header("Electric Sphere")]
        public AudioClip electricSphere_appear;
        public AudioClip electricSphere_explode;

        //teleportShimmer
        [Header("Teleport Shimmer")]
        public AudioClip teleportShimmer;

        //transition
        [Header("Transition")]
        public AudioClip metalDoorTransition;
        public AudioClip concreteStairsTransition;
        public AudioClip commonDoorTransition;
        public AudioClip footstepsTransition;
        public AudioClip ladderTransition;

        //pnj
        [Header("Evdevo’s Sound")]
        public AudioClip evdevoMove;
        public AudioClip evdevoCONFIRM;
        
        //Résau Eléctrique
        [Header("Résau Eléctrique")]
        public AudioClip bipReseauElectrique;
        public AudioClip bipReseauElectriqueInvert;
        public AudioClip satControlChoice;
        public AudioClip satControlMove;
        public AudioClip sonOuvertureSupers, sonFermetureSupers;

        //SuperScan
        [Header("SuperScan")]
        public AudioClip superscan_UpTower;
        public AudioClip superscan_DownTower;
        public AudioClip superscanBip;
        public AudioClip superscanRecherche;
        public AudioClip superscanRechercheStart;
        public AudioClip superscanFound;
        /// <summary>
        /// This Space, inside the SuperScan group, opens a gap before superscanPreAlarm. The alarm,
        /// tower and monoscan clips then read as a second block under the same caption.
        /// </summary>
        [Space] public AudioClip superscanPreAlarm;
        public AudioClip tourPriseDeControleAdverse;
        public AudioClip tourDesactivation;
        public AudioClip monoscanBip;
        public AudioClip monoscanNext;
        public AudioClip monoscanFound;

        //HyperScanner
        [Header("HyperScanner")]
        public AudioClip hyperscanOpening;
        public AudioClip hyperscanAppear;
        public AudioClip hyperscanChangeMode;

        //UltraScanner
        [Header("UltraScanner")]
        public AudioClip ultrascanOpening;
        public AudioClip ultrascanResearch;
        public AudioClip ultrascanNext;
        public AudioClip ultrascanNextEnd;
        public AudioClip ultrascanShowTower;
        public AudioClip ultrascanHideTower;

        //SCANNER INDIV
        [Header("Scanner Indiv")]
        public AudioClip scannerIndivLoad;
        /// <summary>
        /// These are four scanner outcome clips in one declaration, each its own field.
        /// sonConfirmSector and the three scanner state clips after them have no Header, so they
        /// stay under Scanner Indiv.
        /// </summary>
        public AudioClip scannerDevirt, scannerVirt, scannerDiffVirt, scannerVirtFailed;

        public AudioClip sonConfirmSector;
        public AudioClip sonScannerON, sonScannerOFF, sonScannerSELECT;

        //SKID
        [Header("Skid")]
        public AudioClip skidFinalizingShieldsLoop;
        public AudioClip skidDockingFieldWin;
        public AudioClip skidDockingFieldsDamage;
        public AudioClip skidDockingFieldFail;
        public AudioClip skidFinalizeVmapFX;
        public AudioClip skidPanelDamage;
        public AudioClip skidPanelRepairStarted;
        public AudioClip skidPanelRepairCompleted;
        public AudioClip skidPanelDoEnable;
        public AudioClip skidPanelDoDisable;
        public AudioClip skidDockTower;
        public AudioClip skidUndockTower;
        public AudioClip skidAutoPilotOn;
        public AudioClip skidAutoPilotOff;
        public AudioClip skidPanelZoom;
        public AudioClip skidPanelUnzoom;
        public AudioClip skidPanelAppearSuccess;
        public AudioClip skidPanelAppearFailed;
        public AudioClip skidPanelReachesCenter;
        public AudioClip skidPanelClickDown;
        public AudioClip skidPanelClickUp;

        //SK. TRANSFER
        [Header("SK. Transfer")]
        public AudioClip skTransModeChange;
        public AudioClip skTransSelect;
        public AudioClip skTransClearSelection;
        public AudioClip skTransEbqSend;
        public AudioClip skTransEbqReceive;
        public AudioClip skTransDbqSend;
        public AudioClip skTransDbqReceive;
        public AudioClip skTransTslSend;
        public AudioClip skTransTslReceive;
        public AudioClip skTransDtrSend;
        public AudioClip skTransDtrReceive;

        //SEA SENSORS
        [Header("Sea Sensors")]
        public AudioClip seaSensorsAppear;
        public AudioClip seaSensorsCryptoConfirm;

        //SUPERMAP
        [Header("SuperMap")]
        public AudioClip smapAppearDisappearHub;
        public AudioClip smapAppearDisappearWorld;
        public AudioClip smapZoomOut;
        public AudioClip smapZoomIn;
        public AudioClip smapZoomInSimple;
        public AudioClip smapSetCrdPointer;
        public AudioClip smapSelect;
        public AudioClip smapDeselect;
        public AudioClip smapSwapInfos;
        public AudioClip smapRouteCalculationStarted;
        public AudioClip smapRouteTakenEnded;
        public AudioClip smapRouteDismissed;
        public AudioClip smapRouteTaken;

        //SCIPIO
        [Header("Scipio")]
        public AudioClip scipioLetterAdd;
        public AudioClip scipioLetterRemove;
        public AudioClip scipioConfirm;
        public AudioClip scipioWheel;
        public AudioClip scipioEnd;
        public AudioClip scipioError;
        public AudioClip scStatusIdle;
        public AudioClip scStatusOn;
        public AudioClip scStatusOff;

        //FRONT REVIRT
        [Header("Front Revirement")]
        public AudioClip frontRevirtSelect;
        public AudioClip frontRevirtAddLw;

        //TRANSFERT PTC
        [Header("Transfert PTC")]
        public AudioClip sonTransfChoixFin;
        public AudioClip sonTransfDebut;
        public AudioClip sonTransfChoixLost;
        public AudioClip sonTransfEnd;
        public AudioClip transfPtc_terrestrial;
        public AudioClip transfPtc_virtual;

        //clavier lyoko
        [Header("Clavier Lyoko")]
        public AudioClip enterKey;
        public AudioClip configToucheF;
        public AudioClip consoleCodeInit;

        //tunnel
        [Header("Tunnel")]
        public AudioClip tunnelOpenCircle;
        public AudioClip tunnelSelect;
        public AudioClip tunnelZoom;
        public AudioClip tunnelUnzoom;
        public AudioClip tunnelBlip;

        //transporteur
        [Header("Transporteur")]
        public AudioClip transpGrab, transpLand;
        public AudioClip shieldDown;

        //jeremie
        [Header("Jeremie")]
        public AudioClip musicJT;
        public AudioClip visuelIdle, visuelStartEnd;

        //overvehicle
        [Header("Overvehicle")]
        public AudioClip overvMater, overvDemater;

        //nkiller
        [Header("NKiller")]
        public AudioClip nkillerStarted, nkillerFinished;

        //LOcate
        [Header("Locate")]
        public AudioClip locateBip, cibleOver, bipaAlerteOvervehicle;

        //Vmap Flee
        [Header("VMAP Flee Battle")]
        public AudioClip vmapFleeBattleStart;
        public AudioClip vmapFleeBattleEnd;

        //VirtualBuilder
        [Header("Virtual Builder")]
        public AudioClip buildCodeSwap;
        public AudioClip buildWaitForConfirmFading;
        public AudioClip buildStartCompiling;
        public AudioClip virtualBuilder_BuildAdded;
        public AudioClip virtualBuilder_ParameterAdded;

        //VehicleAssembler
        [Header("Vehicle Assembler")]
        public AudioClip vehicleAssemblerAppear, vehicleAssemblerFinish;

        //WINDOW-BAR
        [Header("Platform Window")]
        public AudioClip window_minimize;
        public AudioClip window_maximize;
        public AudioClip window_scaleDown;
        public AudioClip window_scaleUp;
        public AudioClip shutdownInterface;
        public AudioClip sonOuvertureLecteurCD;
        public AudioClip sonFermetureLecteurCD;
        public AudioClip sonOuvertureAnomalie;
        public AudioClip sonOuvertureFenetre;
        public AudioClip sonFermetureFenetre;
        public AudioClip ouvertureFenetrePC;
        public AudioClip fermetureFenetrePC;
        /// <summary>
        /// The reboot clips have no Header and so sit under Platform Window. That group holds
        /// sixteen clips, from window_minimize to sonRebootWave.
        /// </summary>
        public AudioClip sonRebootShutdown;
        public AudioClip sonRebootRelance;
        public AudioClip sonRebootCharge;
        public AudioClip sonRebootWave;

        //Portals
        [Header("Portal")]
        public AudioClip wayTowerInfo_True;
        public AudioClip wayTowerInfo_False;

        //XanaWeb
        [Header("XANAWEB")]
        public AudioClip webItemSelect;
        public AudioClip webItemHighlight;
        public AudioClip webPasswordCrack;
        public AudioClip webPasswordShow;
        public AudioClip webPasswordHide;
        public AudioClip webPageDisconnected;
        public AudioClip webPrev;
        public AudioClip webResearchClickAndLoad;
        /// <summary>
        /// The last group in the class also takes the social sequence clip declared below, because
        /// that clip carries no Header and shares this caption.
        /// </summary>
        public AudioClip webResearchClick;
        // Played when the social/shop sequence hides (SocialShopSequence.DoClose) (helper real).
        public AudioClip socialSequenceHide;

        #region AUDIO METHODS
        /// <summary>
        /// Picks one clip at random from the footstep array that matches the floor type. Metal,
        /// grass and concrete each have their own array. Furniture, wood, water, rubber, gum and
        /// dirt all share the generic footsteps array, so giving one of those surfaces its own
        /// sound means adding an array and changing only its case. Any FloorType value without a
        /// case falls to the default branch and returns null, so callers must handle a null clip.
        /// </summary>
        public AudioClip GetRandomFootstep(FloorType _floorType)
        {
            // The switch maps the floor type straight to an array and indexes it in the same
            // return statement, so each call makes one fresh random pick. Two steps in a row on
            // the same surface can return the same clip.
            switch (_floorType)
            {
                // default comes first, but C# matches case labels by value, not by their order.
                // The surfaces listed below are still matched before the default branch is taken.
                default: return null;
                // Random here is UnityEngine.Random, and its int overload excludes the upper
                // bound: with four metal clips the index is 0 to 3. With zero clips,
                // Random.Range(0, 0) returns 0, and indexing the empty array throws
                // IndexOutOfRangeException.
                case FloorType.metal: return footstepsMetal[Random.Range(0, footstepsMetal.Length)];
                case FloorType.grass: return footstepsGrass[Random.Range(0, footstepsGrass.Length)];
                case FloorType.concrete: return footstepsConcrete[Random.Range(0, footstepsConcrete.Length)];
                // From here on, six floor types index the same generic array. With three clips,
                // each call returns footsteps[0], [1] or [2], whichever of these six surfaces was
                // passed.
                case FloorType.furniture: return footsteps[Random.Range(0, footsteps.Length)];
                case FloorType.wood: return footsteps[Random.Range(0, footsteps.Length)];
                case FloorType.water: return footsteps[Random.Range(0, footsteps.Length)];
                case FloorType.rubber: return footsteps[Random.Range(0, footsteps.Length)];
                case FloorType.gum: return footsteps[Random.Range(0, footsteps.Length)];
                case FloorType.dirt: return footsteps[Random.Range(0, footsteps.Length)];
            }
        }
        #endregion
    }
}
