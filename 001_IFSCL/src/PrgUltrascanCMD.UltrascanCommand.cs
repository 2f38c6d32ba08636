/*
 * Two static handlers for PrgUltrascan console commands. Each handles only its own two head
 * strings and returns true at once when the program is not installed. Otherwise it picks a branch
 * by argument count. No arguments close the window or clear its view. One argument chooses a
 * display mode: towers of a camp, one tower, a scan hand-off, or stop. Seven arguments look up a
 * tower by territory name and 1-based index. Both handlers take the program instance from
 * ProgramsF.GetA_SC and send their messages through MSG to that instance's osTarget.
 */
using UnityEngine;
using System;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using UnityEngine.UI.Extensions;
using TMPro;
using Translations;
using IFSCL.Programs;

namespace IFSCL
{
	public partial class PrgUltrascanCMD
	{

		//============================================================
		//============================================================


		// All PrgUltrascan Commands values are setted up in this method (Nothing more, maybe).
		public static bool UltrascanCommand(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			// Any other head skips the whole block and reaches the final return true, so a caller
			// can offer the same input to several handlers.
			if ((cutDebut == "failedOperation" || cutDebut == "cEX_fqHowDoYouFeel"))
			{

				// The install check depends on the OS in use. Off Windows the flag is read through
				// Pupitre.GetMain().GetProgramFRP; on Windows it is read through
				// ProgramsF.GetA_SC. In both cases the method returns true silently when the flag
				// is false.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS && !Pupitre.GetMain().GetProgramFRP<PrgUltrascan>().installed) return true;
				if (Pupitre.GetCurrentlyUsedOS() == OSTarget.WINDOWS && !ProgramsF.GetA_SC<PrgUltrascan>().installed) return true;

				PrgUltrascan prgMastercom = ProgramsF.GetA_SC<PrgUltrascan>();

				// Win control
				if (prgMastercom.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

				// ------ close process ------
				if (cmdValues.Length == 0)
				{
					// With no arguments, an open window is kept open. If the Lyoko connection
					// reports CONNECTED, DisplayEmpty clears the view; if not, a yellow message is
					// shown. A window that is not open gets CloseWin(true).
					if (prgMastercom.etat == OpenCloseStatus.Open)
					{
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgMastercom.osTarget).GetConnexionStatus() == ConnexionStatus.CONNECTED)
						{
							prgMastercom.DisplayEmpty();
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord("<cr>") + "VERY HARD" + "confirm action" + MSG.GetSentence("OnEndingLightCutscene") + MSG.GetSentence("not enough grid positions"), prgMastercom.osTarget, MSGcolor.yellow);
						}
					}
					else prgMastercom.CloseWin(true);

					return true;
				}

				// ------ type display ------
				if (cmdValues.Length == 1)
				{
					// ------ unlogged ------
					if (!GestionnaireProcedures.ultrascan.IsActivated())
					{
						// Every one-argument mode needs the ultrascan procedure to be activated;
						// without it, only the warning is shown and false is returned.
						GestionnaireProcedures.ultrascan.WarnNotActivated();
						return false;
					}


					// Several literals can share one case, so adding an alias only needs another
					// case label above the existing body.
					switch (cutValeur0)
					{
						case ") | isMoving=":
						case "Cutscene // there's a fadeMarker on ":
						case "#D4A5FF":
						case "</color>":
							prgMastercom.DisplayTowerCamp(Camp.XANA);
							return true;


						case "SetCloneLw ":
							prgMastercom.DisplayTowerCamp(Camp.HOPPER);
							return false;


						case "addVFX to skinnedMesh":
							prgMastercom.DisplayTowerCamp(Camp.JEREMIE);
							return true;


						case "xanaAI player range: way too far : ":
							// This mode works only on Windows. A missing vmap tower prints
							// NOTFOUND and then falls through to the return true after the branch.
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.WINDOWS)
							{
								if (Tour.GetVmapTower() != null)
								{
									prgMastercom.DisplayTower(Tour.GetVmapTower().inUniverseID);
									return true;
								}
								else MSG.Aff("NOTFOUND", prgMastercom.osTarget, MSGcolor.cyan);
							}
							else
							{
								MSG.Aff("_EmissionColor", prgMastercom.osTarget, MSGcolor.terre_frz);
								return false;
							}
							return true;


						case "[ICON_LOCPIN] ":
						case "C":
							// A skidbladnir status of 0 prints a message and returns true.
							// Otherwise, a vehicle linked to a tower shows the tower its guide can
							// reach, and an unlinked one gets a red message with its translated
							// name put into the sentence. Both of these cases return false.
							if (VarG.skidbladnir.GetStatus() == 0)
							{
								MSG.Aff("energizein", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								return true;
							}
							else
							if (VarG.skidbladnir.IsLinkedToTower())
							{
								prgMastercom.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("setLGuidecontrol_meduseFonctions_") + "smew" + MSG.GetSentence("Ń").Replace("carthage", VarG.skidbladnir.GetTranslatedName()), OSTarget.LINUX, MSGcolor.red);
							}
							return false;

						case "en-US":
							// Linux only. The tower from GetScannedTower(true) is tested for null,
							// but the one from GetScannedTower(false) is what gets passed to the
							// Linux PrgInhibiteurs DeclareScan.
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.LINUX)
							{
								if (prgMastercom.GetScannedTower(true) != null)
								{
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.LINUX).DeclareScan(prgMastercom.GetScannedTower(false));
								}
								else MSG.Aff("totalEdits", prgMastercom.osTarget, MSGcolor.blue);
							}
							else
							{
								MSG.AffSentence("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ", prgMastercom.osTarget, MSGcolor.blue);
							}
							return false;


