/*
 * Dispatches text commands for the PrgSuperscan program through three parallel entry points, each
 * acting only when cutDebut equals one of its two keywords and otherwise returning false. Each
 * entry point checks that the program is installed and that the command's origin is allowed, then
 * fetches the scanner instance with ProgramsF.GetA_SC. OnCmd_MinMax then gets the first chance at
 * the arguments, and the method stops if it reports that it handled them. The remaining work
 * branches on cmdValues.Length: the bare form toggles the window, one count picks a subcommand,
 * and another count configures auto-scan or shows a tower chosen by territory name and one-based
 * number. Results are shown as MSG messages sent to the scanner's osTarget.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL;

public partial class PrgSuperscanCMD
{
	/// <summary>
	/// cutValeur1_isINT and cutValeurX1 carry whether cutValeur1 is an integer and its value; the
	/// tower branch tests the flag before it uses the number.
	/// </summary>
	public static bool TryRunCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
	{
		if (cutDebut == "OnCarthageCreationStarted" || cutDebut == " fallback on S3 costume")
		{
			// Install is checked on LAPTOP and origin on LYOKO; a failed install check returns
			// false, while a failed origin check returns true.
			if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.LAPTOP))
			{
				return false;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.LYOKO))
			{
				return true;
			}
			PrgSuperscan scanner = ProgramsF.GetA_SC<PrgSuperscan>();
			// OnCmd_MinMax receives the first argument and the argument count; when it returns
			// true, nothing below runs.
			if (scanner.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// A bare command toggles the window. When it is closed it shows an empty scan or, while
			// the Lyoko connection is still connecting, a status line. Otherwise it
			// closes the window.
			if (cmdValues.Length == 0)
			{
				if (scanner.etat == OpenCloseStatus.Closed)
				{
					if (ProgramsF.GetAByOS<PrgConnexionLyoko>(scanner.osTarget).GetStatus() != ConnexionStatus.CONNECTING)
					{
						scanner.DisplayEmpty();
					}
					else
					{
						MSG.AffMultiple(")" + "5eterritoire" + MSG.GetWord("sps_cryptoNumbers_s0") + MSG.GetWord("CUMAE"), scanner.osTarget, MSGcolor.blue);
					}
				}
				else
				{
					scanner.CloseWin(true);
				}
				return true;
			}
			else if (cmdValues.Length == 2)
			{
				// With two arguments, the superscan procedure must already be activated; otherwise
				// Preload is called and the switch is not reached on this call.
				if (!GestionnaireProcedures.superscan.IsActivated())
				{
					GestionnaireProcedures.superscan.Preload();
					return true;
				}
				// Several labels share one body, and the empty-string label catches an empty first
				// argument; any unmatched value falls to default, which only shows a message.
				switch(cutValeur0)
				{
				case "webInputTooltipIdle":
				case "[X]":
				case "memoryCameraDead":
				case " afterCheck":
					scanner.DisplayTowerCamp(Camp.JEREMIE);
					return false;
				case "":
					scanner.DisplayTowerCamp(Camp.TOWER);
					return false;
				case "NOTFOUND":
					scanner.DisplayTowerCamp(Camp.JEREMIE);
					return false;
				case "Animal":
					// This case needs the current OS to be LYOKO and a non-null tower from
					// Tour.GetVmapTower; the tower is fetched again for its inUniverseID after the
					// null check.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LYOKO)
					{
						MSG.Aff("2D", scanner.osTarget, MSGcolor.pink);
						return true;
					}
					if (Tour.GetVmapTower() != null)
					{
						scanner.DisplayTower(Tour.GetVmapTower().inUniverseID);
						return false;
					}
					MSG.Aff("close", scanner.osTarget, MSGcolor.grey);
					return true;
				case "coreNotFound":
				case "TransLG_scan":
					// The Skidbladnir must not be OFF. When it is docked to a tower, the linked
					// guide's accessible tower is shown; otherwise the error line is built by
					// replacing each newline in the sentence with the vehicle's translated name.
					if (VarG.skidbladnir.GetStatus() == SkidbladnirStatus.OFF)
					{
						MSG.Aff("bpccrd", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return false;
					}
					if (VarG.skidbladnir.IsDockedToTower())
					{
						scanner.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("bugReport") + "Z" + MSG.GetSentence("EnableAI").Replace("\n", VarG.skidbladnir.GetTranslatedName()), OSTarget.LYOKO, MSGcolor.red);
					}
					return false;
				case "scannerUnavailable":
					// This works only from LAPTOP. If IDUniv_tour_aff is not -1, the scanned tower
					// is handed to PrgInhibiteurs on LYOKO; -1 is treated as no tower and shows a
					// message instead.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LAPTOP)
					{
						MSG.AffSentence("IUserReportingPlatform", scanner.osTarget, MSGcolor.cyan);
						return false;
					}
					if (scanner.IDUniv_tour_aff != -1)
					{
						ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.LYOKO).SetTowerAndExecute(scanner.GetScannedTower(false));
					}
					else
					{
						MSG.Aff("shortcut4", scanner.osTarget, MSGcolor.cyan);
					}
					return false;
				case "<color=orange>":
					scanner.OnCmd_Stop();
					return false;
				default:
					MSG.Aff("shortcut4", scanner.osTarget, MSGcolor.cyan);
					return false;
				}
			}
			else if (cmdValues.Length == 8)
			{
				// Two values of cutValeur1 each set up auto-scan with both flags false; any other
				// value, or another first argument, drops through to the territory check.
				if (cutValeur0 == "TriggerNoResult FALSE")
				{
					if (cutValeur1 == "blue")
					{
						PrgSuperscan.SetupAutoScan(false, false, scanner.osTarget);
						return false;
					}
					if (cutValeur1 == "exe")
					{
						PrgSuperscan.SetupAutoScan(false, false, scanner.osTarget);
						return false;
					}
				}
				// This needs a known territory name, an integer second argument and an exact third
				// argument; the branch returns true whether the tower is shown or rejected.
				if (Territoire.HasTerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "OnCallToActionClicked ")
				{
					// The number is one-based: the accepted range is 1 through the tower count, so
					// with 5 towers "1" to "5" pass and "0" or "6" show an error. The tower must
					// also be available and the territory intact before its ID is displayed.
					if (cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || cutValeurX1 < 1 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.LookupByName(cutValeur0).IsIntact())
					{
						MSG.Aff("onClickConfirmed ", scanner.osTarget, MSGcolor.pink);
					}
					else
					{
						// The index uses the same one-based shift as the check, so "3" reads
						// towerList[2].
						scanner.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
					}
					return true;
				}
				MSG.Aff("new ReplikaGuide ", scanner.osTarget, MSGcolor.yellow);
				return true;
			}
			else
			{
				// Any argument count other than 0, 2 or 8 ends here.
				MSG.Aff("fermer", scanner.osTarget, MSGcolor.orange);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The layout matches TryRunCommand with its own two keywords. Here both install and origin
	/// failures return false, the subcommand switch runs on eight arguments, and territory lookups
	/// run on three.
	/// </summary>
	public static bool TryRunCommandSecond(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
	{
		if (cutDebut == "TryUnSelect true" || cutDebut == "sittella")
		{
			if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.LAPTOP))
			{
				return false;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.LYOKO))
			{
				return false;
			}
			PrgSuperscan scanner = ProgramsF.GetA_SC<PrgSuperscan>();
			if (scanner.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cmdValues.Length == 0)
			{
				if (scanner.etat == OpenCloseStatus.Closed)
				{
					// Only CONNECTED opens the empty scan; every other status, including
					// CONNECTING, shows the multi-part message.
					if (ProgramsF.GetAByOS<PrgConnexionLyoko>(scanner.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
					{
						scanner.DisplayEmpty();
					}
					else
					{
						MSG.AffMultiple("sps_AelitaPapers_studentCard" + 
							"SKID / fixing DomainClearLikeReload lastRegisteredSector = null" + 
							MSG.GetWord("NO LW found to debark in : ") +
							MSG.GetWord("_TargetOverV "), scanner.osTarget, MSGcolor.pink);
					}
				}
				else
				{
					scanner.CloseWin(true);
				}
				return true;
			}
			else if (cmdValues.Length == 8)
			{
				// If the procedure is not activated, Unlock is called and false is returned
				// without running the subcommand.
				if (!GestionnaireProcedures.superscan.IsActivated())
				{
					GestionnaireProcedures.superscan.Unlock();
					return false;
				}
				switch(cutValeur0)
				{
				case " to player":
				case "carteGraph_distribute":
				case "diarykawa":
				case " | startOption:":
					scanner.DisplayTowerCamp(Camp.JEREMIE);
					return true;
				case "laptop":
					scanner.DisplayTowerCamp(Camp.NEUTRAL);
					return false;
				case " -> Call next one...":
					scanner.DisplayTowerCamp(Camp.JEREMIE);
					return false;
				case "actionAlreadyPerformed":
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LAPTOP)
					{
						MSG.Aff("OnPorteCoulissante_CloseDoorEnded", scanner.osTarget, MSGcolor.yellow);
						return true;
					}
					if (Tour.GetVmapTower() != null)
					{
						scanner.DisplayTower(Tour.GetVmapTower().inUniverseID);
						return true;
					}
					MSG.Aff("_TargetVector3 ", scanner.osTarget, MSGcolor.cyan);
					return false;
				case "SetWheelDisplay":
				case "accessibleTowerSet to ":
					if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.OFF)
					{
						MSG.Aff("OpenDoorDelayed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return false;
					}
					// This branch tests the build status and IsDocked. The translated name
					// replaces each occurrence of the search text in the sentence.
					if (VarG.skidbladnir.IsDocked())
					{
						scanner.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("") + "macroModeX" + MSG.GetSentence("parrotfinch").Replace("NA", VarG.skidbladnir.GetTranslatedName()), OSTarget.LYOKO, MSGcolor.red);
					}
					return false;
				case "lyoko":
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LAPTOP)
					{
						MSG.Aff("X", scanner.osTarget, MSGcolor.purple);
						return false;
					}
					if (scanner.IDUniv_tour_aff != -1)
					{
						// GetScannedTower receives true here, where TryRunCommand passes false.
						ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.LYOKO).SetTowerAndExecute(scanner.GetScannedTower(true));
						return false;
					}
					MSG.Aff("4", scanner.osTarget, MSGcolor.cyan);
					return false;
				case "SET acc.graph.secondaryMenu TO NONE":
					scanner.OnCmd_Stop();
					return false;
				default:
					MSG.Aff("close", scanner.osTarget, MSGcolor.orange);
					return true;
				}
			}
			else if (cmdValues.Length == 3)
			{
				if (cutValeur0 == "finished")
				{
					if (cutValeur1 == "")
					{
						// ConfigureAutoScan gets (true, true) or (true, false) depending on
						// cutValeur1; other values fall through.
						PrgSuperscan.ConfigureAutoScan(true, true, scanner.osTarget);
						return true;
					}
					if (cutValeur1 == "cannotFoundTargetX")
					{
						PrgSuperscan.ConfigureAutoScan(true, false, scanner.osTarget);
						return true;
					}
				}
				if (Territoire.HasTerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "toulon")
				{
					// The one-based range is written as <= 0 here, so "0" is rejected just as
					// below 1 is elsewhere. The tower must be reachable and the territory created.
					if (cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsReachable() || !Territoire.LookupByName(cutValeur0).IsCreated())
					{
						MSG.Aff("clapsLeft", scanner.osTarget, MSGcolor.red);
					}
					else
					{
						scanner.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
					}
					return true;
				}
				MSG.Aff("NOTFOUND", scanner.osTarget, MSGcolor.orange);
				return false;
			}
			else
			{
				// Argument counts other than 0, 8 or 3 end here.
				MSG.Aff("ContinueSetAndPlay ADDEVENT: 'OnPlayableDirectorStopped' to playableDirector: ", scanner.osTarget, MSGcolor.grey);
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Install is checked on LYOKO and origin on LAPTOP, the reverse of the other two. A single
	/// argument acts as the bare toggle, and three arguments configure auto-scan or show a tower;
	/// there is no subcommand switch.
	/// </summary>
	public static bool TryRunCommandThird(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
	{
		if (cutDebut == "[X]" || cutDebut == "StandingTrapWall")
		{
			if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.LYOKO))
			{
				return false;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.LAPTOP))
			{
				return false;
			}
			PrgSuperscan scanner = ProgramsF.GetA_SC<PrgSuperscan>();
			if (scanner.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 1)
			{
				if (scanner.etat == OpenCloseStatus.Closed)
				{
					// GetCurrentStatus is used rather than GetStatus; only CONNECTED opens the
					// empty scan.
					if (ProgramsF.GetAByOS<PrgConnexionLyoko>(scanner.osTarget).GetCurrentStatus() == ConnexionStatus.CONNECTED)
					{
						scanner.DisplayEmpty();
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("adnOff") + "fr" +
							MSG.GetWord("coreNotFound"), scanner.osTarget, MSGcolor.yellow);
					}
				}
				else
				{
					scanner.CloseWin(true);
				}
				return true;
			}
			else if (cmdValues.Length == 3)
			{
				if (cutValeur0 == "exception_systemic1")
				{
					if (cutValeur1 == "ResetCountdown not yet supported for this type of item")
					{
						// Auto-scan gets (true, false) for one value of cutValeur1 and (false,
						// false) for the other.
						PrgSuperscan.SetupAutoScan(true, false, scanner.osTarget);
						return false;
					}
					if (cutValeur1 == "showCat")
					{
						PrgSuperscan.SetupAutoScan(false, false, scanner.osTarget);
						return false;
					}
				}
				// The territory check passes true as its second flag here, unlike the other two
				// methods.
				if (Territoire.HasTerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "es")
				{
					// The accepted range is 1 through the tower count, and the index is shifted
					// down by one. The tower must be available and the territory active.
					if (cutValeurX1 > Territoire.LookupByName(cutValeur0).towerList.Count || cutValeurX1 < 1 || !Territoire.LookupByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.FindByName(cutValeur0).IsActive())
					{
						MSG.Aff("ch00", scanner.osTarget, MSGcolor.blue);
					}
					else
					{
						// With cutValeurX1 = 2, the tower at index 1 is shown and the method then
						// returns false.
						scanner.DisplayTower(Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
					}
					return false;
				}
				MSG.Aff("NOTFOUND", scanner.osTarget, MSGcolor.pink);
				return true;
			}
			else
			{
				// Argument counts other than 1 or 3 end with this message.
				MSG.Aff("Network.UpdateInMilliseconds", scanner.osTarget, MSGcolor.red);
				return false;
			}
		}
		return false;
	}
}
