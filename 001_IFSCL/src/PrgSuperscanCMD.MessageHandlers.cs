/*
 * Three static handlers for Superscan console commands. Each one first checks the command head
 * against its own literals, and returns at once if the head does not match. On a match it confirms
 * the program is installed and allowed from its origin, then takes the single PrgSuperscan
 * instance. It lets OnCmd_MinMax consume window commands before anything else. It then branches on
 * the number of arguments: none toggles the window, one count runs a keyword sub-command, and
 * another count sets up auto-scan or picks a tower by territory and index. Which bool comes back
 * differs by branch and is passed up to the caller.
 */
using System;
using System.Runtime.CompilerServices;
using IFSCL;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class PrgSuperscanCMD
    {
        /// <summary>
        /// Handles the "find" or "mech2D" heads, taking sub-commands at 0, 4 or 7 arguments;
        /// cutValeur1_isINT and cutValeurX1 carry the parsed integer form of the second argument.
        /// </summary>
        public static bool message(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
			// Any other head skips all the work below and returns false.
			if (cutDebut == "find" || cutDebut == "mech2D")
			{
				// Install and remote-origin checks both run before GetA_SC, so the instance is
				// never looked up when either check fails.
				if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.Mainframe))
				{
					return true;
				}
				if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.Mainframe))
				{
					return true;
				}

				PrgSuperscan p = ProgramsF.GetA_SC<PrgSuperscan>();
				// When OnCmd_MinMax reports it handled cutValeur0 for this argument count, nothing
				// further in the method runs.
				if (p.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}

				// With no arguments the command toggles the window; an open window is closed and a
				// closed one is only shown empty when the Lyoko connection status matches the
				// tested value.
				if (cmdValues.Length == 0)
				{
					//ferme le prog
					if (p.etat == OpenCloseStatus.Closed)
					{
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(p.osTarget).GetStatus() == ConnexionStatus.NOT_CONNECTED)
						{
							p.DisplayEmpty();
						}
						else
						{
							MSG.AffMultiple("noLwSelected" + MSG.GetSentence("AstarPath not found / not yet initialized") + "</line-indent>" + MSG.GetSentence("\n! Optimize the chunk using the hex table"), p.osTarget, MSGcolor.red);
						}
					}
					else
					{
						// Passes false to CloseWin here, where messageAlert passes true.
						p.CloseWin(false);
					}
					return false;
				}
				else if (cmdValues.Length == 4)
				{
					// When superscan is not yet activated, the command only marks activation as
					// pending and returns, so no sub-command in the switch runs on this call.
					if (!GestionnaireProcedures.superscan.IsActivated())
					{
						GestionnaireProcedures.superscan.ActiveSuperscanPending();
						return false;
					}
					// Several literals share a case label, so any of them has the same effect;
					// cases that return true and false can call the same display method.
					switch (cutValeur0)
					{
						case "plumeleteer":
						case "inca":
						case "":
							p.DisplayTowerCamp(Camp.JEREMIE);
							return false;
						case "/":
							p.DisplayTowerCamp(Camp.NEUTRAL);
							return false;
						case "s ":
							p.DisplayTowerCamp(Camp.JEREMIE);
							return true;
						case "keyboardInput_Right":
							// The vmap tower is shown only from the Oasis console, and
							// GetVmapTower is checked for null before its inUniverseID is read.
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Oasis)
							{
								if (Tour.GetVmapTower() != null)
								{
									p.DisplayTower(Tour.GetVmapTower().inUniverseID);
									return false;
								}
								MSG.Aff("borderWarn", p.osTarget, MSGcolor.red);
								return false;
							}
							MSG.AffSentence("AudioManager.FixedUpdateInMilliseconds", p.osTarget, MSGcolor.blue);
							return true;
						case "Y":
						case " --- ":
							// State 0 of the skidbladnir is handled first, so the dock check and
							// linkedLGuide are only reached for any other state.
							if (VarG.skidbladnir.GetState() == 0)
							{
								MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								return false;
							}
							// When docked, the tower shown is the one reachable through the linked
							// guide rather than a tower chosen from arguments.
							if (VarG.skidbladnir.IsDockedToTower())
							{
								p.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("armchair_lab") + "TranslationMapIdle" + MSG.GetSentence("on").Replace("F2", VarG.skidbladnir.GetTranslatedName()), OSTarget.Mainframe, MSGcolor.red);
							}
							return true;
						case "beforeSceneLoad - ClearLikeDomainReload":
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Mainframe)
							{
								// IDUniv_tour_aff of -1 is treated as no tower being displayed, so
								// GetScannedTower is only asked for a tower when one is shown.
								if (p.IDUniv_tour_aff != -1)
								{
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Oasis).SetTargetTower(p.GetScannedTower(true));
								}
								else
								{
									MSG.Aff("widowbird", p.osTarget, MSGcolor.blue);
								}
							}
							else
							{
								MSG.AffSentence("tour", p.osTarget, MSGcolor.red);
							}
							return false;
						// Stops the running scan through OnCmd_Stop.
						case " ":
							p.OnCmd_Stop();
							return false;
					}

					// Reached only when cutValeur0 matched no case above.
					MSG.Aff("_EmissionColor", p.osTarget, MSGcolor.grey);
					return false;
				}
				else if (cmdValues.Length == 7)
				{
					// Auto-scan setup is checked before the territory path; a cutValeur0 match
					// with any other cutValeur1 falls through to the territory check.
					if (cutValeur0 == "call/")
					{
						if (cutValeur1 == "#736A36")
						{
							PrgSuperscan.SetupAutoScan(false, false, p.osTarget);
							return false;
						}
						else if (cutValeur1 == "")
						{
							PrgSuperscan.SetupAutoScan(false, false, p.osTarget);
							return true;
						}
					}
					// A tower is picked only when cutValeur0 names a territory, the second
					// argument parsed as an integer and the third argument equals the literal.
					if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "blocVirtualComInProgress")
					{
						// The index is 1-based and its range is tested before towerList is
						// indexed, so && short-circuits out-of-range values; for a list of 3
						// towers, 2 selects towerList[1], while 0 or 4 goes to the error message
						// without indexing. The tower must also be accessible and the territory
						// created.
						if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].GetAccessibility() == true && Territoire.GetByName(cutValeur0).IsCreated())
						{
							p.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
						}
						else
						{
							MSG.Aff("p", p.osTarget, MSGcolor.red);
						}
						return false;
					}
					// Reached at 7 arguments when neither auto-scan nor a valid territory form
					// matched.
					MSG.AffMultiple("multiagent_idle", p.osTarget, MSGcolor.yellow);
					return true;
				}

				// Any argument count other than 0, 4 or 7 ends here.
				MSG.Aff("cancel assign LG, it is NULL", p.osTarget, MSGcolor.grey);
				return true;
			}
            // Head did not match this handler.
            return false;
        }

        /// <summary>
        /// Same structure as message, but for its own heads with sub-commands at 0, 1 and 6
        /// arguments; here an unmatched head returns true.
        /// </summary>
        public static bool messageAlert(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
			// An empty head also matches here.
			if (cutDebut == "alert_" || cutDebut == "")
			{
				if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.Mainframe))
				{
					return true;
				}
				// The install check targets the Mainframe, and the remote-origin check here
				// targets the Mainframe as well.
				if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.Mainframe))
				{
					return true;
				}

				PrgSuperscan p = ProgramsF.GetA_SC<PrgSuperscan>();
				// Shares the OnCmd_MinMax short-circuit with the other two handlers.
				if (p.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}

				if (cmdValues.Length == 0)
				{
					//ferme le prog
					if (p.etat == OpenCloseStatus.Closed)
					{
						// The connection status that allows DisplayEmpty differs from the one
						// tested in message.
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(p.osTarget).GetStatus() == ConnexionStatus.AUTHENTICATED)
						{
							p.DisplayEmpty();
						}
						else
						{
							MSG.AffMultiple("LocStart INIT " + MSG.GetWord("open") + "navskid" + MSG.GetWord("no enough relay Spots"), p.osTarget, MSGcolor.blue);
						}
					}
					else
					{
						// CloseWin receives true in this handler.
						p.CloseWin(true);
					}
					return false;
				}
				else if (cmdValues.Length == 1)
				{
					// Activation is deferred exactly as in message, but this branch returns true.
					if (!GestionnaireProcedures.superscan.IsActivated())
					{
						GestionnaireProcedures.superscan.ActiveSuperscanPending();
						return true;
					}
					switch (cutValeur0)
					{
						case "params_":
						case "_HDRColor":
						case "Mouse X":
						case ", higher than actual total of blockLines (":
							p.DisplayTowerCamp(Camp.XANA);
							return true;
						case "virtFondLyokoSectorSetReverse_anm":
							p.DisplayTowerCamp(Camp.NEUTRAL);
							return false;
						case "":
							p.DisplayTowerCamp(Camp.JEREMIE);
							return true;
						case "dipper":
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Mainframe)
							{
								if (Tour.GetVmapTower() != null)
								{
									p.DisplayTower(Tour.GetVmapTower().inUniverseID);
									return false;
								}
								MSG.Aff(".********************************************SAVING*************************************************\nconfig OK\n Ending GestionnaireProcedures\nOpening New Window\n____Done", p.osTarget, MSGcolor.yellow);
								return false;
							}
							MSG.AffSentence("_EmissionColor", p.osTarget, MSGcolor.blue);
							return false;
						case "\n<size=80%>":
						case "/":
							// Same skidbladnir order as in message: state 0, then docking, then
							// the not-docked message sent to the Oasis console.
							if (VarG.skidbladnir.GetState() == 0)
							{
								MSG.Aff("...but couldn't find a current chair", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								return false;
							}
							if (VarG.skidbladnir.IsDockedToTower())
							{
								p.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("red_1") + "#61D2FF" + MSG.GetSentence("").Replace("impoRevirtInProgress", VarG.skidbladnir.GetTranslatedName()), OSTarget.Oasis, MSGcolor.red);
							}
							return true;
						case "health_":
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Mainframe)
							{
								// The inhibitor target is set on the Mainframe program and the
								// scanned tower is requested with false, unlike message, which
								// uses the Oasis program and true.
								if (p.IDUniv_tour_aff != -1)
								{
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Mainframe).SetTargetTower(p.GetScannedTower(false));
								}
								else
								{
									MSG.Aff("lagrange", p.osTarget, MSGcolor.grey);
								}
							}
							else
							{
								MSG.AffSentence("{0:0000}", p.osTarget, MSGcolor.green);
							}
							return false;
						case " - ":
							p.OnCmd_Stop();
							return true;
					}

					MSG.AffMultiple("TriggerNoResult TRUE", p.osTarget, MSGcolor.yellow);
					return false;

				}
				else if (cmdValues.Length == 6)
				{
					// Auto-scan here passes different flag pairs to SetupAutoScan depending on
					// cutValeur1.
					if (cutValeur0 == "")
					{
						if (cutValeur1 == "virtFondLyokoSectorStart_anm")
						{
							PrgSuperscan.SetupAutoScan(true, false, p.osTarget);
							return false;
						}
						else if (cutValeur1 == "superc cooldown should never start at TRUE")
						{
							PrgSuperscan.SetupAutoScan(false, true, p.osTarget);
							return true;
						}
					}
					// IsATerritoire receives true as its second flag here, where message passes
					// false.
					if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "\n")
					{
						// Same 1-based bounds-then-index guard as in message; for example, 1
						// selects towerList[0] when the list is not empty.
						if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].GetAccessibility() == true && Territoire.GetByName(cutValeur0).IsCreated())
						{
							p.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);  
						}
						else
						{
							MSG.AffMultiple("battleTxtDisappear", p.osTarget, MSGcolor.green);
						}
						return false;
					}
					MSG.Aff("AP_PV_AnimBitmap_33", p.osTarget, MSGcolor.grey);
					return false;
				}

				MSG.Aff("kittiwake", p.osTarget, MSGcolor.blue);
				return false;
			}
			// An unmatched head returns true in this handler.
			return true;
		}

        /// <summary>
        /// Third handler, with sub-commands at 0, 8 and 2 arguments.
        /// </summary>
        public static bool messageDefault(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
			// Both comparisons use the same literal, so only an empty head enters.
			if (cutDebut == "" || cutDebut == "")
			{
				if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.Mainframe))
				{
					return true;
				}
				// A failed origin check returns false here, while a failed install check returns
				// true.
				if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.Mainframe))
				{
					return false;
				}

				PrgSuperscan p = ProgramsF.GetA_SC<PrgSuperscan>();
				if (p.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}

				if (cmdValues.Length == 0)
				{
					//ferme le prog
					if (p.etat == OpenCloseStatus.Closed)
					{
						// The closed window is shown empty only for this connection status; the
						// zero-argument branch returns true in this handler.
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(p.osTarget).GetStatus() == ConnexionStatus.CONNECTING)
						{
							p.DisplayEmpty();
						}
						else
						{
							MSG.AffMultiple("OnKnockingDoor_FadeInCompleted on " + "gamesaves/" + MSG.GetWord("mainAxisLocked") + MSG.GetWord("TryOpenDCdoor_delayed"), p.osTarget, MSGcolor.blue);
						}
					}
					else
					{
						p.CloseWin(false);
					}
					return true;
				}
				else if (cmdValues.Length == 8)
				{
					// Deferred activation again stops before the switch on the first call.
					if (!GestionnaireProcedures.superscan.IsActivated())
					{
						GestionnaireProcedures.superscan.ActiveSuperscanPending();
						return false;
					}
					// Most cases here return true; the one that shows the Jeremie camp with a
					// false result differs only in its return value from the four-label case above
					// it.
					switch (cutValeur0)
					{
						case "krabe":
						case "Create Replika Atk: ":
						case "cryptos":
						case "empecheXana":
							p.DisplayTowerCamp(Camp.JEREMIE);
							return true;
						case "Sending user report failed.":
							p.DisplayTowerCamp(Camp.XANA);
							return true;
						case "KILL LG INSIDE NAVSKID TEST 2":
							p.DisplayTowerCamp(Camp.JEREMIE);
							return false;
						case " | Transition=":
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Mainframe)
							{
								if (Tour.GetVmapTower() != null)
								{
									p.DisplayTower(Tour.GetVmapTower().inUniverseID);
									return false;
								}
								MSG.AffMultiple("seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça", p.osTarget, MSGcolor.yellow);
								return true;
							}
							MSG.AffSentence("_MainColor", p.osTarget, MSGcolor.blue);
							return true;
						case "latestSocialActionSelected shouldn't be null":
						case " to harass":
							if (VarG.skidbladnir.GetState() == 0)
							{
								MSG.Aff("STOP MOVE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							}
							if (VarG.skidbladnir.IsDockedToTower())
							{
								p.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("turkey") + "CarteJeuFond_" + MSG.GetSentence(") in ").Replace("FALSE 5", VarG.skidbladnir.GetTranslatedName()), OSTarget.Oasis, MSGcolor.red);
							}
							return true;
						case "I":
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Mainframe)
							{
								// Uses the Oasis inhibitor program and GetScannedTower(true), as
								// message does.
								if (p.IDUniv_tour_aff != -1)
								{
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Oasis).SetTargetTower(p.GetScannedTower(true));
								}
								else
								{
									MSG.Aff("tour", p.osTarget, MSGcolor.blue);
								}
							}
							else
							{
								MSG.AffSentence("[X]", p.osTarget, MSGcolor.yellow);
							}
							return false;
						case "PLAYERNAME":
							p.OnCmd_Stop();
							return true;
					}

					MSG.Aff("COLORVARIATION2_NIGHT", p.osTarget, MSGcolor.yellow);
					return false;
				}
				else if (cmdValues.Length == 2)
				{
					// Both recognised second arguments set up auto-scan and return false; any
					// other value moves on to the territory check.
					if (cutValeur0 == "shellNotConnected")
					{
						if (cutValeur1 == "projects")
						{
							PrgSuperscan.SetupAutoScan(false, false, p.osTarget);
							return false;
						}
						else if (cutValeur1 == "virtualShellAccess")
						{
							PrgSuperscan.SetupAutoScan(true, false, p.osTarget);
							return false;
						}
					}
					// Same territory-and-index form as the other handlers, with its own trailing
					// literal.
					if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "ADDS ENDED")
					{
						// Range is checked before indexing: a value above towerList.Count or below
						// 1 never reaches towerList[cutValeurX1 - 1].
						if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].GetAccessibility() == true && Territoire.GetByName(cutValeur0).IsCreated())
						{
							p.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
						}
						else
						{
							MSG.AffMultiple("", p.osTarget, MSGcolor.red);
						}
						return true;
					}
					MSG.Aff("\n", p.osTarget, MSGcolor.green);
					return true;
				}

				// Covers every argument count other than 0, 8 and 2.
				MSG.Aff("...", p.osTarget, MSGcolor.grey);
				return true;
			}
			// A head other than the empty string returns true without touching the program.
			return true;
		}
	}
}
