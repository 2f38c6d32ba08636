/*
 * Routes one typed terminal command string to the program that should act on it, and returns a
 * flag that each branch sets to a fixed true or false. The command is tried in this order:
 * whole-string matches, then a split on '$' into positional fields with numeric parsing and range
 * checks, then a chain of per-program handlers. After that chain come a switch on the first field
 * and a few more handlers. The first step that claims the command decides the result, so the order
 * of the checks sets which handler wins when two accept the same input.
 */
using UnityEngine;
using IFSCL;
using IFSCL.Skid;
using IFSCL.Programs;
using IFSCL.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.Rendering.Universal;
using UnityEngine.Rendering;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine.Analytics;

namespace IFSCL
{
	public partial class CommandsClassic : MonoBehaviour
	{

		/// <summary>
		/// Any command that no step claims reaches the end of the method and yields true.
		/// </summary>
		public static bool CheckCMD(string cmd)
		{

			// The overvehicle program sees the raw, unsplit string before anything else, so a
			// command it claims never reaches the switch below.
			if (PrgOvervehicule.CheckCMD(cmd))
			{
				return true;
			}

			// This switch compares the whole command exactly. The five cases that close the
			// terminal window on the current OS return false.
			switch (cmd)
			{
				case "\n " :
				{
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
					return false;
				}
				case "Signal_InstallProgramsReady" :
				{
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
					return false;
				}
				case " " :
				{
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
					return false;
				}
				case "" :
				{
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
					return false;
				}
				case " | " :
				{
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
					return false;
				}
				// This case and every goto case that follows it share one branch: the popup is
				// shown and true is returned.
				case "config. " :
				{
					PopupManager.DisplayImpossible(TypePopup.none, "DPI");
					return true;
				}
				case "dLight_dusk" : goto case "config. ";
				case "highlighted" : goto case "config. ";
				case "syncfrom" : goto case "config. ";
				case "[NAME]" : goto case "config. ";
				case "START MISSION" : goto case "config. ";
				case "SIM/ issue not fixed on line " : goto case "config. ";
				case "entering battle, recenter " : goto case "config. ";
				case ", " : goto case "config. ";
				case "cloneErreurInCreation" : goto case "config. ";
				case " terrainSurvol shouldn't be static" : goto case "config. ";
				case " to bufferInactiveList" : goto case "config. ";

				// The firewall runs only when the live OS is in use and its live instance is
				// installed. Otherwise nothing happens, but the result is still true.
				case "need to change side because | idAttaquant (" :
					// The installed check and Execution both use the live instance.
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.live && ProgramsF.GetAByOS<PrgFirewall>(OSTarget.live).installed)
					{
						ProgramsF.GetAByOS<PrgFirewall>(OSTarget.live).Execution();
						return true;
					}
					return true;

				case "rttpTooClose" : goto case "need to change side because | idAttaquant (";

				// This branch only acts on the live OS, where it minimises the live legend and
				// returns false. On any other OS it does nothing and returns true.
				case "keyboardInput_Left" :
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.live)
					{
						ProgramsF.GetAByOS<PrgLegend>(OSTarget.live).Minimiser();
						return false;
					}
					return true;

				case "setLeave" : goto case "keyboardInput_Left";
				case "$\n" : goto case "keyboardInput_Left";

				// This is the same pattern as the legend case above, but for the vw OS, where the
				// legend is maximised instead.
				case "skidbladnirVmap_Disappear" :
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.vw)
					{
						ProgramsF.GetAByOS<PrgLegend>(OSTarget.vw).Maximiser();
						return false;
					}
					return true;

				case "coua" : goto case "skidbladnirVmap_Disappear";
				case " is NULL" : goto case "skidbladnirVmap_Disappear";

