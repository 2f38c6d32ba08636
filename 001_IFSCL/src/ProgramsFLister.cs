/*
 * Registers the simulator's program types with ProgramsF by running one Create call per entry, in
 * source order, inside the static CreateInstances. Each call passes a Type, a seven-slot object
 * array and a copy count. The class keeps no state of its own, so anything shared between calls
 * lives in ProgramsF. A type is listed more than once when it needs a copy per OSTarget, a
 * different ProgramConfigName or a different start position, and each of those calls is a separate
 * registration.
 */
using IFSCL.Programs;

namespace IFSCL
{
	/// <summary>
	/// Holds no fields. Its only work is the static CreateInstances, so callers never need an
	/// instance to register the programs.
	/// </summary>
	public class ProgramsFLister
	{
		/// <summary>
		/// Empty constructor. Nothing here depends on an instance being built, because
		/// CreateInstances is static.
		/// </summary>
		public ProgramsFLister() { }

		/// <summary>
		/// Each call passes the program type, an argument array in a fixed slot order, and the
		/// number of copies to pre-create. The slots are X, Y, ProgramConfigName, a flag,
		/// KFocusType, OSTarget and a second flag. Every entry must keep this order and length,
		/// because the array is untyped and nothing here checks it. The same type may appear in
		/// several calls when the OSTarget or the config name differs.
		/// OSTarget.NONE asks ProgramsF.Create for one copy per console (SC, PC_J, LP, and CA for
		/// the terminal and firewall). Focus: NONE takes no keyboard focus, ON_OPENING takes it when
		/// the window opens (terminal, firewall, video), ON_DEMAND when clicked (text editors, web).
		/// </summary>
		public static void CreateInstances()
		{
			// One PrgKadikeon per simulated machine: SC, PC_J and LP each get their own
			// copy. The SC copy starts 100 units lower in Y than the two local copies.
			ProgramsF.Create(typeof(PrgKadikeon), new object[] { -400f, -300f, ProgramConfigName.surveillance, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The PC_J copy has the same coordinates as the LP copy on the next line. The three
			// PrgKadikeon calls differ only in OSTarget and the SC copy's Y.
			ProgramsF.Create(typeof(PrgKadikeon), new object[] { -400f, -200f, ProgramConfigName.surveillance, false, KFocusType.NONE, OSTarget.PC_J, false }, 1);
			// LP copy of the surveillance program. With the two lines above, PrgKadikeon gets
			// three separate registrations of count 1 rather than one registration with a higher
			// count.
			ProgramsF.Create(typeof(PrgKadikeon), new object[] { -400f, -200f, ProgramConfigName.surveillance, false, KFocusType.NONE, OSTarget.LP, false }, 1);
			// Literals without an f suffix, such as 200 and -200 here, are boxed as int rather
			// than float. The X and Y slots therefore carry both boxed types across this list, and
			// whatever unpacks them receives the type written in each entry.
			ProgramsF.Create(typeof(PrgReplikaFactoryPlan), new object[] { 200, -200, ProgramConfigName.replikaFactoryPlan, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgReplikaFactoryMap), new object[] { -400f, 100, ProgramConfigName.replikaFactoryMap, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Both coordinates are int literals, so this entry passes boxed ints for X and Y, like
			// PrgSupersonar below.
			ProgramsF.Create(typeof(PrgSeaMap), new object[] { 0, 0, ProgramConfigName.sMap, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The seventh slot is true here. The only other entry with that slot set is
			// PrgMultiagent, near the end of the list.
			ProgramsF.Create(typeof(PrgSupersonar), new object[] { 0, 0, ProgramConfigName.supersonar, true, KFocusType.NONE, OSTarget.SC, true }, 1);
			ProgramsF.Create(typeof(PrgScStatus), new object[] { 0, 0, ProgramConfigName.scStatus, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Starts at the same 66, 38 position as PrgTransporteur a few lines down. Both have
			// the fourth slot set.
			ProgramsF.Create(typeof(PrgMemoireLG), new object[] { 66f, 38f, ProgramConfigName.vBrainAnalyzer, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgElevator), new object[] { 65f, 90f, ProgramConfigName.elevatorController, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgScanners), new object[] { -100f, -150f, ProgramConfigName.scanners, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgTransition), new object[] { -200f, 0f, ProgramConfigName.transition, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Same coordinates and flags as PrgMemoireLG. Only the type and config name differ.
			ProgramsF.Create(typeof(PrgTransporteur), new object[] { 66f, 38f, ProgramConfigName.transporter, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// PrgLegend and PrgLegendRMap both start at the origin with every flag false. They
			// differ only in config name.
			ProgramsF.Create(typeof(PrgLegend), new object[] { 0f, 0f, ProgramConfigName.legend, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgLegendRMap), new object[] { 0f, 0f, ProgramConfigName.legendRMap, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// OSTarget.NONE entries are registered once but target every machine, unlike the types
			// that repeat a call for each machine.
			ProgramsF.Create(typeof(PrgUnixFsn), new object[] { 0f, 0f, ProgramConfigName.unixfsn, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			// Six PrgAnomaly copies are pre-created in one call. With PrgPictureViewer on the next
			// line, this is the largest count in the list.
			ProgramsF.Create(typeof(PrgAnomaly), new object[] { 0f, 0f, ProgramConfigName.anomaly, false, KFocusType.NONE, OSTarget.NONE, false }, 6);
			ProgramsF.Create(typeof(PrgPictureViewer), new object[] { -20f, -20f, ProgramConfigName.pictureViewer, false, KFocusType.NONE, OSTarget.NONE, false }, 6);
			// Three folder copies are pre-created, placed at 50, 60.
			ProgramsF.Create(typeof(PrgFolder), new object[] { 50f, 60f, ProgramConfigName.folder, false, KFocusType.NONE, OSTarget.NONE, false }, 3);
			// Three copies, like PrgFolder. Both use the shared OSTarget.NONE target.
			ProgramsF.Create(typeof(PrgResolve), new object[] { 0f, 0f, ProgramConfigName.resolve, false, KFocusType.NONE, OSTarget.NONE, false }, 3);
			// One of the few ON_OPENING-focus registrations. PrgFirewall and the video player and
			// recorder entries use ON_OPENING too.
			ProgramsF.Create(typeof(PrgTerminal), new object[] { 500f, 200f, ProgramConfigName.terminal, false, KFocusType.ON_OPENING, OSTarget.NONE, false }, 1);
			// X and Y are int literals (200, -54), so they are boxed as int, unlike the float pair
			// on the terminal entry above.
			ProgramsF.Create(typeof(PrgConnexionLyoko), new object[] { 200, -54, ProgramConfigName.lyokoConnect, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			ProgramsF.Create(typeof(PrgFirewall), new object[] { 0f, 0f, ProgramConfigName.firewall, false, KFocusType.ON_OPENING, OSTarget.NONE, false }, 1);
			// Unlike most OSTarget.NONE entries, PrgVirtualCom has the fourth slot set to true.
			ProgramsF.Create(typeof(PrgVirtualCom), new object[] { -20f, -50f, ProgramConfigName.virtualCom, true, KFocusType.NONE, OSTarget.NONE, false }, 1);
			// PrgWeb uses KFocusType.ON_DEMAND rather than NONE or ON_OPENING. The macrocode, diary
			// and virtual shell entries also use ON_DEMAND.
			ProgramsF.Create(typeof(PrgWeb), new object[] { -20f, -50f, ProgramConfigName.webBrowser, false, KFocusType.ON_DEMAND, OSTarget.NONE, false }, 1);
			// The CD and floppy players differ in start position, 60, 60 against 90, 90, so the
			// two do not open on top of each other.
			ProgramsF.Create(typeof(PrgLecteurCD), new object[] { 60f, 60f, ProgramConfigName.cdPlayer, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			ProgramsF.Create(typeof(PrgLecteurFD), new object[] { 90f, 90f, ProgramConfigName.fdPlayer, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			// PrgSuperscan, PrgUltrascan and PrgMonoscan share the 20, 100 position and the same
			// flags. Only the type and config name tell them apart.
			ProgramsF.Create(typeof(PrgSuperscan), new object[] { 20f, 100f, ProgramConfigName.superscan, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgUltrascan), new object[] { 20f, 100f, ProgramConfigName.ultrascan, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgMonoscan), new object[] { 20f, 100f, ProgramConfigName.monoscan, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Unlike the three scan entries above, this one starts at the origin and uses int
			// literals.
			ProgramsF.Create(typeof(PrgHyperscan), new object[] { 0, 0, ProgramConfigName.hyperscan, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The map is SC-only, with the fourth slot false, unlike most SC scan and map entries
			// around it.
			ProgramsF.Create(typeof(PrgGMap), new object[] { -100f, -100f, ProgramConfigName.gMap, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The hack programs target the laptop (LP), where their callers look them up, while their matching control programs,
			// PrgNetControl and PrgSatControl, target SC.
			ProgramsF.Create(typeof(PrgNetHack), new object[] { -200f, -50f, ProgramConfigName.netHack, false, KFocusType.NONE, OSTarget.LP, false }, 1);
			// Uses the same -200, -50 position and flags as PrgNetHack. Only the type, config name
			// and OSTarget differ. PrgSatHack and PrgSatControl below repeat this pattern.
			ProgramsF.Create(typeof(PrgNetControl), new object[] { -200f, -50f, ProgramConfigName.netControl, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgSatHack), new object[] { -200f, -50f, ProgramConfigName.satHack, false, KFocusType.NONE, OSTarget.LP, false }, 1);
			ProgramsF.Create(typeof(PrgSatControl), new object[] { -200f, -50f, ProgramConfigName.satControl, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The X value is a float and the Y value an int literal. The next two entries mix
			// types the same way.
			ProgramsF.Create(typeof(PrgTelephone), new object[] { 20f, -20, ProgramConfigName.telephone, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			ProgramsF.Create(typeof(PrgTelevision), new object[] { 30f, 0, ProgramConfigName.television, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			// Shares OSTarget.NONE and the all-false flags with the telephone and television. Its
			// 490, -300 position is set far from theirs.
			ProgramsF.Create(typeof(PrgHorloge), new object[] { 490f, -300, ProgramConfigName.horloge, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			// Last of the shared OSTarget.NONE entries in this group. The entries that follow
			// return to per-machine targets.
			ProgramsF.Create(typeof(PrgRemoteStatus), new object[] { 0, 0, ProgramConfigName.remoteStatus, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			// The macrocode editor and compiler are registered only for LP and PC_J. The
			// debugger below adds SC as well, giving it three registrations.
			ProgramsF.Create(typeof(PrgMacrocodeEditeur), new object[] { 0, 0, ProgramConfigName.macroCodeEditor, false, KFocusType.ON_DEMAND, OSTarget.LP, false }, 1);
			// Identical to the LP entry above except for OSTarget, so each machine gets its own
			// registration with the same config name.
			ProgramsF.Create(typeof(PrgMacrocodeEditeur), new object[] { 0, 0, ProgramConfigName.macroCodeEditor, false, KFocusType.ON_DEMAND, OSTarget.PC_J, false }, 1);
			ProgramsF.Create(typeof(PrgMacrocodeCompiler), new object[] { 0, 0, ProgramConfigName.macroCodeCompiler, false, KFocusType.ON_DEMAND, OSTarget.LP, false }, 1);
			// The compiler follows the same two-machine pattern as the editor: two calls that
			// differ only in OSTarget.
			ProgramsF.Create(typeof(PrgMacrocodeCompiler), new object[] { 0, 0, ProgramConfigName.macroCodeCompiler, false, KFocusType.ON_DEMAND, OSTarget.PC_J, false }, 1);
			// SC entry of the debugger. With the PC_J and LP lines it covers all three machines
			// used in this list.
			ProgramsF.Create(typeof(PrgMacrocodeDebugger), new object[] { 0, 0, ProgramConfigName.macroCodeDebugger, false, KFocusType.ON_DEMAND, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgMacrocodeDebugger), new object[] { 0, 0, ProgramConfigName.macroCodeDebugger, false, KFocusType.ON_DEMAND, OSTarget.PC_J, false }, 1);
			ProgramsF.Create(typeof(PrgMacrocodeDebugger), new object[] { 0, 0, ProgramConfigName.macroCodeDebugger, false, KFocusType.ON_DEMAND, OSTarget.LP, false }, 1);
			// Five PrgComCarte copies, four PrgCombat copies and two PrgVirtualShell copies are
			// pre-created. These are the only SC types here with a count above 1.
			ProgramsF.Create(typeof(PrgComCarte), new object[] { -600f, 180f, ProgramConfigName.com, true, KFocusType.NONE, OSTarget.SC, false }, 5);
			// Four combat copies come from one call, so they share the 100, 90 position and the
			// same flags.
			ProgramsF.Create(typeof(PrgCombat), new object[] { 100f, 90f, ProgramConfigName.combat, true, KFocusType.NONE, OSTarget.SC, false }, 4);
			// The only multi-copy entry that uses ON_DEMAND focus. Both copies start at 600, -20.
			ProgramsF.Create(typeof(PrgVirtualShell), new object[] { 600f, -20f, ProgramConfigName.virtualShell, true, KFocusType.ON_DEMAND, OSTarget.SC, false }, 2);
			ProgramsF.Create(typeof(PrgCamUsine), new object[] { 50f, 50f, ProgramConfigName.cam, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgXanaCode), new object[] { 82f, 52f, ProgramConfigName.corruptedCode, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgEmergentCode), new object[] { 82f, 52f, ProgramConfigName.emergentCode, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The 298, 211 position is reused by PrgMasterCode, PrgMultiagent and
			// PrgXanaEarthLink's entry at the end of the list.
			ProgramsF.Create(typeof(PrgMaterCodeGenerator), new object[] { 298f, 211f, ProgramConfigName.virtCodesGen, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgEquipment), new object[] { 70f, 50f, ProgramConfigName.equipment, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgClonageLG), new object[] { -200f, 80f, ProgramConfigName.virtualCloning, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// PrgConsoleCode is registered three times with identical arguments apart from
			// OSTarget. Each machine therefore has its own copy at -150, -50.
			ProgramsF.Create(typeof(PrgConsoleCode), new object[] { -150f, -50f, ProgramConfigName.consoleCode, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgConsoleCode), new object[] { -150f, -50f, ProgramConfigName.consoleCode, false, KFocusType.NONE, OSTarget.LP, false }, 1);
			ProgramsF.Create(typeof(PrgConsoleCode), new object[] { -150f, -50f, ProgramConfigName.consoleCode, false, KFocusType.NONE, OSTarget.PC_J, false }, 1);
			// SC-only, with all flags false. Several SC entries between here and PrgInhibiteurs
			// follow this pattern.
			ProgramsF.Create(typeof(PrgCryptoSmasher), new object[] { 90f, 90f, ProgramConfigName.cryptosmasher, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgEnergieStat), new object[] { -200f, 50f, ProgramConfigName.energyStatistics, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgEnergieTransm), new object[] { 200f, 150f, ProgramConfigName.energyTransm, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgReloadLw), new object[] { 70f, 50f, ProgramConfigName.weaponReload, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Both coordinates are int literals, so they are boxed as int.
			ProgramsF.Create(typeof(PrgJeremification), new object[] { 25, 30, ProgramConfigName.jeremification, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgTaldalorEncrypt), new object[] { 80f, 50f, ProgramConfigName.vocalSynthetizer, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The three bubble programs share the 70, 70 start position and flags, and differ only
			// in type and config name.
			ProgramsF.Create(typeof(PrgBubbleTaldalor), new object[] { 70f, 70f, ProgramConfigName.bubbleTaldalor, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgBubbleJeremy), new object[] { 70f, 70f, ProgramConfigName.bubbleJeremy, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgBubbleGuardian), new object[] { 70f, 70f, ProgramConfigName.bubbleGuardian, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Sets the fourth slot true, unlike the bubble and journal entries around it.
			ProgramsF.Create(typeof(PrgInhibiteurs), new object[] { 200f, 20f, ProgramConfigName.inhibitors, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgJournalDecrypt), new object[] { 20f, 50f, ProgramConfigName.journalDecrypt, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// PrgJournalTaldalor is repeated per machine like PrgConsoleCode. PrgJournalDecrypt, just
			// above, exists on SC only.
			ProgramsF.Create(typeof(PrgJournalTaldalor), new object[] { 20f, 50f, ProgramConfigName.journalTaldalor, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The LP copy of the journal. It has the same arguments as the SC line above except
			// for OSTarget.
			ProgramsF.Create(typeof(PrgJournalTaldalor), new object[] { 20f, 50f, ProgramConfigName.journalTaldalor, false, KFocusType.NONE, OSTarget.LP, false }, 1);
			ProgramsF.Create(typeof(PrgJournalTaldalor), new object[] { 20f, 50f, ProgramConfigName.journalTaldalor, false, KFocusType.NONE, OSTarget.PC_J, false }, 1);
			// The video player is registered once per machine. The recorder below exists on
			// SC only. Both take ON_OPENING focus.
			ProgramsF.Create(typeof(PrgVideoPlayer), new object[] { 20f, 50f, ProgramConfigName.videoPlayer, false, KFocusType.ON_OPENING, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgVideoPlayer), new object[] { 20f, 50f, ProgramConfigName.videoPlayer, false, KFocusType.ON_OPENING, OSTarget.LP, false }, 1);
			ProgramsF.Create(typeof(PrgVideoPlayer), new object[] { 20f, 50f, ProgramConfigName.videoPlayer, false, KFocusType.ON_OPENING, OSTarget.PC_J, false }, 1);
			ProgramsF.Create(typeof(PrgVideoRecorder), new object[] { 20f, 50f, ProgramConfigName.videoRecorder, false, KFocusType.ON_OPENING, OSTarget.SC, false }, 1);
			// The diary writer's config name is PPrgDiaryTextWriter, and that identifier must
			// match the ProgramConfigName member exactly. The writer and the viewer exist only on
			// LP and PC_J.
			ProgramsF.Create(typeof(PrgDiaryTextWriter), new object[] { -220f, 120f, ProgramConfigName.diaryTextWriter, false, KFocusType.ON_DEMAND, OSTarget.LP, false }, 1);
			ProgramsF.Create(typeof(PrgDiaryTextWriter), new object[] { -220f, 120f, ProgramConfigName.diaryTextWriter, false, KFocusType.ON_DEMAND, OSTarget.PC_J, false }, 1);
			ProgramsF.Create(typeof(PrgDiaryTextViewer), new object[] { -120f, 220f, ProgramConfigName.diaryTextViewer, false, KFocusType.ON_DEMAND, OSTarget.LP, false }, 1);
			ProgramsF.Create(typeof(PrgDiaryTextViewer), new object[] { -120f, 220f, ProgramConfigName.diaryTextViewer, false, KFocusType.ON_DEMAND, OSTarget.PC_J, false }, 1);
			// The coordinates are int literals. PrgCarthageCountdown uses the same -100, 100 pair.
			ProgramsF.Create(typeof(PrgSeaSensors), new object[] { -100, 100, ProgramConfigName.seaSensors, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgFenleren), new object[] { 50f, 50f, ProgramConfigName.fenleren, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgWhiteboard), new object[] { 50f, 50f, ProgramConfigName.whiteboard, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgReboot), new object[] { 100f, 80f, ProgramConfigName.reboot, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// One of the few OSTarget.NONE entries placed after the per-machine blocks. Its single
			// count-1 registration serves every target that uses NONE.
			ProgramsF.Create(typeof(PrgSystemInfo), new object[] { 300f, 200f, ProgramConfigName.systemInfo, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			// PrgScannerIndiv is registered three times with the same position and flags. The
			// config name is the only thing that separates these registrations.
			ProgramsF.Create(typeof(PrgScannerIndiv), new object[] { 100f, 200f, ProgramConfigName.soloScanCloning, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgScannerIndiv), new object[] { 100f, 200f, ProgramConfigName.soloScanMultiagent, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgScannerIndiv), new object[] { 100f, 200f, ProgramConfigName.soloScanVBuild, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgCarthageDataFlux), new object[] { 45f, 67f, ProgramConfigName.carthageDataFlux, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The Carthage entries from here to PrgCarthageCoreStatus are SC-only with the fourth
			// slot true. Most use int literals for their coordinates.
			ProgramsF.Create(typeof(PrgCarthageCountdown), new object[] { -100, 100, ProgramConfigName.carthageCountdown, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgCarthageSensors), new object[] { 0, 0, ProgramConfigName.carthageSensors, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgCarthageTunnel), new object[] { 0, 0, ProgramConfigName.carthageTunnel, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgCarthageCoreStatus), new object[] { 0, 0, ProgramConfigName.carthageCoreStatus, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgVirtualBuilder), new object[] { 0, 0, ProgramConfigName.virtualBuilder, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgAssemblerStructure), new object[] { 183f, 43f, ProgramConfigName.structureCompiler, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Unlike the structure compiler above it, the vehicle compiler has the fourth slot
			// false and int coordinates.
			ProgramsF.Create(typeof(PrgAssemblerVehicle), new object[] { 230, 250, ProgramConfigName.vehicleCompiler, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The three skid entries share the fourth slot true and SC targeting. Their start
			// positions cluster around X 200 to 260.
			ProgramsF.Create(typeof(PrgSkidTrans), new object[] { 260, 10, ProgramConfigName.skidEnergyze, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgSkidControl), new object[] { 200, 0, ProgramConfigName.skidControl, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgSkidDockingField), new object[] { 200, 30, ProgramConfigName.skidDockingField, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Written with its full namespace because the file imports only IFSCL.Programs, so
			// this type must be named EVVANO.Programs.PrgWayTower.
			ProgramsF.Create(typeof(EVVANO.Programs.PrgWayTower), new object[] { 300, 300, ProgramConfigName.wayTowerInfo, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgMegascan), new object[] { 0, 0, ProgramConfigName.megascan, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgChat), new object[] { 0, 0, ProgramConfigName.chat, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgHistory), new object[] { 0, 0, ProgramConfigName.history, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Also fully qualified from the EVVANO.Programs namespace. Unlike PrgWayTower, it uses
			// the shared OSTarget.NONE target.
			ProgramsF.Create(typeof(EVVANO.Programs.PrgVoiceDoc), new object[] { -150f, 20f, ProgramConfigName.voiceDoc, false, KFocusType.NONE, OSTarget.NONE, false }, 1);
			ProgramsF.Create(typeof(PrgVisuelUHD), new object[] { 0f, 0f, ProgramConfigName.visuelAelita, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// PrgOvervehicule is registered three times with different config names and staggered
			// start points. From this entry to the last one, X steps by -50 each time and Y by -50
			// and then -100.
			ProgramsF.Create(typeof(PrgOvervehicule), new object[] { -500f, -100f, ProgramConfigName.overbike, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgOvervehicule), new object[] { -550f, -150f, ProgramConfigName.overboard, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgOvervehicule), new object[] { -600f, -250f, ProgramConfigName.overwing, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgHolo), new object[] { 0, 0, ProgramConfigName.holo, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgVMap), new object[] { 0f, 0f, ProgramConfigName.vMap, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// PrgNavskidControl is registered four times under one config name. Since each copy
			// needs its own start position, these are four count-1 calls instead of a single call
			// with count 4.
			ProgramsF.Create(typeof(PrgNavskidControl), new object[] { -600f, 180f, ProgramConfigName.navskidControl, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgNavskidControl), new object[] { -620f, 200f, ProgramConfigName.navskidControl, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgNavskidControl), new object[] { -630f, 220f, ProgramConfigName.navskidControl, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The last navskid copy. Its offset from the previous one is -10, 10, after steps of
			// -20, 20 and -10, 20.
			ProgramsF.Create(typeof(PrgNavskidControl), new object[] { -640f, 230f, ProgramConfigName.navskidControl, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The first of seven PrgCarteScann registrations, and the only one using
			// scanCardDevirt with the fourth slot false.
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 200f, 0f, ProgramConfigName.scanCardDevirt, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The three scanCardDiffvirt entries start here and step X by 240 each time (100, 340,
			// 580), while Y falls from 60 to -20 to -100.
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 100f, 60f, ProgramConfigName.scanCardDiffvirt, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 340f, -20f, ProgramConfigName.scanCardDiffvirt, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 580f, -100f, ProgramConfigName.scanCardDiffvirt, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The three scanCard entries step X by 200 each time (-200, 0, 200), while Y falls
			// from 150 to 100 to 70.
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { -200f, 150f, ProgramConfigName.scanCard, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 0f, 100f, ProgramConfigName.scanCard, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			ProgramsF.Create(typeof(PrgCarteScann), new object[] { 200f, 70f, ProgramConfigName.scanCard, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// SC-only with all flags false, at the 298, 211 point shared with the next entry.
			ProgramsF.Create(typeof(PrgMasterCode), new object[] { 298f, 211f, ProgramConfigName.masterCodeSolver, false, KFocusType.NONE, OSTarget.SC, false }, 1);
			// Besides PrgSupersonar, this is the only entry with the seventh slot set to true.
			ProgramsF.Create(typeof(PrgMultiagent), new object[] { 298f, 211f, ProgramConfigName.multiagent, true, KFocusType.NONE, OSTarget.SC, true }, 1);
			ProgramsF.Create(typeof(PrgTransferProtocols), new object[] { 40f, 60f, ProgramConfigName.transferProtocols, true, KFocusType.NONE, OSTarget.SC, false }, 1);
			// The last registration. Because the calls run in source order, an entry added below
			// this one is created after every other program in the list.
			ProgramsF.Create(typeof(PrgXanaTerrestre), new object[] { 298f, 211f, ProgramConfigName.xanaEarthLink, true, KFocusType.NONE, OSTarget.SC, false }, 1);
		}
	}
}
