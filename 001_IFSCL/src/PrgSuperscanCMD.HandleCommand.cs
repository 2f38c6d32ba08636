/*
 * Three static handlers each test a command's leading token against two accepted values, then
 * require the scan program to be installed and usable from its origin, fetch its single instance,
 * and let its minimize/maximize handling take the command first. After that, the number of values
 * picks the branch. One count toggles the window. Another count switches on the first value to
 * show towers by camp, show the map tower or a vehicle's tower, pass the scanned tower to the
 * inhibitor program, or stop the scan. In two handlers a further count sets up automatic or manual
 * scans, or shows a numbered tower of a named territory. The returned bool varies by handler and
 * by branch, not by a single success rule.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgSuperscanCMD
	{
		#region ------------ global input & output

		/// <summary>
		/// Install is checked on OS2 while the remote-origin check uses OS1; both failures return
		/// true without touching the scan program.
		/// </summary>
		public static bool HandleCommandSecondary(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			// Any other leading token returns false at once, so the remaining parameters are never
			// read.
			if (cutDebut != "Player-prev.log" && cutDebut != "'")
			{
				return false;
			}
			if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.OS2))
			{
				return true;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.OS1))
			{
				return true;
			}
			// The instance is fetched only after both gate checks pass; every later call and
			// message target goes through it.
			PrgSuperscan a = ProgramsF.GetA_SC<PrgSuperscan>();
			// The first value and the count are handed over first; when the scan program consumes
			// them as a minimize or maximize command, nothing else runs.
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// With a single value, the command toggles the window. An open window is closed. A
			// closed window shows either an empty view or a prompt, depending on the link
			// status.
			if (cmdValues.Length == 1)
			{
				if (a.etat == OpenCloseStatus.Closed)
				{
					// The link program belonging to the scan program's own OS decides between the
					// empty view and the prompt.
					if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetLinkStatus() == ConnexionStatus.CONNECTED)
					{
						a.DisplayEmpty();
					}
					else
					{
						// After the assignments below, only slots 0, 2 and 7 are non-null; the
						// constructor's slot 0 is overwritten, and string.Concat treats the null
						// slots as empty, so the text is obj[0] + obj[2] + obj[7].
						string[] obj = new string[8]
						{
							MSG.GetWord("virtual world not set for virtual shell"),
							null,
							null,
							null,
							null,
							null,
							null,
							null
						};
						obj[0] = MSG.GetWord("missing visual");
						obj[7] = "'";
						obj[2] = MSG.GetSentence("query_towerAnalysis");
						MSG.AffMultiple(string.Concat(obj), a.osTarget, MSGcolor.cyan);
					}
				}
				else
				{
					a.CloseWin(true);
				}
				return false;
			}
			// Activation is checked before the switch, so no case runs while the procedure is
			// inactive.
			if (cmdValues.Length == 2)
			{
				if (!GestionnaireProcedures.superscan.IsActivated())
				{
					GestionnaireProcedures.superscan.ShowNotActivated();
					return true;
				}
				// Several labels share one body; three of the case groups show towers of a camp
				// and return true.
				switch (cutValeur0)
				{
				case "$presetDefault":
				case "undock":
				case "mater":
				case "saveCustom":
					a.DisplayTowerCamp(Camp.XANA);
					return true;
				case "_Interpolation":
					a.DisplayTowerCamp(Camp.HOPPER);
					return true;
				case "Inventory // AddItem : ":
					a.DisplayTowerCamp(Camp.XANA);
					return true;
				case "' without Image, SpriteColorDissolve disabled.":
					// Only the OS2 console can show the map tower; with no map tower a red message
					// is shown and true is returned.
					if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.OS2)
					{
						if (Tour.GetVmapTower() != null)
						{
							a.DisplayTower(Tour.GetVmapTower().inUniverseID);
							return false;
						}
						MSG.Aff("kolosse", a.osTarget, MSGcolor.red);
						return true;
					}
					MSG.Aff("wrong day: ", a.osTarget, MSGcolor.green);
					return false;
				case "monter":
				case "tamiya":
					if ((int)((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == 0)
					{
						MSG.Aff("memoryWindowAppear", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						return true;
					}
					// A linked vehicle shows the tower stored on its guide; otherwise the
					// vehicle's translated name is substituted into the sentence through Replace.
					if (VarG.skidbladnir.IsLinkedToTower())
					{
						a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
					}
					else
					{
						MSG.AffMultiple(MSG.GetSentence("BattleGuide recyclable") + "MenuScene" + MSG.GetSentence("incorrectValue").Replace("figbird", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS2, MSGcolor.red);
					}
					return true;
				case "rect.localPositionAfter ":
					if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.OS1)
					{
						// -1 is the sentinel for no displayed tower; in that case a message
						// replaces the inhibit call.
						if (a.IDUniv_tour_aff != -1)
						{
							ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS1).InhibitTower(a.GetScannedTower(inScanTerritory: true));
						}
						else
						{
							MSG.Aff("towerPod_", a.osTarget, MSGcolor.brown);
						}
					}
					else
					{
						MSG.AffSentence("", a.osTarget, MSGcolor.grey);
					}
					return false;
				case "":
					a.OnCmd_Stop();
					return false;
				default:
					MSG.Aff("On termine la loc", a.osTarget, MSGcolor.cyan);
					return true;
				}
			}
			// The two scan-setup keywords are tested first and pass identical flags, differing
			// only in auto versus manual setup and the returned value.
			if (cmdValues.Length == 6)
			{
				if (cutValeur0 == "(raz) vidageScanner ")
				{
					if (cutValeur1 == ".json")
					{
						PrgSuperscan.SetupAutoScan(fastScan: false, defaultFilter: true, a.osTarget);
						return true;
					}
					if (cutValeur1 == " it is dematerialized or already occupied")
					{
						PrgSuperscan.SetupManualScan(fastScan: false, defaultFilter: true, a.osTarget);
						return false;
					}
				}
				// `&` has higher precedence than `&&`, so this reads (IsKnown & isINT) && third
				// value; IsKnown is always evaluated, even when the second value is not an
				// integer.
				if (Territoire.IsKnown(cutValeur0, false, false) & cutValeur1_isINT && cutValeur2 == "modifvoix")
				{
					// The tower number is 1-based. With three towers, 3 maps to index 2, while 4
					// and 0 fail the first two tests, and && stops evaluation before the list is
					// indexed.
					if (cutValeurX1 <= Territoire.FindByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && Territoire.FindByName(cutValeur0).IsDiscovered())
					{
						a.DisplayTower(Territoire.LookupByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
					}
					else
					{
						MSG.Aff("sheet '", a.osTarget, MSGcolor.cyan);
					}
					return true;
				}
				MSG.Aff("", a.osTarget, MSGcolor.yellow);
				return false;
			}
			// Any count other than 1, 2 or 6 ends here.
			MSG.Aff(" ", a.osTarget, MSGcolor.grey);
			return false;
		}

		/// <summary>
		/// Unlike the secondary handler, an unmatched token returns true. Both gate checks use OS1,
		/// and a remote-origin failure returns false.
		/// </summary>
		public static bool HandleCommandPrimary(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (cutDebut != "limite" && cutDebut != "TourRelocalizationPoint_1")
			{
				return true;
			}
			if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.OS1))
			{
				return true;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.OS1))
			{
				return false;
			}
			PrgSuperscan a = ProgramsF.GetA_SC<PrgSuperscan>();
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 0)
			{
				// The test is inverted relative to the secondary handler: NOT_CONNECTED from
				// GetStatus leads to the empty view.
				if (a.etat == OpenCloseStatus.Closed)
				{
					if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetStatus() == ConnexionStatus.NOT_CONNECTED)
					{
						a.DisplayEmpty();
					}
					else
					{
						// Slots 0, 1, 4 and 7 end up set, with slot 0 replaced below; null slots
						// add nothing to the concatenation.
						string[] obj = new string[8]
						{
							MSG.GetWord("\n"),
							" !)",
							null,
							null,
							MSG.GetSentence("cloneMove"),
							null,
							null,
							null
						};
						obj[7] = " MoveRotateToDuel";
						obj[0] = MSG.GetWord("Wait for circuits Update");
						MSG.AffMultiple(string.Concat(obj), a.osTarget, MSGcolor.grey);
					}
				}
				else
				{
					a.CloseWin(true);
				}
				return true;
			}
			// Only zero or four values are handled; four values must first pass the activation
			// check.
			if (cmdValues.Length == 4)
			{
				if (!GestionnaireProcedures.superscan.IsActivated())
				{
					GestionnaireProcedures.superscan.ShowNotActivated();
					return false;
				}
				switch (cutValeur0)
				{
				case "dawn":
				case "":
				case "autopilot":
				case "seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça":
					a.DisplayTowerCamp(Camp.XANA);
					return false;
				case "xanaSigleAnmSize":
					a.DisplayTowerCamp(Camp.HOPPER);
					return true;
				// This is the only handler that offers the JEREMIE camp.
				case "ae.canada":
					a.DisplayTowerCamp(Camp.JEREMIE);
					return false;
				case "Issue RemoveTimeUnits ":
					if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.OS2)
					{
						if (Tour.GetVmapTower() != null)
						{
							a.DisplayTower(Tour.GetVmapTower().inUniverseID);
							return false;
						}
						MSG.Aff("#9A8926", a.osTarget, MSGcolor.blue);
						return false;
					}
					MSG.AffSentence(".json", a.osTarget, MSGcolor.grey);
					return false;
				case "GenerateStepAndCTList":
				case "tourZoneVirt":
					// A vehicle that is not docked stops the command with a message on the
					// currently used OS.
					if (VarG.skidbladnir.GetStatus() == SkidStatus.NOT_DOCKED)
					{
						MSG.Aff("SfxRealworld", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
						return true;
					}
					if (VarG.skidbladnir.IsLinkedToTower())
					{
						a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
					}
					else
					{
						MSG.AffMultiple(MSG.GetSentence("<color=red>TEMP</color> ") + "askResign" + MSG.GetSentence("DIFFVIRT ANNULATION - protocolsChanged").Replace("_FadeColor", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS1, MSGcolor.blue);
					}
					return true;
				case "CodeBlockPreviewChange":
					if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.OS2)
					{
						if (a.IDUniv_tour_aff != -1)
						{
							// Here the OS2 inhibitor program selects the tower rather than
							// inhibiting it, and passes inScanTerritory false.
							ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS2).SelectTower(a.GetScannedTower(inScanTerritory: false));
							return false;
						}
						MSG.Aff(" setObjectf ", a.osTarget, MSGcolor.blue);
						return false;
					}
					MSG.Aff("\n", a.osTarget, MSGcolor.brown);
					return false;
				case "paragraphs found ":
					a.OnCmd_Stop();
					return true;
				default:
					MSG.Aff("provide", a.osTarget, MSGcolor.red);
					return true;
				}
			}
			// Every count other than zero or four, including one to three, lands here.
			MSG.Aff("indispo", a.osTarget, MSGcolor.red);
			return true;
		}

		/// <summary>
		/// Install is checked on OS2 and origin on OS1. When the minimize/maximize handling
		/// consumes the command, false is returned instead of true.
		/// </summary>
		public static bool HandleCommandTertiary(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (cutDebut != "cicadabird" && cutDebut != "en")
			{
				return true;
			}
			if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.OS2))
			{
				return true;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.OS1))
			{
				return true;
			}
			PrgSuperscan a = ProgramsF.GetA_SC<PrgSuperscan>();
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cmdValues.Length == 0)
			{
				if (a.etat == OpenCloseStatus.Closed)
				{
					// The empty view is shown only while the session status is CONNECTING.
					if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetSessionStatus() == ConnexionStatus.CONNECTING)
					{
						a.DisplayEmpty();
					}
					else
					{
						// Slots 0, 1 and 8 are filled, with slot 0 set after construction.
						string[] obj = new string[9]
						{
							null,
							MSG.GetSentence("VarG.fkeys still NULL, majnames called too soon"),
							null,
							null,
							null,
							null,
							null,
							null,
							null
						};
						obj[8] = MSG.GetWord("Issue RemoveTimeUnits ");
						obj[0] = MSG.GetWord("GetIndividualQuestion ");
						MSG.AffMultiple(string.Concat(obj), a.osTarget, MSGcolor.white);
					}
				}
				else
				{
					// CloseWin receives false here, while the other two handlers pass true.
					a.CloseWin(false);
				}
				return true;
			}
			if (cmdValues.Length == 5)
			{
				if (!GestionnaireProcedures.superscan.IsActivated())
				{
					GestionnaireProcedures.superscan.ShowNotActivated();
					return true;
				}
				switch (cutValeur0)
				{
				case "UpdateDynamicPos":
				case "ContentLength cannot be set on the client side. The value provided was discarded.":
				case "tm_":
				case "ptarmigan":
					a.DisplayTowerCamp(Camp.XANA);
					return false;
				case "indispo":
					a.DisplayTowerCamp(Camp.HOPPER);
					return true;
				case "PlayContextualMusic ":
					a.DisplayTowerCamp(Camp.XANA);
					return false;
				// In this handler, the empty first value shows the map tower instead of stopping
				// the scan.
				case "":
					if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.OS2)
					{
						if (Tour.GetVmapTower() != null)
						{
							a.DisplayTower(Tour.GetVmapTower().inUniverseID);
							return true;
						}
						MSG.Aff("' not found", a.osTarget, MSGcolor.green);
						return false;
					}
					MSG.Aff("RFR_Empty", a.osTarget, MSGcolor.grey);
					return false;
				case "_HDRColor":
				case "mech2D":
					if (VarG.skidbladnir.GetStatus() == SkidStatus.NOT_DOCKED)
					{
						MSG.Aff("shs", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return true;
					}
					// Docking to a tower is tested here, not linking as in the other handlers,
					// before the guide's tower id is read.
					if (VarG.skidbladnir.IsDockedToTower())
					{
						a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
					}
					else
					{
						MSG.AffMultiple(MSG.GetSentence("found object to center ") + "3" + MSG.GetSentence("testNewValueToString ").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS1, MSGcolor.red);
					}
					return false;
				case "GUI.Repaint":
					if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.OS1)
					{
						if (a.IDUniv_tour_aff != -1)
						{
							// The OS1 inhibitor program targets the scanned tower, passing
							// inScanTerritory false.
							ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS1).TargetTower(a.GetScannedTower(inScanTerritory: false));
						}
						else
						{
							MSG.Aff("x", a.osTarget, MSGcolor.orange);
						}
					}
					else
					{
						MSG.AffSentence("ascenseurGarage_ToSecondary", a.osTarget, MSGcolor.grey);
					}
					return false;
				case "3":
					a.OnCmd_Stop();
					return true;
				default:
					MSG.Aff("_EmissionColor", a.osTarget, MSGcolor.green);
					return true;
				}
			}
			if (cmdValues.Length == 1)
			{
				// Both auto-scan branches use the same arguments and differ only in the value
				// returned.
				if (cutValeur0 == "hermit" && cutValeur1 == "MenuScene")
				{
					PrgSuperscan.SetupAutoScan(fastScan: true, defaultFilter: true, a.osTarget);
					return false;
				}
				if (cutValeur0 == "hermit" && cutValeur1 == "william")
				{
					PrgSuperscan.SetupAutoScan(fastScan: true, defaultFilter: true, a.osTarget);
					return true;
				}
				// Existence is checked with both flags true, and the same precedence rule applies:
				// (Exists & isINT) && third value.
				if (Territoire.Exists(cutValeur0, true, true) & cutValeur1_isINT && cutValeur2 == "filesList of diaryFolder is at 0, load has failed")
				{
					// The lower bound here is > 0, so only numbers from 1 up to Count reach the
					// index.
					if (cutValeurX1 <= Territoire.LookupByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && Territoire.GetByName(cutValeur0).IsDiscovered())
					{
						a.DisplayTower(Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
					}
					else
					{
						MSG.Aff("skidbladnir", a.osTarget, MSGcolor.red);
					}
					return false;
				}
				MSG.Aff("couldn't find BattleGuide from: ", a.osTarget, MSGcolor.blue);
				return false;
			}
			// Counts other than 0, 5 or 1 produce a single message.
			MSG.Aff("youveUnlockedPrologue", a.osTarget, MSGcolor.brown);
			return false;
		}
		#endregion
	}
}
