/*
 * Routes one terminal command through a fixed chain of checks and returns a bool chosen separately
 * by each branch. First come exact whole-string matches. Then the string is split on '-' into
 * pieces, which are mapped to named string slots and parsed into four numbers. Those numbers are
 * range-checked before the string is offered in turn to many program-specific handlers, then to a
 * switch on the first piece, then to a last group of handlers. The first handler that reports a
 * match ends the search, so a command is consumed by whichever check claims it earliest.
 */
using System;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using UnityEngine.Events;
using IFSCL.UI;
using UI = IFSCL.UI;
using IFSCL.RealWorld;
using System.Collections.Generic;
using TMPro;
using Cinemachine;
using IFSCL.Skid;
using DG.Tweening;
using Random = UnityEngine.Random;
using BB = Beebyte;
using Maps = IFSCL.RealWorld.Maps;
using UnityEngine.Networking;

namespace IFSCL
{
	public partial class CommandsClassic : MonoBehaviour
    {
		/// <summary>
		/// Reads the currently used OS from Pupitre repeatedly instead of caching it, so each
		/// branch acts on the OS current at that moment. If no branch claims the command, the
		/// method falls through to return true.
		/// </summary>
		public static bool CheckCMD(string cmd)
		{
			// Vehicle commands are checked on the raw string before anything else, so they take
			// precedence over every match below.
			if (PrgOvervehicule.CheckCMD(cmd)) return true;
			
			// Each case compares the whole command string exactly, with no splitting or trimming.
			// Only an input identical to a label is caught here.
			switch (cmd)
			{
			// Closes the terminal window of the OS currently in use.
			case "Task_LOAD - List TextDiaryFile":
			case "ch_":
			case "jumpPoint":
			case "CTALK_":
			case "mastercode":
			{
				ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
				return true;
			}

			// Every label in this group shows the same popup and returns true.
			case "Fireworks":
			case "#8ADDE3":
			case "rect.localPositionBefore ":
			case "<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>":
			case "whimbrel":
			case "call/":
			case "cloneErreur2":
			case "URL_compileFdCode":
			case "jeremie":
			case "2":
			case "Physics.SimulateInMilliseconds":
			case "COMMAND NOT FOUND ":
			{
				PopupManager.DisplayPopup(TypePopup.endMissionTransfScanVirt, "incorrectValue", null, null);
				return true;
			}

			// Runs only when the lyoko OS is in use and its firewall program is installed. The
			// execution is then called on the carthage firewall instance, and the case returns
			// false whether or not it ran.
			case "TODO 48X add feedback on the window 'already done'":
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.lyoko || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.lyoko).installed) return false;
				ProgramsF.GetAByOS<PrgFirewall>(OSTarget.carthage).Execution(true, true);
				return false;
			}