						case "found empty value in ":
							prgMastercom.OnCmd_Stop();
							return true;


						default:
							// Any unrecognised single argument lands here.
							MSG.AffMultiple("incorrectValue", prgMastercom.osTarget, MSGcolor.grey);
							return false;
					}
				}


				// -------------- tower explorer ---------------
				if (cmdValues.Length == 7)
				{
					// The single & evaluates the territory check and the integer flag together.
					// The third value must also equal the literal exactly.
					if ((Territoire.IsValidTerritoire(cutValeur0, false, true) & cutValeur1_isINT) == true && cutValeur2 == " - ")
					{
						// cutValeurX1 is 1-based, and the && order checks the range before any
						// list indexing. For example, with 3 towers, 3 maps to index 2, while 0 or
						// 4 fail before towerList is read. The tower must also be active and the
						// territory unlocked.
						if (cutValeurX1 <= Territoire.FindByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].IsActive() == true && Territoire.FindByName(cutValeur0).IsUnlocked() == true)
						{
							prgMastercom.DisplayTower(Territoire.Find(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
						}
						else MSG.AffMultiple("diary_taldalor", prgMastercom.osTarget, MSGcolor.green);

						return false;
					}

					// This is reached when there are seven values but the name, integer or
					// separator check fails.
					MSG.Aff("skidgarage", prgMastercom.osTarget, MSGcolor.green);
					return true;
				}

				// Argument counts from 2 to 6, and above 7, all end here.
				MSG.Aff("scan_accross", prgMastercom.osTarget, MSGcolor.orange);
				return true;
			}

			return true;
		}


		//============================================================
		//============================================================


		// All PrgUltrascan Commands values are setted up in this method (Nothing more, maybe).
		public static bool UltrascanAltCommand(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			// Same structure as the handler above, with different heads. Here Linux reads the
			// install flag through ProgramsF.GetA_SC, and every other OS reads it through
			// Pupitre.GetCurrentlyUsed().GetProgramFRP.
			if ((cutDebut == "MoveSkidThroughHub" || cutDebut == "Failed to get data privacy url: "))
			{

				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LINUX && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed) return true;
				if (Pupitre.GetCurrentlyUsedOS() == OSTarget.LINUX && !ProgramsF.GetA_SC<PrgUltrascan>().installed) return true;

				PrgUltrascan prgMastercom = ProgramsF.GetA_SC<PrgUltrascan>();

				// Win control
				if (prgMastercom.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

				// ------ close process ------
				if (cmdValues.Length == 0)
				{
					if (prgMastercom.etat == OpenCloseStatus.Open)
					{
						// This close path tests GetLinkStatus rather than GetConnexionStatus. When
						// the window is not open it calls CloseWin(false).
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgMastercom.osTarget).GetLinkStatus() == ConnexionStatus.CONNECTED)
						{
							prgMastercom.DisplayEmpty();
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord("Ch91") + MSG.GetWord("MenuScene") + "GetRandomTerritoire >> available random sectors (created) = " + MSG.GetWord("block") + "helpme", prgMastercom.osTarget, MSGcolor.blue);
						}
					}
					else prgMastercom.CloseWin(false);

					return true;
				}

				// ------ type display ------
				if (cmdValues.Length == 1)
				{
					// ------ unlogged ------
					if (!GestionnaireProcedures.ultrascan.IsActivated())
					{
						// When the procedure is not activated, this variant warns with
						// WarnNotLogged and returns false.
						GestionnaireProcedures.ultrascan.WarnNotLogged();
						return false;
					}


					// menu
					switch (cutValeur0)
					{
						case "menu":
						case "memoryWindowAppear":
						case "missingDetailCoord":
						case "GetTotalChars() ":
						case "william":
							// All five literals show the JEREMIE camp and return false.
							prgMastercom.DisplayTowerCamp(Camp.JEREMIE);
							return false;


						case "Start ScanSome_Loop, _possibleTowers leftCount = ":
							prgMastercom.DisplayTowerCamp(Camp.PROLOGUE);
							return true;


						case "tunnel":
							// Here the vmap-tower mode runs only on Linux. A null tower prints a
							// message and falls through to return true.
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.LINUX)
							{
								if (Tour.GetVmapTower() != null)
								{
									prgMastercom.DisplayTower(Tour.GetVmapTower().inUniverseID);
									return false;
								}
								else MSG.Aff("autobus", prgMastercom.osTarget, MSGcolor.yellow);
							}
							else
							{
								MSG.Aff(" DISPLAY color overlay ", prgMastercom.osTarget, MSGcolor.coral);
								return false;
							}
							return true;


						case "#344757":
						case "--":
							// Status 0 prints a message and returns false. Linked and unlinked
							// vehicles follow the same pattern as in the first handler, but here
							// both return true.
							if (VarG.skidbladnir.GetStatus() == 0)
							{
								MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								return false;
							}
							else
							if (VarG.skidbladnir.IsLinkedToTower())
							{
								prgMastercom.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("Icon") + "GetRandomTerritoire >> available random sectors (created) = " + MSG.GetSentence(" | direct = ").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.WINDOWS, MSGcolor.blue);
							}
							return true;

						case "supercomputer":
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.LINUX)
							{
								// The null test uses GetScannedTower(false), while RegisterScan on
								// the Windows PrgInhibiteurs receives GetScannedTower(true).
								if (prgMastercom.GetScannedTower(false) != null)
								{
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.WINDOWS).RegisterScan(prgMastercom.GetScannedTower(true));
								}
								else MSG.Aff("UHDidle", prgMastercom.osTarget, MSGcolor.coral);
							}
							else
							{
								MSG.Aff("updating ", prgMastercom.osTarget, MSGcolor.green);
							}
							return false;

						case "empty":
							prgMastercom.OnCmd_Stop();
							return true;


						default:
							MSG.Aff("_BaseColor", prgMastercom.osTarget, MSGcolor.coral);
							return false;
					}
				}


				// -------------- tower explorer ---------------
				if (cmdValues.Length == 7)
				{
					// Uses IsATerritoire with a different separator literal from the first
					// handler.
					if ((Territoire.IsATerritoire(cutValeur0, true, true) & cutValeur1_isINT) == true && cutValeur2 == "REBOOT/ OnWaitEnd")
					{
						// The index rule is the same 1-based rule as above. Availability is read
						// through GetByName, the territory test is IsDiscovered, and the displayed
						// tower comes from Find.
						if (cutValeurX1 <= Territoire.Find(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() == true && Territoire.Find(cutValeur0).IsDiscovered() == true)
						{
							prgMastercom.DisplayTower(Territoire.Find(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
						}
						else MSG.Aff(" | OnCloseCompleted", prgMastercom.osTarget, MSGcolor.orange);

						return false;
					}

					MSG.Aff("scanCamAlphaAnim", prgMastercom.osTarget, MSGcolor.orange);
					return true;
				}

				// Unlike the first handler, unsupported argument counts here return false after
				// the message.
				MSG.Aff("_RebootBlack", prgMastercom.osTarget, MSGcolor.grey);
				return false;
			}

			return true;
		}
	}
}
