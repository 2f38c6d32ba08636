/*
 * Three static handlers turn a parsed superscan command into actions on the shared PrgSuperscan
 * instance, one each for the XANA, Jeremie and remote forms. Each handler first matches cutDebut
 * against two accepted strings, checks installation and remote origin, fetches the instance with
 * GetA_SC, and lets OnCmd_MinMax consume the command before anything else. The rest depends on
 * cmdValues.Length. One value toggles the window, a short form picks a display or action from
 * cutValeur0, and a long form sets up auto scanning or shows a numbered tower of a territory. Any
 * other length only prints a message.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgSuperscanCMD
	{
		/// <summary>
		/// cutValeurX1 is read only after cutValeur1_isINT is true, so it is taken as the integer
		/// form of cutValeur1.
		/// </summary>
		public static bool OnCmdSuperscanXana(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			// A cutDebut matching neither string returns false before any install check or
			// instance lookup, so nothing is printed.
			if (!(cutDebut == "kankrelat2D" || cutDebut == "Base."))
			{
				return false;
			}
			// Here a failed install or origin check returns true, while the Jeremie and remote
			// handlers return false when installation fails.
			if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.XANA))
			{
				return true;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.XANA))
			{
				return true;
			}
			PrgSuperscan a = ProgramsF.GetA_SC<PrgSuperscan>();
			// When OnCmd_MinMax reports the command as handled, the method stops, so none of the
			// length branches below see that input.
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cmdValues.Length == 1)
			{
				// A closed window opens empty only while the Lyoko connection reports Connected,
				// and any other status prints an error. An open window is closed instead, so the
				// one-word command acts as a toggle.
				if (a.etat == OpenCloseStatus.Closed)
				{
					switch (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetStatus())
					{
					case ConnexionStatus.Connected:
						a.DisplayEmpty();
						break;
					default:
						MSG.AffMultiple(MSG.GetWord("pl") + MSG.GetWord("BEFORE OnDiaryExitEnd") + "TowerInterface_Error", a.osTarget, MSGcolor.white);
						break;
					}
				}
				else
				{
					a.CloseWin(autoClose: false);
				}
				return true;
			}
			if (cmdValues.Length == 4)
			{
				// The short form runs only while the superscan procedure is activated. Otherwise
				// its message is shown and no case below runs.
				if (!GestionnaireProcedures.superscan.IsActivated())
				{
					GestionnaireProcedures.superscan.Msg_pas_activ();
					return false;
				}
				// Every case returns, so a four-value command never reaches the eight-value
				// branch.
				switch (cutValeur0)
				{
				case "</line-indent>":
				case "Elevator_boxTrapClose":
				case "dLight_night":
				case "":
					a.DisplayTowerCamp(Camp.XANA);
					return false;
				case "pheasant":
					a.DisplayTowerCamp(Camp.HOPPER);
					return false;
				case "PushFront":
					a.DisplayTowerCamp(Camp.XANA);
					return true;
				case "desaffichageMenu ":
					// The vmap tower is shown only when Jeremie's OS is the one in use and a vmap
					// tower exists. Both other outcomes print a message and return true.
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Jeremie)
					{
						if (Tour.GetVmapTower() != null)
						{
							a.DisplayTower(Tour.GetVmapTower().inUniverseID);
							return false;
						}
						MSG.Aff("SET FALSE | enm=", a.osTarget, MSGcolor.cyan);
					}
					else
					{
						MSG.AffSentence("DatabaseCH/Ch", a.osTarget, MSGcolor.white);
					}
					return true;
				case "EmbarquementCadre_Translation":
				case "lineConnector_":
					// With no Skidbladnir, the message goes to the OS in use rather than
					// a.osTarget. When it is docked, the tower reachable through its linked guide
					// is shown. Otherwise the red message embeds its translated name through
					// Replace.
					if (VarG.skidbladnir.GetStatus() == SkidStatus.None)
					{
						MSG.AffMultiple("blue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						return false;
					}
					if (VarG.skidbladnir.IsDockedToTower())
					{
						a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("holdBy") + "Speed" + MSG.GetWord("mvoix_set").Replace("t_", VarG.skidbladnir.GetTranslatedName()), OSTarget.Jeremie, MSGcolor.red);
					}
					return true;
				case "imPluggingLaptop":
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Jeremie)
					{
						// An IDUniv_tour_aff of -1 takes the message branch, so
						// GetScannedTower(true) is passed to the inhibitor only when that field
						// holds another value.
						if (a.IDUniv_tour_aff != -1)
						{
							ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.XANA).ActivateInhibitor(a.GetScannedTower(true));
						}
						else
						{
							MSG.Aff("Speed", a.osTarget, MSGcolor.yellow);
						}
					}
					else
					{
						MSG.Aff("\nImmudelki", a.osTarget, MSGcolor.green);
					}
					return true;
				case "inputIcon.enabled set TRUE":
					a.OnCmd_Stop();
					return false;
				default:
					MSG.Aff("enter", a.osTarget, MSGcolor.white);
					return true;
				}
			}
			if (cmdValues.Length == 8)
			{
				// The same first word leads to two setups: SetupAutoScan with (true, true) or
				// SetupAutoScanLines with (true, false), chosen by cutValeur1.
				if (cutValeur0 == "manta_noire" && cutValeur1 == "scanners")
				{
					PrgSuperscan.SetupAutoScan(true, true, a.osTarget);
					return true;
				}
				if (cutValeur0 == "manta_noire" && cutValeur1 == "call Incorrect value")
				{
					PrgSuperscan.SetupAutoScanLines(true, false, a.osTarget);
					return true;
				}
				// cutValeur2 must equal the fixed third word, and cutValeur1_isINT is tested
				// before cutValeurX1 is used.
				if (Territoire.IsATerritoire(cutValeur0, doNotSendErrors: true, suppose_terr_exist_ifNull: true) && cutValeur1_isINT && cutValeur2 == "rwd")
				{
					// The number has to be inside the list, the tower has to be revealed, and the
					// territory has to be unlocked; otherwise a yellow error is shown. Because the
					// check is >= 1, number 1 is accepted.
					if (cutValeurX1 <= Territoire.FindTerritoire(cutValeur0).towerList.Count && cutValeurX1 >= 1 && Territoire.GetTerritoire(cutValeur0).towerList[cutValeurX1 - 1].IsRevealed() && Territoire.FindTerritoire(cutValeur0).IsUnlocked())
					{
						// The && chain short-circuits, so towerList is indexed only after both
						// range checks pass. With five towers, 3 reads towerList[2], while 6 or 0
						// fails before any index and shows the error.
						a.DisplayTower(Territoire.GetTerritoire(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
					}
					else
					{
						MSG.Aff("ReplikaFactorySwapDown", a.osTarget, MSGcolor.yellow);
					}
					return false;
				}
				// Eight values matching none of the forms end with a grey message and false.
				MSG.Aff("*******************************************\n", a.osTarget, MSGcolor.grey);
				return false;
			}
			// Lengths other than 1, 4 and 8 reach this message.
			MSG.AffMultiple("finished", a.osTarget, MSGcolor.orange);
			return false;
		}

		public static bool OnCmdSuperscanJeremie(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (!(cutDebut == "gameVariety" || cutDebut == "_"))
			{
				return false;
			}
			if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.Jeremie))
			{
				return false;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.Jeremie))
			{
				return true;
			}
			PrgSuperscan a = ProgramsF.GetA_SC<PrgSuperscan>();
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cmdValues.Length == 1)
			{
				if (a.etat == OpenCloseStatus.Closed)
				{
					// Unlike the XANA handler, the window opens only while the connection is
					// Connecting, and closing passes autoClose: true.
					switch (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetConnexionStatus())
					{
					case ConnexionStatus.Connecting:
						a.DisplayEmpty();
						break;
					default:
						MSG.AffMultiple("no corresponding window to close" + MSG.GetWord(" ") + "fullscreen", a.osTarget, MSGcolor.orange);
						break;
					}
				}
				else
				{
					a.CloseWin(autoClose: true);
				}
				return false;
			}
			if (cmdValues.Length == 2)
			{
				// Same activation gate as the XANA handler, but the message comes from
				// Msg_pas_init.
				if (!GestionnaireProcedures.superscan.IsActivated())
				{
					GestionnaireProcedures.superscan.Msg_pas_init();
					return false;
				}
				switch (cutValeur0)
				{
				case "cryptoCompleted":
				case "i":
				case "scStatus_showCards":
				case "ShinySSR":
					a.DisplayTowerCamp(Camp.XANA);
					return false;
				case " ":
					a.DisplayTowerCamp(Camp.Unknown);
					return false;
				case "analyzeDNA":
					a.DisplayTowerCamp(Camp.XANA);
					return true;
				case "egret":
					// This path requires XANA's OS in use. When no vmap tower exists it returns
					// false after the message, and the non-XANA case returns true.
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.XANA)
					{
						if (Tour.GetVmapTower() != null)
						{
							a.DisplayTower(Tour.GetVmapTower().inUniverseID);
							return true;
						}
						MSG.Aff("erreurCoord", a.osTarget, MSGcolor.orange);
						return false;
					}
					else
					{
						MSG.Aff("s ", a.osTarget, MSGcolor.cyan);
					}
					return true;
				case "skidHasNoPreviousDockedTower":
				case "query_towerAnalysis":
					if (VarG.skidbladnir.GetStatus() == SkidStatus.None)
					{
						MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return false;
					}
					// Uses IsAnchoredToTower rather than the docked check, and sends the failure
					// message to XANA's OS.
					if (VarG.skidbladnir.IsAnchoredToTower())
					{
						a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("CarreauComplete") + "/100\nAUDIO - MUSIC SavedFile: " + MSG.GetWord("SocialFile assets failed to load.").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.XANA, MSGcolor.blue);
					}
					return false;
				case "penguin":
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Jeremie)
					{
						// Same -1 guard as the XANA handler, but this deactivates through
						// Jeremie's PrgInhibiteurs.
						if (a.IDUniv_tour_aff != -1)
						{
							ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Jeremie).DeactivateInhibitor(a.GetScannedTower(true));
						}
						else
						{
							MSG.Aff("<color=orange>RAZ_STEP_3</color>", a.osTarget, MSGcolor.blue);
						}
					}
					else
					{
						MSG.Aff("xana couldn't find a tower to activate", a.osTarget, MSGcolor.grey);
					}
					return true;
				case "HideDiary called":
					a.OnCmd_Stop();
					return false;
				default:
					MSG.Aff("tskid", a.osTarget, MSGcolor.white);
					return true;
				}
			}
			if (cmdValues.Length == 7)
			{
				// With the same first word, cutValeur1 selects SetupAutoScanLines with the second
				// flag false or true, and the two cases return different values.
				if (cutValeur0 == "AutoSetEverybodyPos error" && cutValeur1 == "0")
				{
					PrgSuperscan.SetupAutoScanLines(true, false, a.osTarget);
					return true;
				}
				if (cutValeur0 == "AutoSetEverybodyPos error" && cutValeur1 == "dLight_night")
				{
					PrgSuperscan.SetupAutoScanLines(true, true, a.osTarget);
					return false;
				}
				// Territory names are checked with IsTerritoireName(false, false) here, rather
				// than IsATerritoire as in the XANA handler.
				if (Territoire.IsTerritoireName(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == " | direct ? => ")
				{
					// Same range rule as the XANA handler: 1 <= number <= tower count. The tower
					// has to be known rather than revealed.
					if (cutValeurX1 <= Territoire.FindTerritoire(cutValeur0).towerList.Count && cutValeurX1 >= 1 && Territoire.GetTerritoire(cutValeur0).towerList[cutValeurX1 - 1].IsKnown() && Territoire.GetTerritoire(cutValeur0).IsUnlocked())
					{
						// Same 1-based indexing: number 1 reads towerList[0], and out-of-range
						// numbers never index because the && chain stops first.
						a.DisplayTower(Territoire.GetTerritoire(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
					}
					else
					{
						MSG.Aff("", a.osTarget, MSGcolor.red);
					}
					// Both the display and the error path return true.
					return true;
				}
				MSG.Aff("search", a.osTarget, MSGcolor.blue);
				return false;
			}
			MSG.AffMultiple("", a.osTarget, MSGcolor.blue);
			return false;
		}

		public static bool OnCmdSuperscanRemote(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			// The remote form accepts its own pair of cutDebut strings and otherwise returns
			// false.
			if (!(cutDebut == "normal" || cutDebut == ") damages points"))
			{
				return false;
			}
			// Installation is checked on Jeremie's OS while the origin check uses XANA's, and
			// either failure returns false.
			if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.Jeremie))
			{
				return false;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.XANA))
			{
				return false;
			}
			PrgSuperscan a = ProgramsF.GetA_SC<PrgSuperscan>();
			// Unlike the other handlers, a command consumed by OnCmd_MinMax returns true here.
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 1)
			{
				// The open branch is taken only while the window is in the Closed state; in every
				// other state the window is closed.
				if (a.etat == OpenCloseStatus.Closed)
				{
					// The window opens only while GetCurrentStatus reports Connecting, and closing
					// passes autoClose: false.
					switch (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetCurrentStatus())
					{
					case ConnexionStatus.Connecting:
						a.DisplayEmpty();
						break;
					default:
						MSG.AffMultiple("\n*******************************************************" + MSG.GetWord("replacement ") + MSG.GetWord("stilt") + MSG.GetWord("navskidVmap_Appear"), a.osTarget, MSGcolor.green);
						break;
					}
				}
				else
				{
					a.CloseWin(autoClose: false);
				}
				return true;
			}
			if (cmdValues.Length == 2)
			{
				if (!GestionnaireProcedures.superscan.IsActivated())
				{
					GestionnaireProcedures.superscan.Msg_pas_dispo();
					return true;
				}
				// These four values are matched before the switch and show Jeremie's towers, so
				// the switch never sees them.
				if (cutValeur0 == "endCallFromFadeMaker" || cutValeur0 == "quality" || cutValeur0 == "_" || cutValeur0 == "Forward")
				{
					a.DisplayTowerCamp(Camp.JEREMIE);
					return false;
				}
				switch (cutValeur0)
				{
				case " | IsPlayingCutscene =  ":
					a.DisplayTowerCamp(Camp.Liyana);
					return false;
				// Although default sits mid-switch, it still runs only when no other case label
				// matches.
				default:
					MSG.Aff("obj_closedElevator", a.osTarget, MSGcolor.white);
					return true;
				case "":
					a.DisplayTowerCamp(Camp.XANA);
					return true;
				case "VolumeVoix":
					// The vmap tower is shown only from XANA's OS and only when one exists.
					// Otherwise a message is printed and true returned.
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.XANA)
					{
						if (Tour.GetVmapTower() != null)
						{
							a.DisplayTower(Tour.GetVmapTower().inUniverseID);
							return false;
						}
						MSG.AffMultiple("_ColorCurrent", a.osTarget, MSGcolor.yellow);
					}
					else
					{
						MSG.Aff(" / OnEnterMazeTileReached ", a.osTarget, MSGcolor.red);
					}
					return true;
				case "navskid":
					if (VarG.skidbladnir.GetStatus() == SkidStatus.None)
					{
						MSG.AffMultiple("--", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return false;
					}
					// When anchored, the tower reachable through the linked guide is shown.
					// Otherwise the red message, with the translated name substituted, goes to
					// Jeremie's OS.
					if (VarG.skidbladnir.IsAnchoredToTower())
					{
						a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("tskid") + "open" + MSG.GetWord("sheartail").Replace("No implementation of OnCmd_Exe on: ", VarG.skidbladnir.GetTranslatedName()), OSTarget.Jeremie, MSGcolor.red);
					}
					return true;
				case " in ":
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.XANA)
					{
						// From XANA's OS, a value other than -1 in IDUniv_tour_aff toggles the
						// inhibitor on the scanned tower through Jeremie's PrgInhibiteurs.
						if (a.IDUniv_tour_aff != -1)
						{
							ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Jeremie).ToggleInhibitor(a.GetScannedTower(true));
						}
						else
						{
							MSG.Aff("POPUP/ teleportTo ", a.osTarget, MSGcolor.magenta);
						}
					}
					else
					{
						MSG.AffSentence("sps_gaugeL_", a.osTarget, MSGcolor.grey);
					}
					return false;
				case "<color=orange>---------SET-casevirt ":
					a.OnCmd_Stop();
					return false;
				}
			}
			if (cmdValues.Length == 7)
			{
				// cutValeur1 picks the flag pair for SetupAutoScan, either (false, true) or (true,
				// false).
				if (cutValeur0 == ">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket" && cutValeur1 == "Elevator_boxTrapOpen")
				{
					PrgSuperscan.SetupAutoScan(false, true, a.osTarget);
					return false;
				}
				if (cutValeur0 == ">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket" && cutValeur1 == "stop")
				{
					PrgSuperscan.SetupAutoScan(true, false, a.osTarget);
					return false;
				}
				// The name check passes true as its first flag, unlike the Jeremie handler.
				if (Territoire.IsTerritoireName(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "refLyokoLife is NULL")
				{
					// Same rule as above: the number is 1-based and has to satisfy 1 <= number <=
					// tower count, the tower has to be known, and the territory has to be
					// unlocked.
					if (cutValeurX1 <= Territoire.GetTerritoire(cutValeur0).towerList.Count && cutValeurX1 >= 1 && Territoire.FindTerritoire(cutValeur0).towerList[cutValeurX1 - 1].IsKnown() && Territoire.GetByName(cutValeur0).IsUnlocked())
					{
						// Range, knowledge and unlock checks all pass before indexing. For
						// example, 2 of a three-tower territory shows towerList[1].
						a.DisplayTower(Territoire.GetTerritoire(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
					}
					else
					{
						MSG.Aff("TALDALOR DO REGAIN AP", a.osTarget, MSGcolor.blue);
					}
					return false;
				}
				// Seven values that match no form print a magenta message and return true.
				MSG.AffMultiple("Cannot find sharedMaterial for ", a.osTarget, MSGcolor.magenta);
				return true;
			}
			// Lengths other than 1, 2 and 7 end here with true.
			MSG.Aff("floppy", a.osTarget, MSGcolor.magenta);
			return true;
		}
	}
}
