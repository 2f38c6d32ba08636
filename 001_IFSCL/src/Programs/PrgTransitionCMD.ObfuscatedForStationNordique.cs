/*
 * Handles one typed command for the transition program, only while the StationNordique OS is in
 * use, and reports a bool result to its caller. The command first passes a series of gates: the OS
 * check, an allowed set of leading keywords, the transfer bar, a story constant and, for most
 * keywords, a DiffVirtManager check. The leading keyword then picks a branch, and each branch
 * tests the argument count and the scan, virt and revirt in-progress flags on PrgTransition before
 * acting. Actions either open the program through Execution or switch its upper tab, or they act
 * on a character, territory, tower or the VarG scan, devirt and revirt lists. Input that fits no
 * form prints a message through MSG or PrgAnomaly instead of changing state.
 */
using UnityEngine;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// cutDebut is the leading keyword and cmdValues holds the arguments; each branch chooses
		/// its form by cmdValues.Length. cutValeurN is the Nth argument as text. cutValeurN_isINT
		/// says whether it parsed as an integer, and cutValeurXN holds that integer, which is read
		/// only after its flag has been checked. There is a flag and an integer for a fourth
		/// argument but no text parameter for it. Every path ends in a literal true or false, and
		/// no value is computed from the input.
		/// </summary>
		public static bool __BB_OBFUSCATOR_33(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1,string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT , int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3 )
		{ 
			// The OS is read once here, but later branches call Pupitre.GetCurrentlyUsedOS() again
			// when they choose where to print a message.
			OSTarget currentOS = Pupitre.GetCurrentlyUsedOS();

			// Any other OS returns false before any state is read or changed.
			if (currentOS != OSTarget.StationNordique)
			{
				return false;
			}

			// Keyword gate. A cutDebut outside this set returns false, so later branches only run
			// for keywords that are listed here. Repeated entries in the set do not change the
			// result.
			if (cutDebut != "gardien"
			 && cutDebut != "0000"
			 && cutDebut != ")"
			 && cutDebut != "OnCloseStarted Lecteur "
			 && cutDebut != " objectifLastReached = : "
			 && cutDebut != "create "

			 && cutDebut != "ruby"
			 && cutDebut != ""
			 && cutDebut != " | _closeIfAlreadyOpen : "
			 && cutDebut != " | "
			 && cutDebut != "monitor"

			 && cutDebut != " sur le territoire "
			 && cutDebut != "Waiting for skinnedMeshes to be loaded" 
			 && cutDebut != "potdecolle"
			 && cutDebut != "tlsSidePortrait"

			 && cutDebut != ""
			 && cutDebut != "1"
			 && cutDebut != "alreadyOccupiedExchange"
			 && cutDebut != ""
			 )
			{
				return false;
			}
			// While the transfer bar is moving up, every command is turned away. The call on
			// GestionnaireProcedures.transf runs before the return.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.__BB_OBFUSCATOR_25();
				return false;
			}
			// A true result for the monoDesynced story constant raises that anomaly on
			// StationNordique and ends the command, whatever its arguments.
			if (StoryConstantREF.__BB_OBFUSCATOR_81(StoryConstantType.monoDesynced).__BB_OBFUSCATOR_11()) { PrgAnomaly.__BB_OBFUSCATOR_30(AnomalyString.monoDesynced, OSTarget.StationNordique); return false; }

			PrgTransitionCMD.xi context;
			// The PrgTransition instance is fetched once into context._action. Some branches below
			// fetch it again through ProgramsF.GetA_SC.
			context._action = ProgramsF.GetA_SC<PrgTransition>();
			// A true result from OnCmd_MinMax means the command was handled as a min/max request,
			// so this branch returns false at once.
			if (cutDebut == "redhead" || cutDebut == "unknownIdentifier") {
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return false; }
				// A lone value toggles the program with ExecuteOrClose. Two or three values go on
				// to the character or DiffVirtManager forms.
				if (cmdValues.Length == 1)
				{
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				}
				else if (cmdValues.Length == 2 || cmdValues.Length == 3)
				{
					if (cmdValues.Length == 2 && LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) == true)
					{
						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true) == true)
							{ ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0)); } else { GestionnaireProcedures.__BB_OBFUSCATOR_24(); }
					}
					else if (cutValeur0 == "GetClosestHubFromDestination NOT FOUND")
					{ if (StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.systemLaunchIsRecent).__BB_OBFUSCATOR_18() == false) { 
						// This DiffVirtManager check is done before the argument count is looked
						// at, so when it is true even a well-formed command only prints a message.
						if (DiffVirtManager.__BB_OBFUSCATOR_32() == true) { MSG.AffSentence("Open", OSTarget.Laptop, MSGcolor.grey); return true; }
						// With two values there is no sub-argument, so the plain DiffVirtManager
						// call runs.
						if (cmdValues.Length == 2)
						{ DiffVirtManager.__BB_OBFUSCATOR_29(); return false; }
						if (cmdValues.Length == 3)
						{
							if (cutValeur1 == "{0:0000}") { DiffVirtManager.__BB_OBFUSCATOR_66(); return true; }
							if (cutValeur1 == "") { DiffVirtManager.__BB_OBFUSCATOR_5(); return true; }
							if (cutValeur1_isINT == true)
							{ DiffVirtManager.__BB_OBFUSCATOR_21(cutValeurX1); return true; }
							// The name must resolve to a character and that character must have
							// isKnownFromSC set. An unknown or hidden name falls through to the
							// orange message.
							if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur1) == true && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).isKnownFromSC == true)
							{
								DiffVirtManager.__BB_OBFUSCATOR_62(LyokoGuerrier.GetByName(cutValeur1));
								return true;
							}
						}
						// Reached when no 3-argument form matched.
						MSG.__BB_OBFUSCATOR_59("chapter_selection", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						return false;
					} }
				}
				// Any counts other than one, two or three, and any two- or three-value form not
				// handled above, end here with true.
				return true;
			}
			else if (cutDebut == "cannotDockToDamagedTower" && !StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.progress__ANTI_SURG_4_1).__BB_OBFUSCATOR_28())
			{
				if (cmdValues.Length == 1)
				{ DiffVirtManager.__BB_OBFUSCATOR_57(); return false;
				}
				// Eight values use the same order as the branch above: exact strings, then
				// integer, then known character, this time read from the first argument.
				if (cmdValues.Length == 8)
				{
					if (cutValeur0 == "") { DiffVirtManager.__BB_OBFUSCATOR_3(); return false; }
					if (cutValeur0 == "chapter")
					{ DiffVirtManager.OnCmd_Exe(); return true; }
					if (cutValeur0_isINT == true)
					{ DiffVirtManager.__BB_OBFUSCATOR_51(cutValeurX0); return true; }
					if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0) == true && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC == true ) 
					{ DiffVirtManager.__BB_OBFUSCATOR_4(LyokoGuerrier.GetByName(cutValeur0));
					return false; }
				}
				// Counts other than one or eight, and any eight-value form that matched nothing,
				// print this grey line and return true.
				MSG.__BB_OBFUSCATOR_17("sps_tlsPortrait_none", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return true;
			}

			// This check sits after the two DiffVirtManager branches and before every other
			// keyword, so a true result blocks all remaining keywords.
			if (DiffVirtManager.__BB_OBFUSCATOR_31()) { MSG.AffSentence("dnaAnalysisProblem", OSTarget.Laptop, MSGcolor.yellow); return true; }

			if (cutDebut == "DP_MUSIC_CONTEXTUAL_")
			{
			// A scan in progress is checked before a revirt in progress. With both set, the scan
			// message wins and the result is true.
			if (PrgTransition.scanInProgress == true)
			{
				MSG.__BB_OBFUSCATOR_90("firewood-gatherer", OSTarget.StationNordique, MSGcolor.cyan);
				return true;
			}
			if (PrgTransition.revirtInProgress == true)
			{
				MSG.__BB_OBFUSCATOR_90("escan", OSTarget.Laptop, MSGcolor.green);
				return false;
			}


			// With no values, an open program switches to the tab that upperTabManager returns. A
			// closed program has its upper tab set to frontrevirt and is then opened through
			// Execution.
			if (cmdValues.Length == 0)
			{
				if (context._action.IsOpen(true) == true) {
					context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_127(UpperTabType.sectors, "cannotAddSteps", true),true);
				} else {
					context._action.__BB_OBFUSCATOR_113(UpperTabType.frontrevirt, "");
					context._action.Execution(false, false);
				}
				return true;
			}
			else
			{
				// Every form with values needs the program open. When it is closed, the transition
				// procedure is called instead.
				if (context._action.IsOpen(true) == false)
				{ GestionnaireProcedures.transition.__BB_OBFUSCATOR_23(); return true; }

				// With a single value, the stop and execute keywords are handled here. Other
				// single values fall through to the checks on cutValeur0 and cutValeur1 below.
				if (cmdValues.Length == 1)
				{
					if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return false; }
					if (cutValeur0 == "call/+(Silent)MULTIPLE_Items") { context._action.OnCmd_Stop(); return false; }
					if (cutValeur0 == "isNotUsingSurfaceTower") { context._action.OnCmd_Exe(); return true; }
				}

				// These forms need an empty first argument and a non-empty second argument.
				if (cutValeur0 == "" && cutValeur1 != "")
				{
					if (cmdValues.Length == 7)
					{ 
						// A known Carthage sector that has been discovered sets fixed coordinates
						// X 1829, Y 525, Z 870 with the last flag true.
						if (VarG.carthage.__BB_OBFUSCATOR_56(cutValeur1) == true
							&& VarG.otherData.carthageDiscovered == true)
						{
							{ context._action.SetVirtCRD_secteurXYZ(cutValeur1, 1829, 525, 870, true); return false; }
						}
						else if (cutValeur1 == "fullscreen" && VarG.skidbladnir.IsMater() == true && VarG.skidbladnir.__BB_OBFUSCATOR_92() == true) { 
							// This form uses fixed coordinates X 594, Y 1561, Z 1674 and needs two
							// conditions on VarG.skidbladnir to be true.
							context._action.SetVirtCRD_secteurXYZ(cutValeur1, 594, 1561, 1674, false);
							return true; 
						}

						else if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur1) == true && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).isKnownFromSC == true)
						{
							if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).IsVirt() == true && VarG.gardienFonction.capturedLw == LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1))
							{ PrgAnomaly.__BB_OBFUSCATOR_9(MSG.GetWord("terrestre") + "<color=orange>Disconnect Virtual Shell: " + 
								MSG.__BB_OBFUSCATOR_43(""), "CANNAE", OSTarget.Laptop); }
							else {
								context._action.__BB_OBFUSCATOR_13(cutValeur1);
							}
						}
						else if (cutValeur1 == "OnEndBattleForKey" || cutValeur1 == "niltava" || cutValeur1 == "vCam_shotStart" || cutValeur1 == "OnOpenStarted Lecteur ")
						{
							// When VarG.skidbladnir.IsMater() is false, a red message that holds
							// the ship's translated name is printed and the command returns false.
							if (VarG.skidbladnir.IsMater() == false)
							{ MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("waitTimeSlideOut needed") + "vCam_outPupitreRef" +
								MSG.__BB_OBFUSCATOR_64("Current parent of SkidMCard is ").Replace("sortiescolaire", VarG.skidbladnir.GetTranslatedName()), OSTarget.StationNordique, MSGcolor.red); 
								return false; }
							if (cutValeur1 == "" || cutValeur1 == "build. ")
							{ context._action.SetVirtCRD_skid(); return true; }
							else if (cutValeur1 == "notEnoughEnergy" || cutValeur1 == " ")
							{ if (VarG.skidbladnir.__BB_OBFUSCATOR_21() == true) {
								// The tower is looked up from the linked guide's
								// univID_accessibleTower. Its sector name and its per-sector ID
								// are then passed on to SetVirtCRD_secteurTour.
								Tour skidTour = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
								context._action.SetVirtCRD_secteurTour(skidTour.__BB_OBFUSCATOR_78().GetNom(), skidTour.GetDisplayableID_perSector(), false); }
							else { MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("\n<color=red>crash log generated :: blockerror658</color>") + "scrubwren" +
								MSG.__BB_OBFUSCATOR_64("couldn't find navskid anchor").Replace("Network.UpdateInMilliseconds", VarG.skidbladnir.GetTranslatedName()), OSTarget.StationNordique, MSGcolor.blue); }
							// Both outcomes of this form return false, whether or not the tower
							// was set.
							return false;
							}
						}
						else if (cutValeur1 == "Cutscene // CameraBrain.instance.cineBrain" && cmdValues.Length == 4)
						{
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.StationNordique) { MSG.AffSentence("Reculer_interface ", context._action.osTarget, MSGcolor.blue); }
							else if (Tour.GetVmapTower() != null) { context._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false); }
							else { MSG.__BB_OBFUSCATOR_59("passage", context._action.osTarget, MSGcolor.white); } return true;
						}
						else if (cutValeur1 == "Quaternion.Euler(capRotationTarget) : " && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgSuperscan>().installed == true)
						{ return __BB_OBFUSCATOR_28(ProgramsF.GetA_SC<PrgSuperscan>(), "Physics.ProcessReports", ref context);

						}
						else if (cutValeur1 == "navskid" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgMonoscan>().installed == true)
						{ return __BB_OBFUSCATOR_9(ProgramsF.GetA_SC<PrgMonoscan>(), "", ref context);

						}
						else if (cutValeur1 == "yellow" && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgUltrascan>().installed == true)
						{ return __BB_OBFUSCATOR_16(ProgramsF.GetA_SC<PrgUltrascan>(), "", ref context);

						}
						else { MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return true; }
					}
					else if (cutValeur2 != "accessibleTowerSet to " && Territoire.__BB_OBFUSCATOR_18(cutValeur1, false, false) == true && cmdValues.Length <= 7)
					{
						if (cmdValues.Length == 8)
						{ MSG.__BB_OBFUSCATOR_17(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false; }

						else if (Territoire.GetByName(cutValeur1).__BB_OBFUSCATOR_52() == false)
						{ MSG.__BB_OBFUSCATOR_32(MSG.GetWord("SkidFenleren_04") +
							"Not safe to display multi-stage map id=" + MSG.GetWord("SetCameraBrain"), OSTarget.StationNordique, MSGcolor.red); return false; }

						// Four values with a tower number from 1 to 63 target that tower.
						if (cmdValues.Length == 4 & cutValeur2_isINT == true && cutValeurX2 >= 1 && cutValeurX2 <= 63)
						{
							// Only writes to the Unity log; it has no effect on the command.
							Debug.Log("couldn't moveWindow of program ");

							// The tower number goes on as the original text, not as cutValeurX2.
							// The last flag is true here, while the XYZ form below passes false.
							context._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
						}
						else if (cmdValues.Length == 5 & cutValeur2_isINT == true
							& cutValeur3_isINT == true)
						{
							Debug.Log("");
							// X must lie between -143 and 133 and Z between 64 and 78, bounds
							// exclusive. Y is fixed at 1831, and Z comes from the fourth
							// argument.
							if (cutValeurX2 < 133 && cutValeurX2 > -143 && cutValeurX3 < 78 && cutValeurX3 > 64)
							{
								// For example, the arguments sector, 10, 70 give X 10, Y 1831, Z
								// 70. An X of 133 or a Z of 78 fails the test and prints the blue
								// message on the Laptop OS.
								context._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1831, cutValeurX3, false);
							}
							else {
								MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("S") + "carteGraphVirt_appearDevirt" + MSG.__BB_OBFUSCATOR_11("KillAndResetTo0"), OSTarget.Laptop, MSGcolor.blue);
							}
						}
						else {
							// This path covers four values with a bad tower number, five values
							// that are not both integers, and any other count.
							MSG.Aff("<line-indent=29>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); return false; }
					}
				}
				else if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false) == true)
				{
					// A first argument that names a territory, without the empty-first-argument
					// layout above, only opens the invalid-map popup.
					PopupManager.__BB_OBFUSCATOR_81(IFSCL.UI.TypePopup.invalidNoCartType, "sabrewing", null, null);
				}
				else { MSG.__BB_OBFUSCATOR_17("Fenetre_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
				// Every form with values that did not return earlier ends here with true,
				// including forms that only printed a message.
				return true;
			}

			}
			else if (cutDebut == "Unconscious" || cutDebut == "Elevator_redTrapClose" || cutDebut == "_AlbedoColor" || cutDebut == "rwdx")
			{
				// For these keywords, a revirt in progress is checked before a virt in progress,
				// and either one blocks the command with true.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return false; }

				if (PrgTransition.revirtInProgress == true) { MSG.AffSentence("limite de renforcemenent de l'activation de la tour atteinte", OSTarget.StationNordique, MSGcolor.orange); return true; }
				if (PrgTransition.virtInProgress == true) { MSG.__BB_OBFUSCATOR_18(" at Y ", OSTarget.Laptop, MSGcolor.purple); return true; }
				// With no values, an open program switches to the tab that upperTabManager
				// returns. A closed one forces the frontrevirt tab before opening, and Execution
				// is passed false and true.
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(false) == true) {
						context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_112(UpperTabType.virt, "GENERATE NEW TIME MARKER : ", false), false);
					} else {
						context._action.SetForceTransTab_OnOpening(UpperTabType.frontrevirt, "source = ");
						context._action.Execution(false, true);
					}
					return true;
				}
				if (cmdValues.Length == 4)
				{
					// Four-value forms only act while the current upper tab is devirt. On any
					// other tab the procedure call runs and the command returns true.
					if (context._action.graph.upperTabManager.__BB_OBFUSCATOR_102() != UpperTabType.devirt) { GestionnaireProcedures.__BB_OBFUSCATOR_35(); return true; }

					if (Territoire.IsATerritoire(cutValeur0, true, false) == true)
					{
						// An undiscovered Carthage is answered as if it were not available, before
						// the program state is even checked.
						if (Territoire.GetByName(cutValeur0) == VarG.carthage && VarG.otherData.carthageDiscovered == false) { MSG.__BB_OBFUSCATOR_59("DIFFVIRT ANNULATION - protocolsChanged", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return true; }
						if (context._action.IsOpen(false) == true) {
							// The sector is shown only if its own check passes. Otherwise a red
							// composite message goes to the Laptop OS.
							if (Territoire.__BB_OBFUSCATOR_57(cutValeur0).__BB_OBFUSCATOR_39() == true) { context._action.DisplaySector(Territoire.__BB_OBFUSCATOR_57(cutValeur0)); }
							else {
								MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("configImpossible") + "cam" + MSG.__BB_OBFUSCATOR_43("SET COSTUME "), OSTarget.Laptop, MSGcolor.red);
							}
						} else {
							GestionnaireProcedures.transition.__BB_OBFUSCATOR_16();
						}
					} else {
						MSG.Aff("laptop", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					}
					// Each four-value outcome, including the error messages, returns false.
					return false;
				}
				else {
					MSG.__BB_OBFUSCATOR_17("DebarquementLine_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false; }
			}
			else if (cutDebut == "<" || cutDebut == "")
			{
				// Unlike the branches above, a true result from OnCmd_MinMax makes this branch
				// return true.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return true; }

				if (cutDebut == "[X]" && VarG.gameMode != GameMode.None)
				{ PopupManager.__BB_OBFUSCATOR_84(IFSCL.UI.TypePopup.returnToKadic, null, null); return true; }

				// These blocking states are tested in a fixed order: transfer mode, an active virt
				// procedure, a revirt in progress, an active frontrevirt procedure, then any
				// character in devirt. Only the first one that matches is reported.
				if (VarG.otherData.transferPtcModeVirtual == true) { context._action.CompositeAnomaly(AnomalyString.transferPtcModeVirtual); return true; }
				if (GestionnaireProcedures.virt.IsActivated() == true) { GestionnaireProcedures.virt.__BB_OBFUSCATOR_21(); return true; }
				if (PrgTransition.revirtInProgress == true) { MSG.__BB_OBFUSCATOR_90("bobolink", OSTarget.StationNordique, MSGcolor.purple); return false; }
				if (GestionnaireProcedures.frontrevirt.IsActivated() == true) { GestionnaireProcedures.frontrevirt.Msg_en_cours(); return false; }
				if (LyokoGuerrierUtils.IsThereInDevirt() == true)
				{ MSG.__BB_OBFUSCATOR_67("indispo", MSGcolor.cyan); return true; }
				// With no values, the first entry of upperTabManager.tabs is used, so the tabs
				// list must not be empty at this point.
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(true) == true)
					{ context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.tabs[0], true); }
					else {
						context._action.graph.__BB_OBFUSCATOR_10(context._action.graph.upperTabManager.tabs[0]);
                        context._action.Execution(true, true);
					}
					return true;
				}

				// Six values act on characters, but only while the program is open.
				if (cmdValues.Length == 6)
				{
					if (context._action.IsOpen(false) == false)
					{ GestionnaireProcedures.transition.__BB_OBFUSCATOR_22(); }
					else if (cutDebut == "" && cutValeur0 == "/")
					{
						foreach (CharacterBase character in VarG.scanliste)
						{
							if (LyokoGuerrier.GetByCharacter(character).IsHealthScan())
							{
								context._action.__BB_OBFUSCATOR_117(LyokoGuerrier.GetByCharacter(character), true); }
						}
					}
					else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) == true && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC == true)
					{
						// The scan and the health scan each have their own story lock. A locked
						// character gets a thought bubble and the command returns false before any
						// scan starts.
						if (cutDebut == "<")
						{
							if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan == true)
							{
								BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.scanStoryLocked, "#50666A", "");
								return false;
							}
							context._action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, true);
						}
						else if (cutDebut == "")
						{
							if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan == true)
							{
								BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.healthScanStoryLocked, "T", "");
								return false;
							}
							context._action.__BB_OBFUSCATOR_124(LyokoGuerrier.GetByName(cutValeur0), true, true);
							
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("vbuild issue: not found", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					}
					// Every six-value outcome returns false, even when a scan was started.
					return false;
				}

				MSG.__BB_OBFUSCATOR_17("OnNewItem ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
				return false;
			}
			else if (cutDebut == "GameScene") 
			{
				// The blocking checks run in order: virt procedure, transfer mode, revirt, then
				// scan.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return true; }
				if (GestionnaireProcedures.virt.IsActivated() == true) { GestionnaireProcedures.virt.__BB_OBFUSCATOR_25(); return false;}
				if (VarG.otherData.transferPtcModeVirtual == true) { context._action.CompositeAnomaly(AnomalyString.aelitaEarthCodeNeeded); return false; }
				if (PrgTransition.revirtInProgress == true) { MSG.__BB_OBFUSCATOR_18("cannot find transform of ", OSTarget.Laptop, MSGcolor.yellow); return false; }
				if (PrgTransition.scanInProgress == true) { MSG.__BB_OBFUSCATOR_18("_AlbedoColor", OSTarget.Laptop, MSGcolor.yellow); return false; }
				// A single value opens the program or, when it is already open, switches its tab.
				// Either way the result is false.
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(false) == true) {
						context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_127(UpperTabType.virt, "noTime", false), true);
					} else {
						context._action.__BB_OBFUSCATOR_101(UpperTabType.monitor, "replikaMonsterSpot");
						context._action.Execution(true, true);
					}
						return false;
				}
				else if (cmdValues.Length == 6)
				{
					if (context._action.IsOpen(false) == true) {
						if (cutValeur0 == "D")
						{
							context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_85(UpperTabType.none, "0", true), false);
							context._action.__BB_OBFUSCATOR_116(false);
						}
						else {
							// The name may not resolve, so the target is null-checked before any
							// of its fields are read.
							LyokoGuerrier devirtTarget = LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0);
							if (devirtTarget != null && devirtTarget.isKnownFromSC == true && devirtTarget.IsGameAvailable() == true) {
								// A character already in the revirt list cannot be devirtualised.
								// Aelita without DNA is refused unless the StationNordique CD
								// reader has supersonar selected.
								if (VarG.revirtliste.Contains(devirtTarget.character) == true)
								{ PrgAnomaly.__BB_OBFUSCATOR_41(AnomalyString.profileInDeVirt, Pupitre.__BB_OBFUSCATOR_22()); return false; } else
									if (devirtTarget.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA
									 	&& ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.StationNordique).graph.selectedType != CdContentType.supersonar)
									{ PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString.aelitaEarthCodeNeeded, Pupitre.__BB_OBFUSCATOR_22());
										// The tutorial only appears when Aelita is also at the
										// front.
										if (VarG.aelita.IsFront() == true)
										{ ReadmeOverlay.TryShowTuto(ReadmeCat.gardien, null); }
									}
									else if (devirtTarget.dnaProtocols.adnState != DnaAvailablilityStatus.NotFound && devirtTarget.IsFront() == true)
									{ PrgAnomaly.__BB_OBFUSCATOR_58(VarG.twoPointsIndispo + devirtTarget.nomTraduit + "pod not found" + MSG.__BB_OBFUSCATOR_43(" "), 
										"[LISTSKIDMODULES]", OSTarget.StationNordique); }
									else {
										// The character is added to devirt only when not already
										// listed, so repeating the command does not call
										// SetInDevirt again.
										if (!VarG.devirtliste.Contains(devirtTarget.character)) { devirtTarget.SetInDevirt(true, DevirtOriginType.MANUAL, DevirtForceType.LOST); }
									}
							}
							else {
								// An unknown, hidden or unavailable name only prints this red
								// line. Like every six-value outcome, it then returns true.
								MSG.__BB_OBFUSCATOR_59("2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
						}
					} else {
						GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
					}
					return true;
				}

				MSG.__BB_OBFUSCATOR_59("CameraBrain", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
				return false;
			}
			else if (cutDebut == "cannot find close tower on exiting pod" || cutDebut == "skidbladnir")
			{
				// An active virt procedure, any entry in scanliste or a scan flag, or a revirt in
				// progress each blocks the command with true.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return false;}

				if (GestionnaireProcedures.virt.IsActivated() == true) { GestionnaireProcedures.virt.Msg_en_cours(); return true; }
				if (VarG.scanliste.Count > 0 || PrgTransition.scanInProgress == true)
				{ MSG.AffSentence("Fx_SkidExplosion_Prefab", OSTarget.StationNordique, MSGcolor.purple); return true; }
				if (PrgTransition.revirtInProgress == true)
				{ MSG.__BB_OBFUSCATOR_18("", OSTarget.StationNordique, MSGcolor.purple); return true; }

				// With no values, an open program switches to the revirt tab and calls StartRevirt
				// straight away. A closed program sets the monitor tab and opens.
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(true) == true) {
						context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_77(UpperTabType.revirt, "icInterface", true), true);
						context._action.StartRevirt();
					} else {
						context._action.__BB_OBFUSCATOR_113(UpperTabType.monitor, "started");
						context._action.Execution(false, true);
					}
					return true;
				}
				// Three-value forms need the frontrevirt procedure to be activated and the program
				// to be open. Either failure calls its procedure and returns true.
				if (cmdValues.Length == 3)
				{
					if (GestionnaireProcedures.frontrevirt.IsActivated() == false) { GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_32(); return true; }
					if (context._action.IsOpen(true) == false) { GestionnaireProcedures.transition.__BB_OBFUSCATOR_22(); return true; }
						if (cutValeur0 == ")")
						{
							// This sub-command only acts when revirtliste already holds at least
							// one character. With an empty list it prints a message.
							if (VarG.revirtliste.Count > 0)
							{
								context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_127(UpperTabType.devirt, "blocXanaControl", false), false);
								context._action.__BB_OBFUSCATOR_115();
							} else {
								MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							}
						}
						else if (cutValeur0 == "navskid")
						{
							context._action.CancelRevirt();
						}
						else {
							// The tab is switched before the target is checked, so the switch
							// happens even when the name turns out to be invalid.
							context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_127(UpperTabType.devirt, "camera", true), false);
							LyokoGuerrier revirtTarget = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
							// A target is added only if it is at the front, is not in devirt and
							// passes the frontiere profile check. Each failure raises its own
							// anomaly.
							if (revirtTarget != null && revirtTarget.isKnownFromSC == true && revirtTarget.IsGameAvailable() == true) {
								if (revirtTarget.IsFront() == false)
								{ PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString.profileIsNotInFront, Pupitre.__BB_OBFUSCATOR_15()); }
								else if (VarG.devirtliste.Contains(revirtTarget.character) == true)
								{ PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString.profileInDevirtState, Pupitre.__BB_OBFUSCATOR_15()); }
								else if (revirtTarget.frontiereProfil.__BB_OBFUSCATOR_37() == true)
								{
									// The guard keeps revirtliste free of duplicates. The sound,
									// the scan card update and the background call only happen
									// when the character is really added.
									if (VarG.revirtliste.Contains(revirtTarget.character) == false) {
										VarG.revirtliste.Add(revirtTarget.character);
										context._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
										PrgCarteScann.__BB_OBFUSCATOR_35(CarteScannType.trans, 0).__BB_OBFUSCATOR_111(LyokoGuerrier.__BB_OBFUSCATOR_79(revirtTarget.character.ToString()));
										PrgCarteScann.__BB_OBFUSCATOR_26(CarteScannType.trans, 0).__BB_OBFUSCATOR_6();
						#pragma warning disable UNT021
										ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_25();
						#pragma warning restore UNT021
									}
								}
								else { PrgAnomaly.__BB_OBFUSCATOR_30(AnomalyString.profileOutsideZone, OSTarget.Laptop); }
							} else {
								MSG.__BB_OBFUSCATOR_17("item of UUID ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							}
						}
					return true;
				}
				else {
					// Counts other than zero and three print a message and return false.
					MSG.Aff("en", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return false; }
			}
			else if (cutDebut == "voicefalse" || cutDebut == "aelitaPapers_sp")
			{
			// The revirt and virt flags block with true, while a scan in progress blocks with
			// false.
			if (PrgTransition.revirtInProgress == true)
			{ MSG.__BB_OBFUSCATOR_90("{0:0000}", OSTarget.StationNordique, MSGcolor.cyan); return true; }
			if (PrgTransition.virtInProgress == true)
			{ MSG.AffSentence("cEX_fqGoToLab", OSTarget.StationNordique, MSGcolor.purple); return true; }
			if (PrgTransition.scanInProgress == true)
			{ MSG.AffSentence("recomp", OSTarget.Laptop, MSGcolor.red); return false; }

			// With no values, cutValeur0 is still tested as a character name, so the result
			// depends on what the caller passed for it.
			if (cmdValues.Length == 0)
			{
				if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) == true && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC == true)
				{
					// DNA analysis runs only for a virtualised, game-available character whose
					// control status is not scanIsNormallyBlocked.
					if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).IsVirt() == true && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() == true
					&& LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).controle != XanaControlStatus.scanIsNormallyBlocked)
					{ LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).dnaProtocols.DoAnalyze(); }
						else {
							// Otherwise the character's translated name, with its first letter
							// made uppercase, replaces a placeholder in the message.
							context._action.AffMultiple(MSG.__BB_OBFUSCATOR_43("Crouch").Replace("maze", StringExtensions.UppercaseFirst(
								LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).nomTraduit)), MSGcolor.cyan); }
				}
				else {
					MSG.Aff("missing btnCom in list", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				}
				return false;
			}
			MSG.__BB_OBFUSCATOR_59("evirt", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
			return false;
			}
			else if (cutDebut == ": node has been found but it's not walkable" || cutDebut == "bipolarcrd")
			{
			// In-progress flags are checked before the argument count, and each flag uses its own
			// message and return value.
			if (PrgTransition.revirtInProgress == true)
			{ MSG.__BB_OBFUSCATOR_90("laptop", OSTarget.Laptop, MSGcolor.white); return false; }
			if (PrgTransition.virtInProgress == true)
			{ MSG.__BB_OBFUSCATOR_90("SANSNOM", OSTarget.StationNordique, MSGcolor.yellow); return true; }
			if (PrgTransition.scanInProgress == true)
			{ MSG.__BB_OBFUSCATOR_90("corveesmaison", OSTarget.Laptop, MSGcolor.cyan); return false; }

			// Six values naming a known character run the StationNordique memory program for that
			// character, with false as the second argument.
			if (cmdValues.Length == 6)
			{
				if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0) == true && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC == true) {
					ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.StationNordique).ExecuteFor(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0), false);
				} else MSG.Aff("trainbearer", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
			// Any other count prints this blue line and returns false.
			MSG.__BB_OBFUSCATOR_59("chickadee", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
			return false;
			}

			// A keyword that passed the gate but matched no branch, or whose branch condition
			// failed, ends here with true and does nothing.
			return true;
		}
	}
}
