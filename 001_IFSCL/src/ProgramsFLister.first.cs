using IFSCL.Programs;

namespace IFSCL
{
	/// <summary>
	/// Static registry with no state. Its one job is to register every program window, with its
	/// settings and copy count, through ProgramsF.Create.
	/// </summary>
	public class ProgramsFLister
	{
		public ProgramsFLister() { }

		/// <summary>
		/// Each call passes the program type, an argument array in a fixed slot order, and the
		/// number of copies to pre-create. The slots are X, Y, ProgramConfigName, a flag,
		/// KFocusType, OSTarget and a second flag. Every entry must keep this order and length,
		/// because the array is untyped and nothing here checks it. The same type may appear in
		/// several calls when the OSTarget or the config name differs.
		/// </summary>
		public static void CreateInstances()
		{
			// One PrgKadikeon per simulated machine: Global1, Local2 and Local3 each get their own
			// copy. The Global1 copy starts 100 units lower in Y than the two local copies.
			ProgramsF.Create(typeof(PrgKadikeon), new object[] { -400f, -300f, ProgramConfigName.PrgKadikeon, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgKadikeon), new object[] { -400f, -200f, ProgramConfigName.PrgKadikeon, false, KFocusType.Screen, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgKadikeon), new object[] { -400f, -200f, ProgramConfigName.PrgKadikeon, false, KFocusType.Screen, OSTarget.Local3, false }, 1);
			// Some entries, such as this one, give integer literals for X and Y while others use
			// float literals. The boxed value keeps the type of the literal that was written.
			ProgramsF.Create(typeof(PrgReplikaFactoryPlan), new object[] { 200, -200, ProgramConfigName.PrgReplikaFactoryPlan, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgReplikaFactoryMap), new object[] { -400f, 100, ProgramConfigName.PrgReplikaFactoryMap, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgSeaMap), new object[] { 0, 0, ProgramConfigName.PrgSeaMap, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			// Only this entry and PrgMultiagent set the last slot to true. Every other
			// registration leaves it false.
			ProgramsF.Create(typeof(PrgSupersonar), new object[] { 0, 0, ProgramConfigName.PrgSupersonar, true, KFocusType.Screen, OSTarget.Global1, true }, 1);
			ProgramsF.Create(typeof(PrgScStatus), new object[] { 0, 0, ProgramConfigName.PrgScStatus, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgMemoireLG), new object[] { 66f, 38f, ProgramConfigName.PrgMemoireLG, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgElevator), new object[] { 65f, 90f, ProgramConfigName.PrgElevator, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgScanners), new object[] { -100f, -150f, ProgramConfigName.PrgScanners, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgTransition), new object[] { -200f, 0f, ProgramConfigName.PrgTransition, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgTransporteur), new object[] { 66f, 38f, ProgramConfigName.PrgTransporteur, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgLegend), new object[] { 0f, 0f, ProgramConfigName.PrgGLegend, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgLegendRMap), new object[] { 0f, 0f, ProgramConfigName.PrgRLegendMap, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			// OSTarget.All entries are registered once but target every machine, unlike the types
			// that repeat a call for each machine.
			ProgramsF.Create(typeof(PrgUnixFsn), new object[] { 0f, 0f, ProgramConfigName.PrgFsn, false, KFocusType.Screen, OSTarget.All, false }, 1);
			// The final argument is 6 here, so six PrgAnomaly copies are pre-created instead of
			// one. The same count is used for PrgPictureViewer below.
			ProgramsF.Create(typeof(PrgAnomaly), new object[] { 0f, 0f, ProgramConfigName.PrgAnomaly, false, KFocusType.Screen, OSTarget.All, false }, 6);
			ProgramsF.Create(typeof(PrgPictureViewer), new object[] { -20f, -20f, ProgramConfigName.PrgPictureViewer, false, KFocusType.Screen, OSTarget.All, false }, 6);
			// Three PrgFolder copies are pre-created, and PrgResolve also gets three.
			ProgramsF.Create(typeof(PrgFolder), new object[] { 50f, 60f, ProgramConfigName.PrgFolder, false, KFocusType.Screen, OSTarget.All, false }, 3);
			ProgramsF.Create(typeof(PrgResolve), new object[] { 0f, 0f, ProgramConfigName.PrgResolve, false, KFocusType.Screen, OSTarget.All, false }, 3);
			// One of the few Keyboard-focus registrations. PrgFirewall and the video player and
			// recorder entries use Keyboard too.
			ProgramsF.Create(typeof(PrgTerminal), new object[] { 500f, 200f, ProgramConfigName.PrgTerminal, false, KFocusType.Keyboard, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgConnexionLyoko), new object[] { 200, -54, ProgramConfigName.PrgConnexionLyoko, false, KFocusType.Screen, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgFirewall), new object[] { 0f, 0f, ProgramConfigName.PrgFirewall, false, KFocusType.Keyboard, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgVirtualCom), new object[] { -20f, -50f, ProgramConfigName.PrgVirtualCom, true, KFocusType.Screen, OSTarget.All, false }, 1);
			// PrgWeb uses KFocusType.Other rather than Screen or Keyboard. The macrocode, diary
			// and virtual shell entries also use Other.
			ProgramsF.Create(typeof(PrgWeb), new object[] { -20f, -50f, ProgramConfigName.PrgWeb, false, KFocusType.Other, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgLecteurCD), new object[] { 60f, 60f, ProgramConfigName.PrgLecteurCD, false, KFocusType.Screen, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgLecteurFD), new object[] { 90f, 90f, ProgramConfigName.PrgLecteurFD, false, KFocusType.Screen, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgSuperscan), new object[] { 20f, 100f, ProgramConfigName.PrgSuperscan, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgUltrascan), new object[] { 20f, 100f, ProgramConfigName.PrgUltrascan, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgMonoscan), new object[] { 20f, 100f, ProgramConfigName.PrgMonoscan, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgHyperscan), new object[] { 0, 0, ProgramConfigName.PrgHyperscan, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgGMap), new object[] { -100f, -100f, ProgramConfigName.PrgGMap, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			// The hack programs target Local2, while their matching control programs,
			// PrgNetControl and PrgSatControl, target Global1.
			ProgramsF.Create(typeof(PrgNetHack), new object[] { -200f, -50f, ProgramConfigName.PrgNetHack, false, KFocusType.Screen, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgNetControl), new object[] { -200f, -50f, ProgramConfigName.PrgNetControl, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgSatHack), new object[] { -200f, -50f, ProgramConfigName.PrgSatHack, false, KFocusType.Screen, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgSatControl), new object[] { -200f, -50f, ProgramConfigName.PrgSatControl, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgTelephone), new object[] { 20f, -20, ProgramConfigName.PrgTelephone, false, KFocusType.Screen, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgTelevision), new object[] { 30f, 0, ProgramConfigName.PrgTelevision, false, KFocusType.Screen, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgHorloge), new object[] { 490f, -300, ProgramConfigName.PrgHorloge, false, KFocusType.Screen, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgRemoteStatus), new object[] { 0, 0, ProgramConfigName.PrgRemoteStatus, false, KFocusType.Screen, OSTarget.All, false }, 1);
			// The macrocode editor and compiler are registered only for Local3 and Local2. The
			// debugger below adds Global1 as well, giving it three registrations.
			ProgramsF.Create(typeof(PrgMacrocodeEditeur), new object[] { 0, 0, ProgramConfigName.PrgMacrocodeEditeur, false, KFocusType.Other, OSTarget.Local3, false }, 1);
			ProgramsF.Create(typeof(PrgMacrocodeEditeur), new object[] { 0, 0, ProgramConfigName.PrgMacrocodeEditeur, false, KFocusType.Other, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgMacrocodeCompiler), new object[] { 0, 0, ProgramConfigName.PrgMacrocodeCompiler, false, KFocusType.Other, OSTarget.Local3, false }, 1);
			ProgramsF.Create(typeof(PrgMacrocodeCompiler), new object[] { 0, 0, ProgramConfigName.PrgMacrocodeCompiler, false, KFocusType.Other, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgMacrocodeDebugger), new object[] { 0, 0, ProgramConfigName.PrgMacrocodeDebugger, false, KFocusType.Other, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgMacrocodeDebugger), new object[] { 0, 0, ProgramConfigName.PrgMacrocodeDebugger, false, KFocusType.Other, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgMacrocodeDebugger), new object[] { 0, 0, ProgramConfigName.PrgMacrocodeDebugger, false, KFocusType.Other, OSTarget.Local3, false }, 1);
			// Five PrgComCarte copies, four PrgCombat copies and two PrgVirtualShell copies are
			// pre-created. These are the only Global1 types here with a count above 1.
			ProgramsF.Create(typeof(PrgComCarte), new object[] { -600f, 180f, ProgramConfigName.PrgComCarte, true, KFocusType.Screen, OSTarget.Global1, false }, 5);
			ProgramsF.Create(typeof(PrgCombat), new object[] { 100f, 90f, ProgramConfigName.combat, true, KFocusType.Screen, OSTarget.Global1, false }, 4);
			ProgramsF.Create(typeof(PrgVirtualShell), new object[] { 600f, -20f, ProgramConfigName.PrgVirtualShell, true, KFocusType.Other, OSTarget.Global1, false }, 2);
			ProgramsF.Create(typeof(PrgCamUsine), new object[] { 50f, 50f, ProgramConfigName.PrgCamUsine, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgXanaCode), new object[] { 82f, 52f, ProgramConfigName.PrgXanaCode, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgEmergentCode), new object[] { 82f, 52f, ProgramConfigName.PrgEmergentCode, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgMaterCodeGenerator), new object[] { 298f, 211f, ProgramConfigName.PrgMaterCodeGenerator, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgEquipment), new object[] { 70f, 50f, ProgramConfigName.PrgEquipment, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgClonageLG), new object[] { -200f, 80f, ProgramConfigName.PrgClonageLG, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			// PrgConsoleCode appears three times, once per machine, with identical position and
			// config. Only the OSTarget differs between the calls.
			ProgramsF.Create(typeof(PrgConsoleCode), new object[] { -150f, -50f, ProgramConfigName.PrgConsoleCode, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgConsoleCode), new object[] { -150f, -50f, ProgramConfigName.PrgConsoleCode, false, KFocusType.Screen, OSTarget.Local3, false }, 1);
			ProgramsF.Create(typeof(PrgConsoleCode), new object[] { -150f, -50f, ProgramConfigName.PrgConsoleCode, false, KFocusType.Screen, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgCryptoSmasher), new object[] { 90f, 90f, ProgramConfigName.PrgCryptoSmasher, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgEnergieStat), new object[] { -200f, 50f, ProgramConfigName.PrgEnergieStat, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgEnergieTransm), new object[] { 200f, 150f, ProgramConfigName.PrgEnergieTransm, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgReloadLw), new object[] { 70f, 50f, ProgramConfigName.PrgReloadLw, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgJeremification), new object[] { 25, 30, ProgramConfigName.PrgJeremification, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgTaldalorEncrypt), new object[] { 80f, 50f, ProgramConfigName.PrgTaldalorEncrypt, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgBubbleTaldalor), new object[] { 70f, 70f, ProgramConfigName.PrgBubbleTaldalor, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgBubbleJeremy), new object[] { 70f, 70f, ProgramConfigName.PrgBubbleJeremy, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgBubbleGuardian), new object[] { 70f, 70f, ProgramConfigName.PrgBubbleGuardian, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgInhibiteurs), new object[] { 200f, 20f, ProgramConfigName.PrgInhibiteurs, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgJournalDecrypt), new object[] { 20f, 50f, ProgramConfigName.PrgJournalDecrypt, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			// PrgJournalTaldalor is repeated per machine like PrgConsoleCode. PrgJournalDecrypt, just
			// above, exists on Global1 only.
			ProgramsF.Create(typeof(PrgJournalTaldalor), new object[] { 20f, 50f, ProgramConfigName.PrgJournalTaldalor, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgJournalTaldalor), new object[] { 20f, 50f, ProgramConfigName.PrgJournalTaldalor, false, KFocusType.Screen, OSTarget.Local3, false }, 1);
			ProgramsF.Create(typeof(PrgJournalTaldalor), new object[] { 20f, 50f, ProgramConfigName.PrgJournalTaldalor, false, KFocusType.Screen, OSTarget.Local2, false }, 1);
			// The video player is registered once per machine. The recorder below exists on
			// Global1 only. Both take Keyboard focus.
			ProgramsF.Create(typeof(PrgVideoPlayer), new object[] { 20f, 50f, ProgramConfigName.PrgVideoPlayer, false, KFocusType.Keyboard, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgVideoPlayer), new object[] { 20f, 50f, ProgramConfigName.PrgVideoPlayer, false, KFocusType.Keyboard, OSTarget.Local3, false }, 1);
			ProgramsF.Create(typeof(PrgVideoPlayer), new object[] { 20f, 50f, ProgramConfigName.PrgVideoPlayer, false, KFocusType.Keyboard, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgVideoRecorder), new object[] { 20f, 50f, ProgramConfigName.PrgVideoRecorder, false, KFocusType.Keyboard, OSTarget.Global1, false }, 1);
			// The diary writer's config name is PPrgDiaryTextWriter, and that identifier must
			// match the ProgramConfigName member exactly. The writer and the viewer exist only on
			// Local3 and Local2.
			ProgramsF.Create(typeof(PrgDiaryTextWriter), new object[] { -220f, 120f, ProgramConfigName.PPrgDiaryTextWriter, false, KFocusType.Other, OSTarget.Local3, false }, 1);
			ProgramsF.Create(typeof(PrgDiaryTextWriter), new object[] { -220f, 120f, ProgramConfigName.PPrgDiaryTextWriter, false, KFocusType.Other, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgDiaryTextViewer), new object[] { -120f, 220f, ProgramConfigName.PrgDiaryTextViewer, false, KFocusType.Other, OSTarget.Local3, false }, 1);
			ProgramsF.Create(typeof(PrgDiaryTextViewer), new object[] { -120f, 220f, ProgramConfigName.PrgDiaryTextViewer, false, KFocusType.Other, OSTarget.Local2, false }, 1);
			ProgramsF.Create(typeof(PrgSeaSensors), new object[] { -100, 100, ProgramConfigName.PrgSeaSensors, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgFenleren), new object[] { 50f, 50f, ProgramConfigName.PrgFenleren, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgWhiteboard), new object[] { 50f, 50f, ProgramConfigName.PrgWhiteboard, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgReboot), new object[] { 100f, 80f, ProgramConfigName.PrgReboot, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgSystemInfo), new object[] { 300f, 200f, ProgramConfigName.PrgSystemInfo, false, KFocusType.Screen, OSTarget.All, false }, 1);
			// The same PrgScannerIndiv type is registered three times, each time under a different
			// config name. All three share one starting position.
			ProgramsF.Create(typeof(PrgScannerIndiv), new object[] { 100f, 200f, ProgramConfigName.PrgGScanIndivAria, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgScannerIndiv), new object[] { 100f, 200f, ProgramConfigName.PrgRScanIndivAria, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgScannerIndiv), new object[] { 100f, 200f, ProgramConfigName.PrgRScanIndivXana, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarthageDataFlux), new object[] { 45f, 67f, ProgramConfigName.PrgCarthageDataFlux, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarthageCountdown), new object[] { -100, 100, ProgramConfigName.PrgCarthageCountdown, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarthageSensors), new object[] { 0, 0, ProgramConfigName.PrgCarthageSensors, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarthageTunnel), new object[] { 0, 0, ProgramConfigName.PrgCarthageTunnel, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarthageCoreStatus), new object[] { 0, 0, ProgramConfigName.PrgCarthageCoreStatus, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgVirtualBuilder), new object[] { 0, 0, ProgramConfigName.PrgVirtualBuilder, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgAssemblerStructure), new object[] { 183f, 43f, ProgramConfigName.PrgAssemblerStructure, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgAssemblerVehicle), new object[] { 230, 250, ProgramConfigName.PrgAssemblerVehicle, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgSkidTrans), new object[] { 260, 10, ProgramConfigName.PrgSkidTrans, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgSkidControl), new object[] { 200, 0, ProgramConfigName.PrgSkidControl, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgSkidDockingField), new object[] { 200, 30, ProgramConfigName.PrgSkidDockingField, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgWayTower), new object[] { 300, 300, ProgramConfigName.PrgWayTower, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgMegascan), new object[] { 0, 0, ProgramConfigName.PrgMegascan, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgChat), new object[] { 0, 0, ProgramConfigName.PrgChat, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgHistory), new object[] { 0, 0, ProgramConfigName.PrgHistory, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgVoiceDoc), new object[] { -150f, 20f, ProgramConfigName.PrgVoiceDoc, false, KFocusType.Screen, OSTarget.All, false }, 1);
			ProgramsF.Create(typeof(PrgVisuelUHD), new object[] { 0f, 0f, ProgramConfigName.PrgDigitalView, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			// Each PrgOvervehicule registration has its own config name (1, 2, 3). Each also
			// starts at a different position, offset down and to the left, so the windows do not
			// open exactly on top of each other.
			ProgramsF.Create(typeof(PrgOvervehicule), new object[] { -500f, -100f, ProgramConfigName.PrgOvervehicule1, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgOvervehicule), new object[] { -550f, -150f, ProgramConfigName.PrgOvervehicule2, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgOvervehicule), new object[] { -600f, -250f, ProgramConfigName.PrgOvervehicule3, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgHolo), new object[] { 0, 0, ProgramConfigName.PrgHolo, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgVMap), new object[] { 0f, 0f, ProgramConfigName.PrgVMap, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			// Four PrgNavskidControl registrations all use PrgNavskidControl1. Only their starting
			// positions differ, stepping from (-600, 180) to (-640, 230), so the windows open
			// staggered.
			ProgramsF.Create(typeof(PrgNavskidControl), new object[] { -600f, 180f, ProgramConfigName.PrgNavskidControl1, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgNavskidControl), new object[] { -620f, 200f, ProgramConfigName.PrgNavskidControl1, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgNavskidControl), new object[] { -630f, 220f, ProgramConfigName.PrgNavskidControl1, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgNavskidControl), new object[] { -640f, 230f, ProgramConfigName.PrgNavskidControl1, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			// Seven PrgCarteScann windows are registered from three configs: one Down, three Holo
			// and three Map. Each window gets a distinct starting position. The Down variant is
			// the only one whose first flag is false.
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 200f, 0f, ProgramConfigName.PrgCarteScannDown, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 100f, 60f, ProgramConfigName.PrgCarteScannHolo, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 340f, -20f, ProgramConfigName.PrgCarteScannHolo, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 580f, -100f, ProgramConfigName.PrgCarteScannHolo, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { -200f, 150f, ProgramConfigName.PrgCarteScannMap, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 0f, 100f, ProgramConfigName.PrgCarteScannMap, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 200f, 70f, ProgramConfigName.PrgCarteScannMap, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			// PrgMasterCode, PrgMultiagent, PrgXanaTerrestre and PrgMaterCodeGenerator all start
			// at (298, 211).
			ProgramsF.Create(typeof(PrgMasterCode), new object[] { 298f, 211f, ProgramConfigName.PrgMastercode, false, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgMultiagent), new object[] { 298f, 211f, ProgramConfigName.PrgMultiAgent, true, KFocusType.Screen, OSTarget.Global1, true }, 1);
			ProgramsF.Create(typeof(PrgTransferProtocols), new object[] { 40f, 60f, ProgramConfigName.PrgTransferProtocols, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
			ProgramsF.Create(typeof(PrgXanaTerrestre), new object[] { 298f, 211f, ProgramConfigName.PrgXanaTerrestre, true, KFocusType.Screen, OSTarget.Global1, false }, 1);
		}
	}
}
