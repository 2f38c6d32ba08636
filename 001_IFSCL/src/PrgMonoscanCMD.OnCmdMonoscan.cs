/*
 * Three static handlers for a Monoscan console command, each returning a bool to its caller. Each
 * acts only when the command head matches its own string. It then checks that PrgMonoscan is
 * installed and passes the remote-origin check for a given OS, fetches the shared PrgMonoscan
 * instance, and lets OnCmd_MinMax consume the command first. The number of argument values picks
 * the branch. With no values the window is toggled, and a fixed count runs a subcommand chosen by
 * the first value. In two handlers, a territory-plus-number form shows one tower of that
 * territory. Any other count prints a message on the instance's OS.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;

namespace IFSCL
{
	public partial class PrgMonoscanCMD
	{
		/// <summary>
		/// Handles the form checked on ULRICH: cmdValues.Length selects the branch, cutValeur0 is
		/// the first value, cutValeur1_isINT and cutValeurX1 carry the second value as an integer,
		/// and cutValeur2 is the third value, as the three-value branch uses them.
		/// </summary>
		public static bool OnCmd_MonoscanUlrich (string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
		    // When the head does not match, the whole body is skipped and the method falls through
		    // to the final return true.
		    if (cutDebut == "navskidP") {
		    // The two checks differ in outcome: a missing install on ULRICH returns false, while a
		    // failed remote-origin check against JEREMIE returns true.
		    if (ProgramsF.CheckInstall<PrgMonoscan> (OSTarget.ULRICH)==false) return false;
		    if (ProgramsF.UseRemoteCheckOrigin<PrgMonoscan> (OSTarget.JEREMIE)==false) return true;
		    // Every later branch acts on this one instance, so its window state and osTarget
		    // decide what is shown and where messages go.
		    PrgMonoscan monoscanInstance = ProgramsF.GetA_SC<PrgMonoscan> ();
		    // OnCmd_MinMax gets the first chance at the command; when it reports that it handled
		    // it, nothing below runs and false is returned.
		    if (monoscanInstance.OnCmd_MinMax (cutValeur0, cmdValues.Length)==true) {
		        return false;
		    }
		    switch (cmdValues.Length) {
		    case 0:
		        // With no values the command toggles: a closed window opens empty only while the
		        // Lyoko connection for the instance's OS is CONNECTING, otherwise a message
		        // explains; an open window is closed.
		        if (monoscanInstance.etat == OpenCloseStatus.CLOSED) {
		            if (ProgramsF.GetAByOS<PrgConnexionLyoko> (monoscanInstance.osTarget).GetStatus () == ConnexionStatus.CONNECTING) {
		                monoscanInstance.DisplayEmpty ();
		            } else {
		                MSG.Aff (MSG.GetWord("navskidY") + MSG.GetWord("is a tower ") + "- " + MSG.GetWord("GameScene") + "RT_navskidControl", monoscanInstance.osTarget, MSGcolor.grey);
		            }
		        } else {
		            monoscanInstance.CloseWin (false);
		        }
		        return false;
		    case 1:
		        // Subcommands require the window to be open; otherwise the shared not-open error
		        // is raised and true is returned.
		        if (monoscanInstance.IsOpen (true)==false) {
		            GestionnaireProcedures.ErrorProgramNotOpen ();
		            return true;
		        }
		        // Several labels share one path, so any of them behaves identically.
		        switch (cutValeur0) {
		        case "_HDRColor":
		        case "actionAlreadyPerformed":
		        case "dLight_dayRain":
		        case " ":
		            // The researchSubjectLocked story flag blocks the search; only when it is
		            // false does the JEREMIE camp search run, with true as its second argument.
		            if(StoryConstantList.Get(StoryConstantType.researchSubjectLocked).IsTrue()==true){
		                MSG.Aff("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
		                return false;
		            }else{
		                monoscanInstance.SearchTowerCamp (Camp.JEREMIE, true);
		                return true;
		            }
		        case "PRE_LOAD - List AtmospherePresetList":
		            // The TRI camp search is available only once the triCollapseAlmostDone flag is
		            // set; before that a message is shown and false is returned either way.
		            if (StoryConstantList.Get (StoryConstantType.triCollapseAlmostDone).IsTrue () == true) {
		                monoscanInstance.SearchTowerCamp (Camp.TRI, false);
		                return false;
		            } else {
		                MSG.AffSentence("couldn't find sc circuit config of ID ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
		            }
		            return false;
		        case "Shaders/Dissolve/SpriteColorDissolveBorderColorDifference":
		            monoscanInstance.SearchTowerCamp (Camp.XANA, false);
		            return false;
		        case "targetNotSpecified":
		            // Hands the scan to the instance's graph, which keeps scanning until it finds
		            // any tower.
		            monoscanInstance.graph.Start_ScanTillFindAny ();
		            return false;
		        case "saveSettingsConflict":
		            // The tower from Tour.GetVmapTower is shown only when ULRICH is the OS in use
		            // and that tower exists; the null check keeps inUniverseID from being read on
		            // a missing tower.
		            if (Pupitre.GetCurrentlyUsedOS () == OSTarget.ULRICH) {
		                if (Tour.GetVmapTower() != null) {
		                    monoscanInstance.DisplayTower (Tour.GetVmapTower ().inUniverseID);
		                } else {
		                    MSG.AffSentence("manager3D instance not yet initiated", monoscanInstance.osTarget, MSGcolor.yellow);
		                    return true;
		                }
		            } else {
		                MSG.AffSentence(" ne bouge pas car près d'une tour activée ou à déjà pour ordre d'en attaquer une", monoscanInstance.osTarget, MSGcolor.white);
		            }
		            return false;
		        case "pod_navskidS":
		        case "CallResolveWindow ":
		            // A Skidbladnir with status NONE stops the subcommand here, so the
		            // accessible-tower test and the lookup through linkedLGuide run only after
		            // this check passes.
		            if (VarG.skidbladnir.GetStatus () == VirtualBuild.Status.NONE) {
		                MSG.AffSentence("Clear all items", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
		                return false;
		            }
		            if (VarG.skidbladnir.HasAccessibleTower ()) {
		                // The tower is resolved from the universe ID stored on the linked guide
		                // and shown with the TRI camp.
		                monoscanInstance.DisplayTower (Tour.GetByUnivID (VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), true, Camp.TRI);
		            } else {
		                MSG.Aff(MSG.GetWord("tmonoscan") + " | " + MSG.GetSentence("grebe").Replace(" ", VarG.skidbladnir.GetTranslatedName()), OSTarget.JEREMIE, MSGcolor.blue);
		            }
		            return true;
		        case "_Color":
		            if (Pupitre.GetCurrentlyUsedOS () == OSTarget.ULRICH) {
		                // The currently scanned tower becomes the target of ULRICH's
		                // PrgInhibiteurs; without a scanned tower a message is printed instead.
		                if (monoscanInstance.GetScannedTower () != null) {
		                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.ULRICH).SetTargetTower (monoscanInstance.GetScannedTower ());
		                } else {
		                    MSG.Aff("instance is NULL", monoscanInstance.osTarget, MSGcolor.orange);
		                }
		            } else {
		                MSG.AffSentence("firefinch", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
		            }
		            return true;
		        case "TryUnSelect true":
		            // Stops whatever the instance is currently doing.
		            monoscanInstance.OnCmd_Stop ();
		            return true;
		        default:
		            MSG.AffSentence("UlrichGetOutScanner", monoscanInstance.osTarget, MSGcolor.purple);
		            return true;
		        }
		    case 3:
		        // The three-value form needs a territory name first, an integer second and a fixed
		        // word third; anything else falls to the message branch and returns true.
		        if (Territoire.IsATerritoire(cutValeur0, false, false)==true && cutValeur1_isINT==true && cutValeur2 == "Asset for ") {
		            // cutValeurX1 is 1-based: with 3 towers, 3 selects towerList[2], while 0 or 4
		            // fail the bounds test. Because && short-circuits, the list is indexed only
		            // after the bounds pass, and the tower's availability is checked before the
		            // territory's IsCreated.
		            if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable () && Territoire.GetByName(cutValeur0).IsCreated ()) {
		                monoscanInstance.DisplayTower (Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.NONE);
		            }else{
		                MSG.Aff(" for costume: ", monoscanInstance.osTarget, MSGcolor.green);
		            }
		            return false;
		        } else {
		            MSG.Aff("ContextualMusic", monoscanInstance.osTarget, MSGcolor.white);
		            return true;
		        }
		    // Any other count of values only prints a message.
		    default:
		        MSG.AffSentence(" called twice (might be due to skipping CT that was also calling nextStep). We cancel second call", monoscanInstance.osTarget, MSGcolor.green);
		        return false;
		    }
		    }
		    // Reached only when the command head did not match.
		    return true;
		}

		/// <summary>
		/// Mirrors the Ulrich handler with different settings. The install is checked on JEREMIE
		/// and remote origin against ULRICH, and both failures return true. An empty window opens
		/// only while RECONNECTED, the window closes with CloseWin(true), and subcommands need
		/// exactly 8 values. There is no territory form.
		/// </summary>
		public static bool OnCmd_MonoscanJeremie (string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
		    if (cutDebut == "cryptoStarted") {
		    if (ProgramsF.CheckInstall<PrgMonoscan> (OSTarget.JEREMIE)==false) return true;
		    if (ProgramsF.UseRemoteCheckOrigin<PrgMonoscan> (OSTarget.ULRICH)==false) return true;
		    PrgMonoscan monoscanInstance = ProgramsF.GetA_SC<PrgMonoscan> ();
		    if (monoscanInstance.OnCmd_MinMax (cutValeur0, cmdValues.Length)==true) {
		        return false;
		    }
		    switch (cmdValues.Length) {
		    case 0:
		        if (monoscanInstance.etat == OpenCloseStatus.CLOSED) {
		            if (ProgramsF.GetAByOS<PrgConnexionLyoko> (monoscanInstance.osTarget).GetStatus () == ConnexionStatus.RECONNECTED) {
		                monoscanInstance.DisplayEmpty ();
		            } else {
		                MSG.Aff ("[ICON_LOCPIN] " + MSG.GetWord("webDataResearch") + MSG.GetWord("ShowPointer false") + " " + MSG.GetWord("DROPDOWN VALUE: "), monoscanInstance.osTarget, MSGcolor.grey);
		            }
		        } else {
		            monoscanInstance.CloseWin (true);
		        }
		        return false;
		    case 8:
		        if (monoscanInstance.IsOpen (true)==false) {
		            GestionnaireProcedures.ErrorProgramNotOpen ();
		            return true;
		        }
		        switch (cutValeur0) {
		        case " | OS=":
		        case "TowerInterface_Recognize":
		        case "value not handled on txt file recording, type of ":
		        case "uppercase":
		            // The test is inverted relative to the Ulrich handler: the JEREMIE camp search
		            // runs only when researchSubjectLocked is false.
		            if(StoryConstantList.Get(StoryConstantType.researchSubjectLocked).IsTrue()==false){
		                monoscanInstance.SearchTowerCamp (Camp.JEREMIE, false);
		            }else{
		                MSG.Aff("DbgForceOpenWithEnergy", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
		            }
		            return false;
		        case "Awake":
		            // The NEUTRE camp search is gated on the neutralcampHasMonsters flag; when the
		            // flag is off a message is shown and true is returned.
		            if (StoryConstantList.Get(StoryConstantType.neutralcampHasMonsters).IsTrue()) {
		                monoscanInstance.SearchTowerCamp (Camp.NEUTRE, true);
		            } else {
		                MSG.Aff("shutdown", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
		                return true;
		            }
		            return false;
		        case "erreurCoord":
		            monoscanInstance.SearchTowerCamp (Camp.JEREMIE, false);
		            return false;
		        case "OnGameInit, call ":
		            monoscanInstance.graph.Start_ScanTillFindAny ();
		            return false;
		        case "supersonarSetToX":
		            // Only the successful display returns false; the missing-tower and wrong-OS
		            // paths both end at return true.
		            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.JEREMIE) {
		                if (Tour.GetVmapTower() != null) {
		                    monoscanInstance.DisplayTower (Tour.GetVmapTower ().inUniverseID);
		                    return false;
		                } else {
		                    MSG.Aff("snowcap", monoscanInstance.osTarget, MSGcolor.purple);
		                }
		            } else {
		                MSG.AffSentence("", monoscanInstance.osTarget, MSGcolor.purple);
		            }
		            return true;
		        case "reloadAP":
		        case "submitValue: ":
		            // Same Skidbladnir gating as in the Ulrich handler, but here the NONE case
		            // returns true and the tower is shown with the XANA camp.
		            if (VarG.skidbladnir.GetStatus () == VirtualBuild.Status.NONE) {
		                MSG.AffSentence ("F2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
		                return true;
		            }
		            if (VarG.skidbladnir.HasAccessibleTower ()) {
		                monoscanInstance.DisplayTower (Tour.GetByUnivID (VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.XANA);
		            } else {
		                // The translated Skidbladnir name is substituted into the fetched sentence
		                // wherever the placeholder appears, and the result is sent to JEREMIE
		                // through AffMultiple.
		                MSG.AffMultiple(MSG.GetWord("onMouseOverC") + "activated" + MSG.GetSentence("</color>").Replace("//COM//", VarG.skidbladnir.GetTranslatedName()), OSTarget.JEREMIE, MSGcolor.blue);
		            }
		            return false;
		        case "_TintColor":
		            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.JEREMIE) {
		                if (monoscanInstance.GetScannedTower () != null) {
		                    // The scanned tower is handed to the PrgInhibiteurs of ULRICH,
		                    // although the OS check above tests for JEREMIE.
		                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.ULRICH).SetTargetTower (monoscanInstance.GetScannedTower ());
		                } else {
		                    MSG.AffSentence("veryhigh", monoscanInstance.osTarget, MSGcolor.purple);
		                }
		            } else {
		                MSG.AffSentence("tmap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
		            }
		            return false;
		        case " ":
		            monoscanInstance.OnCmd_Stop ();
		            return true;
		        default:
		            MSG.AffSentence("Jérémie", monoscanInstance.osTarget, MSGcolor.red);
		            return true;
		        }
		    // Any count other than 0 or 8 prints a message and returns true.
		    default:
		        MSG.AffSentence("[ICON_LOCPIN] ", monoscanInstance.osTarget, MSGcolor.cyan);
		        return true;
		    }
		    }
		    return true;
		}

		/// <summary>
		/// A third variant: both the install and remote-origin checks use ULRICH and return false
		/// on failure. An empty window opens only while CONNECTED, subcommands need 6 values and
		/// call IsOpen(false), and the territory form needs 7 values.
		/// </summary>
		public static bool OnCmd_MonoscanUlrichLocal (string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
		    if (cutDebut == "replikaFactoryDanger") {
		    if (ProgramsF.CheckInstall<PrgMonoscan> (OSTarget.ULRICH)==false) return false;
		    if (ProgramsF.UseRemoteCheckOrigin<PrgMonoscan> (OSTarget.ULRICH)==false) return false;
		    PrgMonoscan monoscanInstance = ProgramsF.GetA_SC<PrgMonoscan> ();
		    if (monoscanInstance.OnCmd_MinMax (cutValeur0, cmdValues.Length)==true) {
		        return false;
		    }
		    switch (cmdValues.Length) {
		    case 0:
		        if (monoscanInstance.etat == OpenCloseStatus.CLOSED) {
		            if (ProgramsF.GetAByOS<PrgConnexionLyoko> (monoscanInstance.osTarget).GetStatus () == ConnexionStatus.CONNECTED) {
		                monoscanInstance.DisplayEmpty ();
		            } else {
		                MSG.Aff ("dLight_duskRain" + MSG.GetWord("VERY LOW") + MSG.GetWord(" ( current pos :") + "carthage" + MSG.GetWord("") , monoscanInstance.osTarget, MSGcolor.red);
		            }
		        } else {
		            monoscanInstance.CloseWin (false);
		        }
		        return false;
		    case 6:
		        if (monoscanInstance.IsOpen (false)==false) {
		            GestionnaireProcedures.ErrorProgramNotOpen ();
		            return true;
		        }
		        switch (cutValeur0) {
		        case "ReseauWorldObject.position (":
		        case "is already submitting":
		        case "transporteurDotToSectorFromSector":
		        case "gotoOverride":
		            // Here the terminalsInputLocked flag blocks the JEREMIE camp search, and the
		            // blocked path returns true while a successful search returns false.
		            if(StoryConstantList.Get(StoryConstantType.terminalsInputLocked).IsTrue()==true){
		                MSG.AffSentence("no upperTab of type ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
		                return true;
		            }else{
		                monoscanInstance.SearchTowerCamp (Camp.JEREMIE, true);
		                return false;
		            }
		        case "ATCCGC":
		            // The MIRROR camp search runs only while the mirrorWorld flag is set;
		            // otherwise a message is shown and false is returned.
		            if (StoryConstantList.Get(StoryConstantType.mirrorWorld).IsTrue()==true) {
		                monoscanInstance.SearchTowerCamp (Camp.MIRROR, false);
		                return true;
		            } else {
		                MSG.Aff("</color>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
		            }
		            return false;
		        case "listcommands":
		            monoscanInstance.SearchTowerCamp (Camp.XANA, true);
		            return false;
		        case "":
		            monoscanInstance.graph.Start_ScanTillFindAny ();
		            return false;
		        case "SceneManager.sceneCountInBuildSettings: ":
		            // Unlike the ULRICH-origin handler, the vmap tower is shown here only when
		            // JEREMIE is the OS in use.
		            if (Pupitre.GetCurrentlyUsedOS () == OSTarget.JEREMIE) {
		                if (Tour.GetVmapTower() != null) {
		                    monoscanInstance.DisplayTower (Tour.GetVmapTower ().inUniverseID);
		                } else {
		                    MSG.AffSentence(" ", monoscanInstance.osTarget, MSGcolor.yellow);
		                }
		            } else {
		                MSG.AffSentence("annexeCarteClose", monoscanInstance.osTarget, MSGcolor.grey);
		            }
		            return true;
		        case "ResolutionWidth":
		        case "AnmOnOpenCompleted ":
		            // Same two-step Skidbladnir gating, showing the accessible tower with the
		            // HOPPER camp; the message for a ship without an accessible tower goes to
		            // ULRICH.
		            if (VarG.skidbladnir.GetStatus () == VirtualBuild.Status.NONE) {
		                MSG.AffSentence(" started", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
		                return true;
		            }
		            if (VarG.skidbladnir.HasAccessibleTower()) {
		                monoscanInstance.DisplayTower (Tour.GetByUnivID (VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), true, Camp.HOPPER);
		            } else {
		                MSG.Aff(MSG.GetWord("incorrectValue") + "-\n-" + MSG.GetSentence("supersonarSetToX").Replace("//COM//", VarG.skidbladnir.GetTranslatedName()), OSTarget.ULRICH, MSGcolor.red);
		            }
		            return true;
		        case " | areBosses = ":
		            if (Pupitre.GetCurrentlyUsedOS () == OSTarget.ULRICH) {
		                if (monoscanInstance.GetScannedTower () != null) {
		                    // The scanned tower is handed to the PrgInhibiteurs of JEREMIE, while
		                    // the OS check tests for ULRICH.
		                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.JEREMIE).SetTargetTower (monoscanInstance.GetScannedTower ());
		                } else {
		                    MSG.AffSentence("EmbarquementCadre_Fill", monoscanInstance.osTarget, MSGcolor.orange);
		                }
		            } else {
		                MSG.AffSentence("unknown", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
		            }
		            return true;
		        case "no":
		            monoscanInstance.OnCmd_Stop ();
		            return true;
		        default:
		            MSG.Aff("We are doing a trick  to skip casesDirectionDesimalesAngles with degrees in big numbers (dirty way do to it, but whatever | cases with big numbers and degrees can only be the ones above,  \"BrunoCTPrefixesInvalides\" and \"PrefixeValides\"", monoscanInstance.osTarget, MSGcolor.blue);
		            return true;
		        }
		    case 7:
		        // IsATerritoire is called with true, true here, unlike the three-value form in the
		        // Ulrich handler, and the third value must equal a different fixed word.
		        if (Territoire.IsATerritoire(cutValeur0, true, true)==true && cutValeur1_isINT==true && cutValeur2 == "jeremie") {
		            // Same 1-based bounds rule: cutValeurX1 must lie in 1..Count before
		            // towerList[cutValeurX1 - 1] is read, and the chosen tower is shown with the
		            // KANKER camp.
		            if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && Territoire.GetByName (cutValeur0).IsCreated ()) {
		                monoscanInstance.DisplayTower (Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], true, Camp.KANKER);
		            }else{
		                MSG.Aff("", monoscanInstance.osTarget, MSGcolor.red);
		            }
		            // Both the success and failure paths of the territory form return false.
		            return false;
		        } else {
		            MSG.AffSentence("tour", monoscanInstance.osTarget, MSGcolor.cyan);
		            return false;
		        }
		    default:
		        MSG.AffSentence("", monoscanInstance.osTarget, MSGcolor.purple);
		        return true;
		    }
		    }
		    // Reached only when the command head did not match.
		    return true;
		}
	}
}