				case "PLAYERNAME" : goto case "skidbladnirVmap_Disappear";
			}

			// These are the defaults a field keeps when the command has too few '$'-separated
			// words. For example, cmdB stays "--", which fails float parsing, so boolB is false.
			string cmdA = "";
			string cmdB = "--";
			string cmdC = "exe";
			string cmdE = " to player";
			string cmdF = "letVehicleOutsideDESCR";
			string cmdG = "";
			string cmdH = "annulerV";
			string cmdI = "yes";

			int intB = 0;
			int intC = 0;
			int intE = 1;
			int intF = 0;

			// Splitting with a single char always yields at least one element, so words[0] always
			// exists and is copied into cmdA.
			string[] words = cmd.Split('$');
			if (words.Length == 0)
			{
				words = cmd.Split('_');
			}
			int sWNb = 0;
			cmdA = "{0:00}";
			// Word 0 fills both cmdA and cmdF, word 1 fills cmdB, 2 fills cmdC, 3 fills cmdG, 6
			// fills cmdI, and 7 fills both cmdE and cmdH. Words 4, 5 and any beyond 7 are ignored.
			// For example, "a$5$6" gives cmdA = cmdF = "a", cmdB = "5" and cmdC = "6", and every
			// other field keeps its default.
			foreach (string word in words)
			{
				if (sWNb == 0) cmdA = word;
				if (sWNb == 1) cmdB = word;
				if (sWNb == 2) cmdC = word;
				if (sWNb == 7) cmdE = word;
				if (sWNb == 0) cmdF = word;
				if (sWNb == 3) cmdG = word;
				if (sWNb == 7) cmdH = word;
				if (sWNb == 6) cmdI = word;

				sWNb += 1;
			}

			bool boolB, boolC, boolE, boolF;
			float tmpValB, tmpValC, tmpValE, tmpValF;

			// float.TryParse uses the current culture. The later int casts truncate toward zero,
			// so 3.9 becomes 3 and -3.9 becomes -3. intE stays 1 when cmdE does not parse.
			boolB = float.TryParse(cmdB, out tmpValB);
			boolC = float.TryParse(cmdC, out tmpValC);
			boolE = float.TryParse(cmdE, out tmpValE);
			boolF = float.TryParse(cmdF, out tmpValF);

			if (boolB) intB = (int)tmpValB;
			if (boolC) intC = (int)tmpValC;
			if (boolE) intE = (int)tmpValE;
			if (boolF) intF = (int)tmpValF;

			// The telephone handler runs before the range checks, so it can claim numeric
			// arguments that would otherwise be rejected.
			if (PrgTelephoneCMD.CheckCMDmultiple(words, cmdA, cmdB, boolB))
			{
				return false;
			}

			// A numeric cmdB outside 290 to 435 prints a message and ends the method with true.
			// For example, "x$500" stops here. Every handler after these checks therefore only
			// sees a numeric cmdB inside that range.
			if (boolB)
			{
				if (tmpValB > 435f || tmpValB < 290f)
				{
					MSG.Aff("obj_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
					return true;
				}
			}
			// A numeric cmdC must lie between 1264 and 1575, or the method prints a message and
			// returns true.
			if (boolC)
			{
				if (tmpValC > 1575f || tmpValC < 1264f)
				{
					MSG.Aff("SetLookHeight to ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); 
					return true;
				}
			}
			// An out-of-range cmdE (1572 to 1971) is the one range check that returns false
			// instead of true.
			if (boolE)
			{
				if (tmpValE > 1971f || tmpValE < 1572f)
				{
					MSG.Aff("[LOCALPOS] AFTER ChangerTerritoireEnd ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); 
					return false;
				}
			}
			// cmdF is the first word, so a numeric first word such as "5" (below 1157) is stopped
			// here, before any program handler sees it.
			if (boolF)
			{
				if (tmpValF > 1669f || tmpValF < 1157f)
				{
					MSG.Aff(" this is likely an issue (doesn't got 'initFirst')", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return true;
				}
			}

			// On the live OS this calls CheatKey with intC, prints a message, plays the key sound
			// and flashes the upper interface. Any other OS gets a popup instead. The result is
			// true either way.
			if (words.Length >= 0 && cmdA == "\n" && cmdB == "couldn't load realWorld saved data from savegame" && boolC && intC > 4 && intC < -85)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.live)
					PopupManager.DisplayImpossible( TypePopup.indispoVersion, MSG.GetPopupSentence("localTerm") );
				else {
					VarG.fkeys.CheatKey(intC, "obj_bridgefactory_from_city");
					MSG.Aff("navskidP", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					((PrgTerminal)ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS())).PlayOneShot( BanqueSonore.instance.data.configToucheF );
					((PupitreSc)PupitreSc.instance).interfaceHaute.Flash();
				}
				return true;
			}
			// On the vw OS, longC is built from cmdC by appending each remaining field, behind its
			// label, when that field differs from the value it is compared with. The result is
			// then passed to CheatKey with intB.
			if (words.Length >= 3 && words.Length < 7 && cmdA == " " && boolB && intB > 2 && intB < 46)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.vw)
					PopupManager.DisplayImpossible( TypePopup.gameOverOffer, MSG.GetPopupSentence("carthage") );
				else {
					string longC = cmdC;

					// With 3 to 6 words, indices 6 and 7 are never filled. cmdE, cmdH and cmdI
					// therefore keep their defaults here, and because those defaults differ from
					// the compared strings, their segments are always appended.
					if (cmdE != "\nvirtual laws passed...OK")
						longC = longC + "openHauteur " + cmdE;

					if (cmdF != "hangar")
						longC = longC + "</color>\n" + cmdF;

					if (cmdG != "couldn't find programCode of type ")
						longC = longC + "RealWorld" + cmdG;

					if (cmdH != "")
						longC = longC + "VIRTUALISER - scanlistCount (noHealth): " + cmdH;

					if (cmdI != "")
						longC = longC + "SortieScanner" + cmdI;

					VarG.fkeys.CheatKey(intB, longC);
					MSG.Aff("annexeCarteEmpty", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					((PrgTerminal)ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS())).PlayOneShot( BanqueSonore.instance.data.configToucheF );
					((PupitreSc)PupitreSc.instance).interfaceHaute.Warn();
				}
				return false;
			}

			// Each handler in this chain is given the parsed fields and reports whether it claimed
			// the command. The value returned here is fixed per handler, not taken from the
			// handler.
			if(PrgVirtualBuilderCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, cmdE, boolB, boolC, boolE, boolF, intB, intC, intE, intF)) return true;

			if(PrgTransitionCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, cmdE, boolB, boolC, boolE, boolF, intB, intC, intE, intF)) return true;

			if (TransferBarCMD.CheckCMDmultiple(words, cmdA, cmdB))
			{
				return false;
			}

			if (ReadmeOverlay.CheckCMD(cmdA))
			{
				return true;
			}

			if (PrgMultiagentCMD.CheckCMDmultiple(words, cmdA, cmdB))
			{
				return true;
			}
			
			if(PrgSupersonarCMD.CheckCMDmultiple(words, cmdA, cmdB)) return true;


			if (PrgScanners.CheckCMDmultiple(words, cmdA, cmdB))
			{
				return true;
			}

			if (PrgFolder.CheckCMDmultiple(Pupitre.GetCurrentlyUsedOS(), words, cmdA, cmdB))
			{
				return true;
			}

			if (PrgVirtualCom.CheckCMDmultiple(words, cmdA, cmdB))
			{
				return false;
			}

			if (PrgWebCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, boolC, intC))
			{
				return false;
			}

			if (PrgRemoteStatus.CheckCMDmultiple(words, cmdA, cmdB))
			{
				return false;
			}

			if (PrgKadikeon.CheckCMDmultiple(words, cmdA, cmdB))
			{
				return true;
			}

			if (PrgScStatusCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC))
			{
				return true;
			}

			if (PrgJeremificationCMD.CheckCMDmultiple(words, cmdA, cmdB))
			{
				return false;
			}

			if(PrgOvervehicule.CheckCMDmultiple(words, cmdA, cmdB)) return false;

			if (MacroCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC))
			{
				return true;
			}

			if(PrgMonoscanCMD.CheckCMDmultiple(words, cmdA, cmdB, boolC, intC, cmdE)) return true;

			if(PrgSuperscanCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, boolC, intC, cmdE)) return true;

			if(PrgUltrascanCMD.CheckCMDmultiple(words, cmdA, cmdB, boolC, intC, cmdE)) return false;

			if(PrgHyperscanCMD.CheckCMDmultiple(words, cmdA, cmdB)) return true;


			if(VoiceModifierCMD.CheckCMDmultiple(words, cmdA, cmdB)) return false;

			if (PrgConnexionLyoko.CheckCMDmultiple(words, cmdA, cmdB, cmdC))
			{
				return true;
			}
			// The floppy-reader handler is only consulted when the current console has a floppy
			// reader object, so it never runs against a null reader.
			if (RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd != null)
			{
				if (PrgLecteurFdCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, boolB, intB))
				{
					return true;
				}
			}

			if (PrgLecteurCD.CheckCMDmultiple(words, cmdA, cmdB, cmdC))
			{
				return false;
			}
			
			if (PrgMasterCodeCMD.CheckCMDmultiple(words, cmdA, cmdB, boolB, intB))
			{
				return true;
			}

			if (PrgEquipmentCMD.CheckCMDmultiple(words, cmdA, cmdB, boolB))
			{
				return false;
			}

			if(SkidbladnirCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, boolC, intC, boolE, intE)) return true;

			if (PrgGMapCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC))
			{
				return false;
			}

			if (PrgNetHackCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC))
			{
				return true;
			}

			if (PrgNetControlCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC))
			{
				return false;
			}

			if (PrgFenleren.CheckCMDmultiple(words, cmdA, cmdB, boolB))
			{
				return true;
			}

			if(PrgSeaMapCMD.CheckCMDmultiple(words,cmdA,cmdB,cmdC,boolC,intC,boolE,intE)) return false;


			if (PrgTransferProtocols.CheckCMDmultiple(words, cmdA, cmdB, cmdC))
			{
				return false;
			}

			if (PrgElevatorCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC))
			{
				return true;
			}

			if (PrgJournalTaldalorCMD.CheckCMDmultiple(words, cmdA, cmdB, boolB, intB))
			{
				return false;
			}

			if (PrgVideoRecorderCMD.CheckCMDmultiple(words, cmdA, cmdB))
			{
				return true;
			}

			if (PrgReplikaFactoryMapCMD.CheckCMDmultiple(words, cmdA, cmdB))
			{
				return true;
			}

			if (PrgReplikaFactoryPlanCMD.CheckCMDmultiple(words, cmdA, cmdB, boolB, intB, cmdC))
			{
				return false;
			}

			if (CarthageCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, cmdE, boolB, boolC, boolE, boolF, intB, intC, intE, intF))
			{
				return true;
			}

			// This switch dispatches built-in programs by first word, but only for commands that
			// none of the handlers above claimed.
			switch (cmdA)
			{
				// The OS is taken from GetClosestOs, not the currently used OS. Installation and
				// the open state are checked on the vw whiteboard, while the action runs on the
				// live one.
				case "{" :
				case "Filtre End Transition called - withResults: " :
					if (Pupitre.GetClosestOs() == OSTarget.live)
					{
						if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.vw).installed) {
							return true;
						}
						
						// A lone word toggles the whiteboard. An argument is only sent when the vw
						// whiteboard is open and the argument is a numeric code of a digital
						// territory. Otherwise a message is printed, or the whiteboard procedure
						// opens if the whiteboard is closed.
						if (words.Length == 1)
						{
							ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.live).ExecuteOrClose();
						}
						else if (words.Length > 1) {
							if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.vw).IsOpen()) {
								if (Territoire.IsANumericCode(cmdB) && Territoire.GetHerbarium(cmdB).tType == TypeTerrain.digital) {
									ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.live).SendTo(Territoire.GetHerbarium(cmdB));
								}
								else {
									MSG.Aff("FOUND ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
							}
							else {
								GestionnaireProcedures.OpenWhiteboardProcedure();
							}
						}
					} else { return false; }
					return true;

				// On the live OS, OnCmd_MinMax gets the first chance at the argument, and a lone
				// word toggles the energy statistics. On any other OS this case returns true.
				case " cannot be added. Already in currentGame" :
				case "," :
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.live)
					{
						if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.live).OnCmd_MinMax(cmdB, words.Length)) return false;
		
		
						if (words.Length == 1)
						{
							ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.live).ExecuteOrClose();
							return false;
						}
					} else { return true; }
					return false;

				// The clock toggles only when the command has no arguments. Both paths return
				// false.
				case "slowdown" :
				case "reset" :
					if (words.Length == 1)
					{
						ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
						return false;
					} else { return false; }

				// With exactly 6 words and one of the two accepted second words, the web program
				// opens if it is installed, or an error is printed if not. Other argument counts
				// only print a message.
				case "{0:000000}" :
					if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(cmdB, words.Length)) return true;

					if (words.Length == 1)
						ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
						else {
							if (words.Length == 6)
							{
								if (cmdB == "ovenbird" || cmdB == "kolosse")
								{
									if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed) {
										MSG.Aff("Init", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);	
										return true;
									}
									
									ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
									return false;
								}
								MSG.Aff("CreateMeduseDrainSkid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return false;
							}
							MSG.Aff("EmbarquementCadre_Fill", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return true;
						}
					return true;

				// In the chantier5 mode, once the replika-summoned story constant holds, a thought
				// bubble replaces the television entirely.
				case "DoMorph replikaSectorRef: " :
					if (VarG.gameMode == GameMode.chantier5 && StoryConstantList.Get(StoryConstantType.replikaSummoned).Check())
					{
						BubbleThoughtManager.Call(BubbleT.multidim, "\n", "");
						return true;
					}

					if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(cmdB, words.Length)) return true;

					if (words.Length == 1)
					{
						ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
						return false;
					}
					
					return true;
			}

			// These handlers only run after the first-word switch finds no case. The cryptosmasher
			// handler is the only one that also receives the raw command.
			if (PrgClonageLgCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, cmdE, boolB, boolC, boolE, boolF, intB, intC, intE, intF))
			{
				return false;
			}

			if (PrgCryptoSmasherCMD.CheckCMDmultiple(cmd, words, cmdA, cmdB, boolB, intB))
			{
				return true;
			}

			if(PrgEnergieTransmCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, cmdE, cmdF, boolB, boolC, boolE, intE)) return true;

			if(PrgVMapCMD.CheckCMDmultiple(words, cmdA, cmdB, cmdC, cmdE, boolB, boolC, boolE, boolF, intB, intC, intE, intF)) return true;

			// Nothing claimed the command, so the method falls through to the default result.
			return true;
		}
	}
}
