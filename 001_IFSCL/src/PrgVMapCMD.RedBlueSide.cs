/*
 * Turns typed map commands on os1 into actions on the virtual map and the programs beside it. Two
 * entry points, red side and blue side, take the same command pieces from the caller and follow
 * the same steps in order: an OS guard, a prefix filter, a story-lock check, a lookup of the os1
 * PrgVMap and its OnCmd_MinMax check, and then dispatch on the token count. In the keyword forms,
 * the code toggles or opens helper programs, edits the map graph, or locates territories, vehicles
 * and warriors. Once Carthage is discovered and the shell is connected, it also locates a Carthage
 * spot and makes the RTS camera follow it. In the numeric forms, the code locates coordinates or
 * starts a research on a territory tower, while three small helpers share one open-or-locate
 * pattern for the scan programs.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgVMapCMD : MonoBehaviour
	{
		/// <summary>
		/// The caller splits the command before this runs. cmdValues.Length drives the dispatch,
		/// cutDebut is matched against a fixed prefix set, and a cutValeurX integer is read only
		/// after its matching isINT flag has been checked.
		/// </summary>
		public static bool ExecuteCommandRedSide(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// A command from any other OS is ignored here and returns true, before the prefix is
			// even looked at.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.os1)
			{
				return true;
			}
			// Only these four prefixes reach the map. Any other prefix returns false without
			// touching PrgVMap.
			if (cutDebut != " set RecoverStatus" && cutDebut != "" && cutDebut != "0123" && cutDebut != "tskid")
			{
				return false;
			}
			
			// This story lock is checked before any value is read. Once devirtLwAlertLocked is
			// unlocked, every accepted command only reports a not-found anomaly on os1.
			if (StoryConstantREF.GetByEnum(StoryConstantType.devirtLwAlertLocked).IsUnlockedByStoryAdvancement())
			{
				PrgAnomaly.CmdNotFound(AnomalyString.chDevirtCMDNullOS0, OSTarget.os1);
				return true;
			}
			
			PrgVMap a = ProgramsF.GetAByOS<PrgVMap>(OSTarget.os1);
			// When OnCmd_MinMax returns true for the first value and the token count, nothing else
			// runs and false is returned.
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			// A single token toggles the map with ExecuteOrClose. The exception is an open map
			// while the lock, looked up here through StoryConstantList, is unlocked; then a
			// message is shown and the map is left as it is.
			if (cmdValues.Length == 1)
			{
				if (a.IsOpen(false) && StoryConstantList.GetByEnum(StoryConstantType.devirtLwAlertLocked).IsUnlockedByStoryAdvancement())
				{
					a.Aff(" on ", MSGcolor.magenta);
					return true;
				}
				a.ExecuteOrClose();
				return true;
			}
			
			// Counts of 0 and 2 skip this block, and counts of 4, 5 or above 8 match no case. All
			// of these end with false.
			if (cmdValues.Length >= 3)
			{
				switch (cmdValues.Length)
				{
				// With six tokens, cutValeur0 is tested against keyword checks in order. The first
				// condition that holds decides the action and the return value.
				case 6:
				{
					// The second keyword counts only once the legend program is installed. The
					// map's open state decides whether the legend is toggled or opened locally on
					// os1.
					if (cutValeur0 == "multiagent_idle" || (cutValeur0 == "scanJaugeAnim" && ProgramsF.GetA_SC<PrgLegend>().installed))
					{
						if (a.IsOpen(false))
						{
							ProgramsF.GetAByOS<PrgLegend>(OSTarget.os1).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.OpenLocalPrg<PrgLegend>(OSTarget.os1);
						}
						return false;
					}
                    // These keywords act only while the skidbladnir status is mtl or inCreation.
                    // In any other status they fall through to the territory checks below.
                    if (cutValeur0 == "LookingAt" || cutValeur0 == "HANNO")
                    {
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.mtl || ((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.inCreation)
                        {
                            // When IsMater holds, a research starts. Otherwise an execution
                            // sentence is shown, and false is returned in both cases.
                            if (VarG.skidbladnir.IsMater())
                            {
                                a.StartResearch(CRDManager.QTDV("RealWorld", false));
                            }
                            else
                            {
                                PrgAnomaly.ExecutionSentence("rekin", true, OSTarget.os1);
                            }
                            return false;
                        }
                    }
                    // Territory names, over-vehicles and warriors all locate through QTDV. A
                    // warrior counts only if it is registered and isKnownFromSC, so any other name
                    // falls through.
                    if (Territoire.IsATerritoire(cutValeur0, true, true) || OverVehicle.IsAnOverVehicle(cutValeur0) || (LyokoGuerrier.IsRegistered(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
                    {
                        a.LocateTerritoire(CRDManager.QTDV(cutValeur0, false));
                        return false;
                    }
                    // Each scan keyword works only when its scan program is installed. Otherwise
                    // the check falls through and later ends at a message.
                    if (cutValeur0 == "[X]" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                    {
                        return ManageViewOverSuperscan(ProgramsF.GetA_SC<PrgSuperscan>());
                    }
                    if (cutValeur0 == "meduse" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                    {
                        return ManageViewOverMonoscan(ProgramsF.GetA_SC<PrgMonoscan>());
                    }
                    if (cutValeur0 == "<mspace=18>" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                    {
                        return ManageViewOverUltrascan(ProgramsF.GetA_SC<PrgUltrascan>());
                    }
                    // The open state of the map, not of the way-tower program, decides between
                    // toggling PrgWayTower and opening it.
                    if (cutValeur0 == "zoomGrid maj - closestHub: " || cutValeur0 == " doesn't match the chapter it should be unlocked in" || cutValeur0 == "ShopFile assets failed to load." || cutValeur0 == "close")
                    {
                        if (a.IsOpen(false))
                        {
                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.os1).ExecuteOrClose();
                        }
                        else
                        {
                            GestionnaireProcedures.OpenLocalPrg<PrgWayTower>(OSTarget.os1);
                        }
                        return true;
                    }
                    // A graph edit needs three things: a displayed territory, an open map and
                    // locate mode off. If any of them fails, PrgConfigSignal is opened instead.
                    if (cutValeur0 == " ")
                    {
                        if (a.displayedTerritoire != null && a.IsOpen(true) && !a.locateMode)
                        {
                            a.graph.ClearAnomalies();
                        }
                        else
                        {
                            GestionnaireProcedures.OpenLocalPrg<PrgConfigSignal>(OSTarget.os1);
                        }
                        return true;
                    } 
                    // The same three conditions apply here. When they hold an error is added to
                    // the graph; otherwise PrgEnlighten is opened.
                    if (cutValeur0 == " is NULL" || cutValeur0 == "" || cutValeur0 == "]")
                    {
                        if (a.displayedTerritoire != null && a.IsOpen(false) && !a.locateMode)
                        {
                            a.graph.AddError();
                        }
                        else
                        {
                            GestionnaireProcedures.OpenLocalPrg<PrgEnlighten>(OSTarget.os1);
                        }
                        return false;
                    }	
                    // Every keyword that reaches this point needs Carthage to be discovered.
                    // Before that, all of them end with one message and false.
                    if (!VarG.otherData.carthageDiscovered)
                    {
                        MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return false;
                    }
                    // ######							Carthage !!!	
                    switch (cutValeur0)
                    {
                    case "LOC_bayroomDamaged":
                    case "DatabaseCH/":
                    case "duck":
                    case "È³Åº3cÈ£¯mÂ°Ã­":
                    case "undockNavskids":
                    case "frigatebird":
                    case "LoadingScene":
                    case "BattleGuide ":
                    case "h":
                    case "blocRunningAway":
                    case "ReplikaFactorySwapIdle":
                    case "\n[W2]********simulating block code structure*********":
                  {
	                  // Each Carthage location also needs the Lyoko shell to be connected. Without
	                  // it, the anomaly is shown on os0 rather than os1.
	                  if (!VarG.scLyoko.IsShellConnected())
	                  {
		                  PrgAnomaly.CmdNotFound(MSG.GetAnomaly("worlds"), ")", OSTarget.os0);
		                  return true;
	                  }
	                  // Each branch below pairs a LocateTerritoire call with rtsCam.Follow on the
	                  // matching Carthage object, so the camera tracks the spot that was located.
	                  if (cutValeur0 == "| Camp Dominant ")
	                  {
		                  a.LocateTerritoire(CRDManager.C("", "recherche_en_cours TO true", false));
		                  VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
		                  return true;
	                  }
	                  if (cutValeur0 == "missingTargetOnCombineActivation" || cutValeur0 == "_DissolveWhite")
	                  {
		                  // The location uses the dome elevator's local position. The camera
		                  // follows the CarthageElement found among that elevator's children.
		                  a.LocateTerritoire(CRDManager.C("", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
		                  VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
		                  return true;
	                  }
	                  if (cutValeur0 == "" || cutValeur0 == "\n")
	                  {
		                  a.LocateTerritoire(CRDManager.C("gardien", "annexeCarteClose", true));
		                  VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
		                  return true;
	                  }		
	                  if (cutValeur0 == "_StatusTex" || cutValeur0 == "_" || cutValeur0 == ":")
	                  {
		                  // This branch passes the fixed position (612, 12, 269), with the core
		                  // plane as the follow target.
		                  a.LocateTerritoire(CRDManager.C("sim", new Vector3(612f, 12f, 269f), true));
		                  VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
		                  return true;
	                  }
	                  if (cutValeur0 == "FlagSprite assets failed to load." || cutValeur0 == "macrocodeRulesExceptions" || cutValeur0 == "CooldownWaitNextAssault STARTED" || cutValeur0 == "</color>\n")
	                  {
		                  // The garage branch works only while the garage skid status is mtl.
		                  // Otherwise a not-found anomaly goes to os0, and true is still returned.
		                  if (((VirtualBuild)VarG.garageSkid).GetStatus() == VirtualBuildStatus.mtl)
		                  {
			                  a.LocateTerritoire(CRDManager.C("On continue la loc", "reset", false));
			                  VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, true);
		                  }
		                  else
		                  {
			                  PrgAnomaly.CmdNotFound(MSG.GetWord(" taux actuel : "), MSG.GetAnomaly("SetSpeed at 0"), OSTarget.os0);
		                  }
		                  return true;
	                  }	
	                  // A listed name that matches none of the branches above ends here with true.
	                  MSG.Aff("NotificationOutput", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
	                  return true;
                  }
                    default:
                    MSG.Aff("heuredecolle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return true;
                    }
				}
                // With seven tokens, two integers locate a point in the displayed territory. A
                // territory name followed by an integer starts a research on that tower.
                case 7:
                    // The Y value is fixed at 403. For example, the integer values 12 and 40 give
                    // the point (12, 403, 40).
                    if (cutValeur0_isINT & cutValeur1_isINT)
                    {
                        Debug.Log("common");
                        if (a.displayedTerritoire != null)
                        {
                            a.LocateTerritoire(CRDManager.C(a.displayedTerritoire, new Vector3(cutValeurX0, 403f, cutValeurX1), false));
                        }
                        else
                        {
                            // Without a displayed territory the coordinates are not used, and an
                            // anomaly is created on os1.
                            PrgAnomaly.CreateAnomaly(MSG.GetWord("Mouse X") + "procedure" + MSG.GetWord("hasTowerAtkOnce = "), OSTarget.os1);
                        }
                    }
                    else if (Territoire.IsATerritoire(cutValeur0, false, true) & cutValeur1_isINT)
                    {
                        // The tower index is accepted only when it is above 0 and no higher than
                        // the territory's tower count. For a territory with 5 towers, indices 1 to
                        // 5 pass, and 0 and 6 are refused.
                        if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                        {
                            MSG.Aff("clé", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        }
                        else
                        {
                            Debug.Log("couldn't find earthFactory transform " + cutValeur1);
                            a.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                        }
                    }
                    else
                    {
                        MSG.Aff("pl", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    }

                    break;
                // With eight tokens, a territory name and two integers locate a point in it, with
                // Y fixed at 343. For example, 30 and 70 give (30, 343, 70), and the name first
                // goes through ObtenirEncode.
                case 8:
                    if (Territoire.IsATerritoire(cutValeur0, true, true) & cutValeur1_isINT & cutValeur2_isINT)
                    {
                        Debug.Log("manta");
                        a.LocateTerritoire(CRDManager.C(Territoire.ObtenirEncode(cutValeur0), new Vector3(cutValeurX1, 343f, cutValeurX2), false));
                    }
                    else
                    {
                        MSG.Aff("william", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                    }
                    break;
				}
				// The numeric forms break out to here, so they return false whether they located
				// something or showed a message.
				return false;
			}
			
			return false;
		}

		/// <summary>
		/// If the scan program is open, its scanned tower is located on the map; otherwise the
		/// program is opened on os2. This variant returns false.
		/// </summary>
		internal static bool ManageViewOverUltrascan(Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen(false))
			{
				prg.LocateScannedTower_OnVmap();
			}
			else
			{
				GestionnaireProcedures.OpenLocalPrg<PrgUltrascan>(OSTarget.os2);
			}
			return false;
		}

		/// <summary>
		/// This uses the same open-or-locate pattern for the superscan and returns true, which its
		/// caller passes on directly.
		/// </summary>
		internal static bool ManageViewOverSuperscan(Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen(false))
			{
				prg.LocateScannedTower_OnVmap();
			}
			else
			{
				GestionnaireProcedures.OpenLocalPrg<PrgSuperscan>(OSTarget.os2);
			}
			return true;
		}

		/// <summary>
		/// This variant passes true to IsOpen, where the other two helpers pass false, and it
		/// returns true.
		/// </summary>
		internal static bool ManageViewOverMonoscan(Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen(true))
			{
				prg.LocateScannedTower_OnVmap();
			}
			else
			{
				GestionnaireProcedures.OpenLocalPrg<PrgMonoscan>(OSTarget.os2);
			}
			return true;
		}
		
		/// <summary>
		/// This is the blue-side counterpart, taking the same parameters and following the same
		/// step order. It has its own prefix set and lock, and its token counts are shifted up by
		/// one: a bare command has two tokens, and the other forms use 7, 8 and 9.
		/// </summary>
		public static bool ExecuteCommandBlueSide(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// As on the red side, a command from any other OS is ignored and returns true.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.os1)
			{
				return true;
			}
			// Only these four prefixes continue. Any other prefix returns false.
			if (cutDebut != " " && cutDebut != "locEnCours" && cutDebut != "can't find boss, we continue for a normal creature pack" && cutDebut != "ptarmigan")
			{
				return false;
			}
			
			// The lock here is futureCostumeOverride. When it is unlocked, a not-found anomaly is
			// shown and false is returned.
			if (StoryConstantREF.GetByEnum(StoryConstantType.futureCostumeOverride).IsUnlockedByStoryAdvancement())
			{
				PrgAnomaly.CmdNotFound(AnomalyString.chError0, OSTarget.os1);
				return false;
			}
			
			PrgVMap a = ProgramsF.GetAByOS<PrgVMap>(OSTarget.os1);
			// A true result from OnCmd_MinMax ends the call with false.
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			// A bare command toggles the map. Before that, the devirtualisation lock is
			// checked, and when it holds, the toggle is refused.
			if (cmdValues.Length == 2)
			{
				if (a.IsOpen(true) && StoryConstantList.GetByEnum(StoryConstantType.devirtLwAlertLocked).IsUnlockedByStoryAdvancement())
				{
					a.Aff("GMAP NOT INSTALLED ON LP", MSGcolor.orange);
					return false;
				}
				a.ExecuteOrClose();
				return true;
			}
			// Counts of 0, 1 and 3 to 6 skip this block, and counts above 9 match no case. All of
			// these return false.
			if (cmdValues.Length >= 7)
			{
				switch (cmdValues.Length)
				{
				case 7:
				{
					// The legend toggle on this side targets os0, both for ExecuteOrClose and for
					// opening the program.
					if (cutValeur0 == "targetUnreacheable" || (cutValeur0 == "zone" && ProgramsF.GetA_SC<PrgLegend>().installed))
					{
						if (a.IsOpen(true))
						{
							ProgramsF.GetAByOS<PrgLegend>(OSTarget.os0).ExecuteOrClose();
						}
						else
						{
							GestionnaireProcedures.OpenLocalPrg<PrgLegend>(OSTarget.os0);
						}
						return true;
					}	
                    // While the skidbladnir is mtl or inCreation, IsMater decides between locating
                    // and showing an execution sentence, and true is returned. Any other status
                    // falls through.
                    if (cutValeur0 == "skid" || cutValeur0 == "inversClim")
                    {
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.mtl || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                        {
                            if (VarG.skidbladnir.IsMater())
                            {
                                a.LocateTerritoire(CRDManager.QTDV("meduse", false));
                            }
                            else
                            {
                                PrgAnomaly.ExecutionSentence("elevatorMoving", true, OSTarget.os1);
                            }
                            return true;
                        }
                    }
                    // Here the territory check passes false as its second argument. A matching
                    // name, over-vehicle or known warrior is located through QTDV with true.
                    if (Territoire.IsATerritoire(cutValeur0, false, true) || OverVehicle.IsAnOverVehicle(cutValeur0) || (LyokoGuerrier.IsRegistered(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
                    {
                        a.LocateTerritoire(CRDManager.QTDV(cutValeur0, true));
                        return true;
                    }
                    if (cutValeur0 == " | " && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                    {
                        return ManageViewOverSuperscan(ProgramsF.GetA_SC<PrgSuperscan>());
                    }
                    if (cutValeur0 == "terminal" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                    {
                        return ManageViewOverMonoscan(ProgramsF.GetA_SC<PrgMonoscan>());
                    }
                    if (cutValeur0 == ")" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                    {
                        return ManageViewOverUltrascan(ProgramsF.GetA_SC<PrgUltrascan>());
                    }
                    // PrgWayTower is toggled or opened on os1, depending on whether the map is
                    // open, and false is returned.
                    if (cutValeur0 == "pink" || cutValeur0 == "tmap" || cutValeur0 == " hasn't cultureInfo setup" || cutValeur0 == "_FresnelColor")
                    {
                        if (a.IsOpen(true))
                        {
                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.os1).ExecuteOrClose();
                        }
                        else
                        {
                            GestionnaireProcedures.OpenLocalPrg<PrgWayTower>(OSTarget.os1);
                        }
                        return false;
                    }
                    // ProgramTest runs only with a displayed territory, an open map and locate
                    // mode off. Otherwise PrgConfigSignal opens on os0.
                    if (cutValeur0 == "HoldingCase")
                    {
	                    if (a.displayedTerritoire != null && a.IsOpen(false) && !a.locateMode)
	                    {
		                    a.graph.ProgramTest();
	                    }
	                    else
	                    {
		                    GestionnaireProcedures.OpenLocalPrg<PrgConfigSignal>(OSTarget.os0);
	                    }
	                    return false;
                    }
                    // Under the same three conditions AddAlertness runs. Otherwise PrgEnlighten
                    // opens on os1.
                    if (cutValeur0 == "" || cutValeur0 == "GetOutNavskid" || cutValeur0 == "quail-thrush")
                    {
	                    if (a.displayedTerritoire != null && a.IsOpen(true) && !a.locateMode)
	                    {
		                    a.graph.AddAlertness();
	                    }
	                    else
	                    {
		                    GestionnaireProcedures.OpenLocalPrg<PrgEnlighten>(OSTarget.os1);
	                    }
	                    return false;
                    }			
                    // Before Carthage is discovered, every remaining keyword shows one message and
                    // returns true.
                    if (!VarG.otherData.carthageDiscovered)
                    {
                        MSG.Aff("netcontrol", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return true;
                    }
                    switch (cutValeur0)
                    {
	                    case "(P1) Issue on CombatSceneTurnStep1 ":
	                    case "The data length must be greater than 0.":
	                    case "[X]":
	                    case " | OS=":
	                    case "{0:00}":
	                    case "BootUpSequence error":
	                    case "odd":
	                    case "":
	                    case "Error overvehicle settingName for overvehicle ":
	                    case "CloseMaze_End":
	                    case "call/+MULTIPLE_Items":
	                    {
		                    // Without a connected shell, a composite anomaly is executed on os1
		                    // and true is returned.
		                    if (!VarG.scLyoko.IsShellConnected())
		                    {
			                    PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("exe"), "OnEmptyingScanner", OSTarget.os1);
			                    return true;
		                    }	
		                    // The branches below mix LocateTerritoire and StartResearch. Each one
		                    // then makes the RTS camera follow a Carthage object.
		                    if (cutValeur0 == "head")
		                    {
			                    a.LocateTerritoire(CRDManager.C(" | pupitre = ", "trogon", true));
			                    VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
			                    return true;
		                    }
		                    if (cutValeur0 == "displayLevel" || cutValeur0 == "programNotCompiledBefore")
		                    {
			                    a.StartResearch(CRDManager.C("", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
			                    VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
			                    return true;
		                    }
		                    if (cutValeur0 == "No implementation of CryptoCancelled on: " || cutValeur0 == "arrange")
		                    {
			                    a.StartResearch(CRDManager.C("[X]", "cannot find texture for ", true));
			                    VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, false);
			                    return true;
		                    }
		                    if (cutValeur0 == "keyboardentry" || cutValeur0 == "D" || cutValeur0 == "\n[W1]simulation execution.............. TERMINATED")
		                    {
			                    // This branch passes the fixed position (161, 652, 1312), with the
			                    // core plane as the follow target.
			                    a.LocateTerritoire(CRDManager.C("r", new Vector3(161f, 652f, 1312f), false));
			                    VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
			                    return true;
		                    }
		                    if (cutValeur0 == "OnLeaderStateChanged  - ReplikaGuide.groupLeader.lg.battleProfile.inBattle = " || cutValeur0 == " " || cutValeur0 == "" || cutValeur0 == "")
		                    {
			                    // The garage skid must be in status mtl. Otherwise a not-found
			                    // anomaly goes to os0, and true is returned either way.
			                    if (((VirtualBuild)VarG.garageSkid).GetStatus() == VirtualBuildStatus.mtl)
			                    {
				                    a.StartResearch(CRDManager.C("_BaseColor", "", true));
				                    VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);
				                    return true;
			                    }
			                    PrgAnomaly.CmdNotFound(MSG.GetWord("setup from loc : "), MSG.GetAnomaly("Show Create MissionOverlay"), OSTarget.os0);
			                    return true;
		                    }	
		                    // A listed name that matches none of the branches above ends here with
		                    // true.
		                    MSG.Aff("erreurCoord", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
		                    return true;
	                    }
	                    default:
	                    {
		                    MSG.Aff("GameScene.gVirtData.territoire ==> ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
		                    return true;
	                    }
                    }
				}
				// With eight tokens, two integers locate a point in the displayed territory, with
				// Y fixed at 621. For example, 5 and 9 give (5, 621, 9).
				case 8:
                    if (cutValeur0_isINT & cutValeur1_isINT)
                    {
                        Debug.Log("<size=0><mark=#FF00FF00>on a le test des coordonnées avec :</mark></size>-");
                        if (a.displayedTerritoire != null)
                        {
                            a.LocateTerritoire(CRDManager.C(a.displayedTerritoire, new Vector3(cutValeurX0, 621f, cutValeurX1), true));
                        }
                        else
                        {
                            // Without a displayed territory the coordinates are not used, and an
                            // anomaly is created on os1.
                            PrgAnomaly.CreateAnomaly(MSG.GetWord(" | onlyFromBattle = ") + "_OverallShadowColor" + MSG.GetWord("isMovedBack to TRUE"), OSTarget.os1);
                        }
                    }
                    else if (Territoire.IsATerritoire(cutValeur0, false, false) & cutValeur1_isINT)
                    {
                        // The tower index must be above 0 and no higher than the tower count. For
                        // 4 towers, only 1 to 4 pass.
                        if (cutValeurX1 > Territoire.ObtenirEncode(cutValeur0).towerList.Count || cutValeurX1 <= 0)
                        {
                            MSG.Aff("dnaAnalyzed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                        }
                        else
                        {
                            Debug.Log("cathedral" + cutValeur1);
                            a.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, false));
                        }
                    }
                    else
                    {
                        MSG.Aff("onCollide, tpsHoveredObject is Null (most probably because blocked by an Override with RemoveINTERACTIVITY)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }
                    break;
                // With nine tokens, a territory name and two integers locate a point with Y fixed
                // at 1305. For example, 100 and 200 give (100, 1305, 200), and the name goes
                // through ObtenirEncode.
                case 9:
                    if (Territoire.IsATerritoire(cutValeur0, false, false) & cutValeur1_isINT & cutValeur2_isINT)
                    {
                        Debug.Log("open");
                        a.LocateTerritoire(CRDManager.C(Territoire.ObtenirEncode(cutValeur0), new Vector3(cutValeurX1, 1305f, cutValeurX2), true));
                    }
                    else
                    {
                        MSG.Aff("etat2Spectre", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    }
                    break;
				}
				// Every numeric case breaks out to here, so these forms return false whatever they
				// did.
				return false;
			}
			return false;
		}
	}
}