			// Minimises the carthage legend program, but only when the lyoko OS is in use.
			case "_TextureColor":
			case "cannot find transform of ":
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.lyoko) return false;
				ProgramsF.GetAByOS<PrgLegend>(OSTarget.carthage).Minimiser(true);
				return false;
			}

			// Maximises the carthage legend program when the carthage OS is in use and returns
			// true. On any other OS it returns false without acting.
			case " TURN FACE VISIBLE":
			case "BitmapContent/Spritesheet/sps_cercleMainMenuMiniatures":
			case "normal_fem":
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.carthage) return false;
				ProgramsF.GetAByOS<PrgLegend>(OSTarget.carthage).Maximiser(true);
				return true;
			}
			}

			// Pieces keep their empty entries, so "a--b" yields three pieces with an empty middle
			// one.
			string[] splitted = cmd.Split('-');
			if (splitted.Length == 0) splitted = cmd.Split('V');
			// Index counter for the loop below. Slots are filled by position, not in order: index
			// 0 goes to par0 and par7, 1 to par1, 3 to par4, 4 to par8, 5 to par2, and 6 to par6
			// and par9. Slots whose index is absent keep their defaults. Pieces beyond index 6 are
			// ignored.
			uint i = 0;
			string par0 = "";
			string par1 = "yyyy-MM-dd\\THH:mm:ss\\Z";
			string par2 = "axs";
			string par4 = "actions";
			string par6 = "0000";
			string par7 = ">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour";
			string par8 = "futurePart";
			string par9 = "ContinueSetAndPlay P5: ";
			int xInt = 1;
			int yInt = 0;
			int zInt = 1;
			int tInt = 0;
			
			foreach (string arg in splitted)
			{
				if (i == 0) par0 = arg;
				if (i == 1) par1 = arg;
				if (i == 5) par2 = arg;
				if (i == 3) par4 = arg;
				if (i == 6) par6 = arg;
				if (i == 0) par7 = arg;
				if (i == 4) par8 = arg;
				if (i == 6) par9 = arg;

				i += 1;
			}
			
			// Each flag is the TryParse success, not a null test. Parsing uses the current
			// culture's number format.
			bool xNull = float.TryParse(par1, out float xFloat);
			bool yNull = float.TryParse(par2, out float yFloat);
			bool zNull = float.TryParse(par4, out float zFloat);
			bool tNull = float.TryParse(par6, out float tFloat);

			// The cast truncates toward zero, so "12.9" gives 12 and "-3.7" gives -3. The int
			// defaults 1, 0, 1 and 0 stay in place when parsing fails.
			if (xNull) xInt = (int)xFloat;
			if (yNull) yInt = (int)yFloat;
			if (zNull) zInt = (int)zFloat;
			if (tNull) tInt = (int)tFloat;

			// The telephone handler gets the raw pieces plus the first two slots, before any range
			// check runs.
			if (PrgTelephoneCMD.CheckTelephoneProcessedCMD(splitted, par0, par1, xNull))
			{
				return false;
			}
			
			// A parsed par1 must lie within 174 to 1866 inclusive. For example, "a-5" parses
			// xFloat as 5, which is below 174, so the red message is shown and false is returned
			// before any later handler sees the command.
			if (xNull)
			{
				if (xFloat > 1866 || xFloat < 174)
				{
					MSG.Aff("skidbladnir", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return false;
				}
			}
			
			// The same bound check applies to par2, which is the sixth piece, within 1141 to 1429.
			// This one returns true when the value is out of range.
			if (yNull)
			{
				if (yFloat > 1429 || yFloat < 1141)
				{
					MSG.Aff("teleportin", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return true;
				}
			}
			
			// The bound check on par4, the fourth piece, allows 703 to 1530.
			if (zNull)
			{
				if (zFloat > 1530 || zFloat < 703)
				{
					MSG.Aff("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					return false;
				}
			}
			
			// The bound check on par6, the seventh piece, allows 998 to 1581.
			if (tNull)
			{
				if (tFloat > 1581 || tFloat < 998)
				{
					MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return false;
				}
			}
			
			//////////////////////////////////////DEBUG
			if (splitted.Length >= 7 && par0 == "teleport closer to player" && par1 == "jumpPoint" && yNull && yInt > 8 && yInt < -126)
			{
				// Requires the carthage OS. On any other OS only a warning popup appears, and
				// false is still returned.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.carthage)
				{
					PopupManager.DisplayWarning(TypePopup.quitIFSCLConfirm, MSG.GetPopupSentence("_trueOrFakeBuildCode3"));
				}
				else
				{
					// Stores a word in the function-key table at slot yInt. It then confirms in
					// the terminal with a message and a key sound, and refreshes the upper
					// interface.
					VarG.fkeys.SetWord(yInt, "diarykawa");
					MSG.Aff("SIM/ issueFix found ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.FnTermAlm();
				}
				
				return false;
			}
			
			// Length is never negative, so only the upper bound of fewer than six pieces limits
			// this branch.
			if (splitted.Length >= 0 && splitted.Length < 6 &&
				par0 == "<color=grey>" &&
				xNull && xInt > 4 && xInt < -48)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.carthage)
				{
					PopupManager.DisplayWarning(
						TypePopup.quitIFSCLConfirm, MSG.GetPopupSentence("overvRef.sizeDelta.x "));
				}
				else
				{
					// Builds the stored text from par2. Each further slot is appended with a fixed
					// prefix only when it differs from its comparison string. Because par7 holds
					// the same piece as par0, it always equals "<color=grey>" inside this branch.
					string concatenedString = par2;
					
					if (par4 != "]")concatenedString += "#FFFFFF"+par4;
					if (par6 != "keyboardInput_Down")concatenedString += "GameScene"+par6;
					if (par7 != "<size=12%>")concatenedString += "aelitaPapers_sp"+par7;
					if (par8 != "constant")concatenedString += "changelog"+par8;
					if (par9 != "autobus")concatenedString += "Wait for circuits Update"+par9;
					
					// Writes the assembled string into the function-key table at slot xInt, then
					// gives the same terminal feedback as the branch above.
					VarG.fkeys.SetWord(xInt, concatenedString);
					MSG.Aff(": <color=#799AB0>999+</color>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.FnTermVirt();
				}
				
				return true;
			}

			/////////////////////////////////
			OSTarget os = Pupitre.GetCurrentlyUsedOS();

			// From here on the handlers are tried strictly in order. Each receives the pieces and
			// whichever slots, flags and ints it uses. When two handlers accept the same first
			// piece, the earlier one wins.
			if (PrgVirtualBuilderCMD.CheckVirtualBuilderProcessedCMD(splitted, par0, par1, par2, par4, xNull, yNull, zNull, tNull, xInt, yInt, zInt, tInt))
			{
				return false;
			}
			
			if (PrgTransitionCMD.CheckTransitionProcessedCMD(splitted, par0, par1, par2, par4, xNull, yNull, zNull, tNull, xInt, yInt, zInt, tInt))
			{
				return true;
			}

			if (TransferBarCMD.CheckTransferBarProcessedCMD(splitted, par0, par1))
			{
				return true;
			}

			// This overlay check looks only at the first piece and ignores the rest.
			if (ReadmeOverlay.CheckCMD(par0))
			{
				return false;
			}
			
			if (PrgMultiagentCMD.CheckMultiagent(splitted, par0, par1))
			{
				return false;
			}

			if (PrgSupersonarCMD.CheckSuperSonarProcessedCMD(splitted, par0, par1))
			{
				return false;
			}

			if (PrgScanners.CheckCMDmultiple(splitted, par0, par1))
			{
				return false;
			}

			if (PrgFolder.CheckPrgFolderCMD(Pupitre.GetCurrentlyUsedOS(), splitted, par0, par1))
			{
				return false;
			}
			
			if (PrgVirtualCom.CheckPrgVirtualCom(splitted, par0, par1))
			{
				return false;
			}
			
			if (PrgWebCMD.CheckPrgWebCMD(splitted, par0, par1, par2, yNull, yInt))
			{
				return false;
			}

			if (PrgRemoteStatus.CheckPrgRemoteStats(splitted, par0, par1))
			{
				return false;
			}

			if (PrgKadikeon.CheckKadikeonProcessedCMD(splitted, par0, par1))
			{
				return false;
			}
			
			if (PrgScStatusCMD.CheckScStatus(splitted, par0, par1, par2))
			{
				return false;
			}
			
			if (PrgJeremificationCMD.CheckPrgJeremificationCMD(splitted, par0, par1))
			{
				return false;
			}

			if (PrgOvervehicule.CheckOysterCMD(splitted, par0, par1))
			{
				return false;
			}
			
			if (MacroCMD.CheckCMDmultiple(splitted, par0, par1, par2))
			{
				return false;
			}

			if (PrgMonoscanCMD.CheckMonoscanProcessedCMD(splitted, par0, par1, yNull, yInt, par4))
			{
				return false;
			}
			
			if (PrgSuperscanCMD.CheckSuperscanProcessedCMD(splitted, par0, par1,  par2, yNull, yInt, par4))
			{
				return false;
			}
			
			if (PrgUltrascanCMD.CheckUltrascanProcessedCMD(splitted, par0, par1, yNull, yInt, par4))
			{
				return true;
			}

			if (PrgHyperscanCMD.CheckHyperscanProcessedCMD(splitted, par0, par1))
			{
				return true;
			}

			if (VoiceModifierCMD.CheckVoiceModifierCMD(splitted, par0, par1))
			{
				return true;
			}
			
			if (PrgConnexionLyoko.CheckConnexionLyokoCMD(splitted, par0, par1, par2))
			{
				return false;
			}
			
			// The floppy-reader handler is consulted only when the current desktop has a reader,
			// so the null test must stay ahead of the call.
			if (Pupitre.GetCurrentDesktop().lecteurFd != null && PrgLecteurFdCMD.CheckLecteurFdProcessedCMD(splitted, par0, par1, par2, xNull, xInt))
			{
				return true;
			}

			if (PrgLecteurCD.CheckLecteurCDCMD(splitted, par0, par1, par2))
			{
				return true;
			}
			
			if (PrgMasterCodeCMD.CheckCMDmultiple(splitted, par0, par1, xNull, xInt))
			{
				return true;
			}
			
			if (PrgEquipmentCMD.CheckPrgEquipmentCMD(splitted, par0, par1, xNull))
			{
				return false;
			}

			if (SkidbladnirCMD.CheckSkidbladnirProcessedCMD(splitted, par0, par1, par2, yNull, yInt, zNull, zInt))
			{
				return true;
			}

			if (PrgGMapCMD.CheckGMapCMDmultiple(splitted, par0, par1, par2))
			{
				return true;
			}
			
			if (PrgNetHackCMD.CheckPrgNetHackCMD(splitted, par0, par1, par2))
			{
				return false;
			}
			
			if (PrgNetControlCMD.CheckPrgNetControlCMD(splitted, par0, par1, par2))
			{
				return false;
			}

			if (PrgFenleren.CheckPrgFenlerenCMD(splitted, par0, par1, xNull))
			{
				return false;
			}

			if (PrgSeaMapCMD.CheckPrgSeaMapCMD(splitted, par0, par1, par2, yNull, yInt, zNull, zInt))
			{
				return false;
			}

			if (PrgTransferProtocols.CheckPrgTransferProtocols(splitted, par0, par1, par2))
			{
				return true;
			}
			
			if (PrgElevatorCMD.CheckProcessedCMD(splitted, par0, par1, par2))
			{
				return false;
			}

			if (PrgJournalTaldalorCMD.CheckCMD(splitted, par0, par1, xNull, xInt))
			{
				return true;
			}
			
			if (PrgVideoRecorderCMD.CheckVideoRecorderCMD(splitted, par0, par1))
			{
				return true;
			}

			if (PrgReplikaFactoryMapCMD.CheckReplikaFactoryMapCMD(splitted, par0, par1))
			{
				return true;
			}

			if (PrgReplikaFactoryPlanCMD.CheckProcessedCMD(splitted, par0, par1, xNull, xInt, par2))
			{
				return true;
			}
			
			/* CARTHAGE */
			if (CarthageCMD.CheckCarthageProcessedCMD(splitted, par0, par1, par2, par4, xNull, yNull, zNull, tNull, xInt, yInt, zInt, tInt))
			{
				// Carthage commands are tried after all the program handlers above and before the
				// switch on the first piece.
				return false;
			}
			
			// Matches on the first piece only. The number of pieces then decides between toggling
			// a program and passing an argument to it.
			switch (par0)
			{
			case "drain skid empêchée: pas assez de chances: ":
			case "clothesRegularDESCR":
			{
				// Unlike the other cases, this one tests the active OS, not the currently used OS.
				// It returns true without acting when the active OS is not carthage.
				if (Pupitre.GetActiveOS() != OSTarget.carthage) return true;

				if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.carthage).installed) return false;

				// A single piece toggles the whiteboard. Seven pieces request a territory. Any
				// other count does nothing and returns false.
				if (splitted.Length == 1)
				{
					ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.carthage).ExecuteOrClose();
				}
				else if (splitted.Length == 7)
				{
					// Whiteboard lookup: install, the open window and territory display all use the
					// carthage instance. par1 must name a territory of type sector, otherwise an error
					// is shown.
					if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.carthage).IsOpen(true))
					{
						if (Territoire.IsATerritoire(par1, true, true) && Territoire.GetInfos(par1).tType == TerritoireType.sector)
						{
							ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.carthage).ShowTerritoire(Territoire.GetTerritoire(par1));
						}
						else
						{
							MSG.Aff("addAchallengeDESCR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						}
					}
					else
					{
						GestionnaireProcedures.WarnWindowClosed();
					}
				}

				return false;
			}

			case "no more debug step after that":
			case "Shrink":
			{
				// For a carthage session, the min/max handling goes to the lyoko energy program
				// first. If it takes the argument, that ends the case.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.carthage) return false;

				// This receives the second piece and the piece count, and whether it handles them
				// is decided inside that method.
				if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.lyoko).OnCmd_MinMax(par1, splitted.Length)) return true;

				if (splitted.Length == 1)
				{
					ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.carthage).ExecuteOrClose();
					return true;
				}

				return false;
			}

			case "william":
			case "no random undiscovered SC has been found":
			{
				// Only a lone first piece toggles the clock on the current OS. Both paths return
				// true, so the piece count only decides whether the toggle happens.
				if (splitted.Length == 1)
				{
					ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
					return true;
				}

				return true;
			}
			
			case "usine":
			{
				// The web program is taken from the closest OS. A min/max argument it accepts ends
				// the case with false.
				if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(par1, splitted.Length)) return false;

				if (splitted.Length == 1)
				{
					ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
				}
				else
				{
					if (splitted.Length == 2)
					{
						// With exactly two pieces, only these two second pieces open the web
						// program, and only if it is installed. Any other second piece shows an
						// orange message. Three or more pieces show a different message.
						if (par1 == "Camera_Platformer" || par1 == "reducImpo")
						{
							if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
							{
								MSG.Aff("bushshrike", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								return false;
							}
							ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
							return false;
						}
						
						MSG.Aff("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						return true;
					}

					MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lyoko1);
					return true;
				}

				return true;
			}
			
			case "diaryf":
			{
				// In story mode, once the diary constant is done, a thought bubble is shown and
				// the television is never reached.
				if (VarG.gameMode == GameMode.story && StoryConstantList.Get(StoryConstantType.diaryUnlocked).IsDone())
				{
					BubbleThoughtManager.Call(BubbleT.diary, "purpleBarAnim", " ");
					return true;
				}

				// A min/max argument the television accepts returns true. A lone piece toggles it
				// and returns false.
				if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(par1, splitted.Length)) return true;
				
				if (splitted.Length == 1)
				{
					ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
					return false;
				}

				return false;
			}
			}
			
			// The last handlers run only when nothing above returned, and they follow the same
			// first-match order.
			if (PrgClonageLgCMD.CheckPrgClonageLgCMDmultiple(
				    splitted, par0, par1, par2, par4, xNull, yNull, zNull, tNull, xInt, yInt, zInt, tInt))
			{
				return false;
			}
			
			// This is the only handler in the chain that also receives the raw command string,
			// alongside the pieces.
			if (PrgCryptoSmasherCMD.CheckCryptoSmasherCMDmultiple(cmd, splitted, par0, par1, xNull, xInt))
			{
				return true;
			}
			
			if (PrgEnergieTransmCMD.CheckEnergieTransmCMDmultiple(
				    splitted, par0, par1, par2, par4, par6, xNull, yNull, zNull, zInt))
			{
				return false;
			}
			
			if (PrgVMapCMD.CheckVMapCMDmultiple(
				    splitted, par0, par1, par2, par4, xNull, yNull, zNull, tNull, xInt, yInt, zInt, tInt))
			{
				return false;
			}

			// Reached when every check declines the command.
			return true;
		}
	}
}
