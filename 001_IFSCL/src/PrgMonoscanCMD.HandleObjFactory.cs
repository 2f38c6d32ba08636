/*
 * Three static command handlers share one signature and one shape. Each tests the command word
 * against its own keyword and, on a match, works on the single PrgMonoscan instance returned by
 * ProgramsF.GetA_SC. The instance is used after an install check and a remote-origin check against
 * a fixed OSTarget, and after OnCmd_MinMax has seen the first argument. The word count in
 * cmdValues then picks the action: one word draws an empty display on a closed window or closes
 * the window otherwise, two words switch on cutValeur0, and three words pick a territory tower by
 * a 1-based number. A null or non-matching command word falls straight through to the final return
 * true.
 */
using System;
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL
{
	public partial class PrgMonoscanCMD
	{
        /// <summary>
        /// Only the length of cmdValues is read. Two-word commands read just cutValeur0. Three-word
        /// commands read cutValeur0 as a territory name, cutValeurX1 as a tower number when
        /// cutValeur1_isINT is set, and cutValeur2 as a fixed trailing word.
        /// </summary>
        public static bool HandleObjFactory(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
            string d;
            // A null cutDebut skips every branch and reaches the final return true.
            if ((d = cutDebut) != null) {
                if (d == "obj_factory") {
                    // Both early checks target OSTarget.AP here; failing either one ends the call
                    // with false before the program instance is fetched.
                    if (!ProgramsF.CheckInstall<IFSCL.Programs.PrgMonoscan>(OSTarget.AP)) return false;
                    if (!ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgMonoscan>(OSTarget.AP)) return false;

			        // Every later step works on this one instance, and its osTarget decides where
			        // most of the messages appear.
			        IFSCL.Programs.PrgMonoscan prog = ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>();
			        // OnCmd_MinMax gets the first look at the argument and word count; when it
			        // reports the command as handled, nothing else runs and true is returned.
			        if(prog.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

			        if (cmdValues.Length == 1) {
				        // With a single word, a closed window is redrawn empty, but only while
				        // the Lyoko connection reports CONNECTED. Otherwise an error line is
				        // shown and the window stays as it is. A window that is not closed is
				        // handed to CloseWin(true).
				        if (prog.etat == OpenCloseStatus.Closed) {
					        if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(prog.osTarget).__BB_OBFUSCATOR_54() == IFSCL.Programs.ConnexionStatus.CONNECTED) prog.DisplayEmpty();
					        else MSG.AffMultiple((" - ")+MSG.__BB_OBFUSCATOR_11("cannot find tunnel for skid")+("OnWhiteScreen_1"), prog.osTarget, MSGcolor.red);
				        } else prog.CloseWin(true);
				        return true;
			        }

			        if (cmdValues.Length == 2) {
				        if (!prog.IsOpen(false)) {GestionnaireProcedures.__BB_OBFUSCATOR_5(); return false;}
				        switch(cutValeur0) {
                            case ("winter"):
                            case ("executant.inBattle && !opposant.inBattle"):
                            case ("xana"):
                            case ("carthage"):
                                if (StoryConstantList.GetREF(StoryConstantType.jeremyTowerActivLocked).__BB_OBFUSCATOR_82()) {
                                    MSG.Aff("UpdateLightRoom_Intensity to loc: ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.brown);
                                    return false;
                                }
                                prog.SearchTowerCamp(Camp.JEREMIE, true);
                                return false;

                            case ("cannot find valueCineExchange of ID "):
                                if (StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.logosActivated).__BB_OBFUSCATOR_59()) prog.__BB_OBFUSCATOR_58(Camp.JEREMIE, false);
                                else MSG.Aff("#4683BC20", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return false;

                            // Same call as the case above but with true, and with no
                            // story-constant guard.
                            case ("[NAME]"):
                                prog.__BB_OBFUSCATOR_58(Camp.JEREMIE, true);
                                return false;

                            case ("strongAttack_name"):
                                prog.graph.__BB_OBFUSCATOR_18();
                                return false;

                            // Showing a tower needs the Pupitre to be on the Lyoko OS and
                            // Tour.GetVmapTower to return a tower. The cast selects the
                            // Generic_PrgTowerscan DisplayTower that takes an inUniverseID, rather
                            // than the three-argument form used elsewhere. A missing tower returns
                            // true and the wrong OS returns false.
                            case ("aelita"):
                                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Lyoko) {
                                    if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null) {
                                        ((IFSCL.Programs.Generic_PrgTowerscan)prog).DisplayTower(IFSCL.VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                        return false;
                                    }
                                    MSG.__BB_OBFUSCATOR_17("CallRebootWave part2=", prog.osTarget, MSGcolor.brown);
                                    return true;
                                }
                                MSG.AffSentence("sMapWorld_InDestruction", prog.osTarget, MSGcolor.lightBlue);
                                return false;

                            case ("Pupitre Current Status: "):
                            case ("SET Territoire to NULL whereas previously equal to "):
                                if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuild.Status.NONE) MSG.Aff("URL_burnFdCodeToCd", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                else if (VarG.skidbladnir.__BB_OBFUSCATOR_21()) prog.DisplayTower(IFSCL.VirtualWorld.Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), true, Camp.HOPPER);
                                else MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("_EmissionColor")+""+MSG.GetSentence("{0}\n{1:00}:{2:00}:{3:00}").Replace("EDITING", VarG.skidbladnir.GetTranslatedName()), OSTarget.Lyoko, MSGcolor.red);
                                return false;

                            case ("virtualShellAccess"):
                                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.AP) {
                                    if (prog.__BB_OBFUSCATOR_54() != null) ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.Lyoko).__BB_OBFUSCATOR_21(prog.__BB_OBFUSCATOR_50());
                                    else MSG.__BB_OBFUSCATOR_59("couldn't find item that was in cdReader ", prog.osTarget, MSGcolor.yellow);
                                } else MSG.__BB_OBFUSCATOR_18("Player.log", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return false;

                            // Stopping goes through OnCmd_Stop and returns true, like the
                            // missing-tower path above.
                            case ("tamia"):
                                prog.OnCmd_Stop();
                                return true;

                            // An unmatched argument gets a blue message and false.
                            default:
                                MSG.__BB_OBFUSCATOR_17("diaryfranz", prog.osTarget, MSGcolor.blue);
                                return false;
				        };
			        }

			        if (cmdValues.Length == 3) {
				        // The single & evaluates both IsATerritoire and cutValeur1_isINT even when
				        // the first is false, then && also requires the fixed third word. Any
				        // mismatch falls to the brown incorrectValue message and false.
				        if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT && cutValeur2 == "---") {
						        if (cutValeurX1 <= IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_64() && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).IsCreated()) prog.DisplayTower(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], true, Camp.HOPPER);
						        else MSG.__BB_OBFUSCATOR_17("sps_jeremieFiles_odd", prog.osTarget, MSGcolor.orange);
                                return true;
				        }
				        MSG.Aff("incorrectValue", prog.osTarget, MSGcolor.brown);
                        return false;
			        }
			        // Any word count other than one, two or three ends here with a yellow message
			        // and true.
			        MSG.__BB_OBFUSCATOR_59("carthageNeedsToBeCreatedInSameTime", prog.osTarget, MSGcolor.yellow);
			        return true;
		        }
            };
            return true;
        }

        /// <summary>
        /// Same shape for the word Tint_Color, but return values, target OS and camps differ branch
        /// by branch from HandleObjFactory.
        /// </summary>
        public static bool HandleTintColor(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
            string d;
            if ((d = cutDebut) != null) {
                if (d == "Tint_Color") {
                    if (!ProgramsF.CheckInstall<IFSCL.Programs.PrgMonoscan>(OSTarget.AP)) return false;
                    // The remote-origin check uses OSTarget.Lyoko here, and failing it returns
                    // true while a failed install check returns false.
                    if (!ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgMonoscan>(OSTarget.Lyoko)) return true;

			        IFSCL.Programs.PrgMonoscan prog = ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>();
			        // When OnCmd_MinMax handles the command, this handler returns false, the
			        // reverse of the other two handlers.
			        if(prog.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

			        // Same one-word logic as HandleObjFactory, except that the error line is grey,
			        // CloseWin receives false and every path returns false.
			        if (cmdValues.Length == 1) {
				        if (prog.etat == OpenCloseStatus.Closed) {
					        if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(prog.osTarget).__BB_OBFUSCATOR_54() == IFSCL.Programs.ConnexionStatus.CONNECTED) prog.DisplayEmpty();
					        else MSG.__BB_OBFUSCATOR_32((" / ")+("Screenshot.EncodeToPNG")+MSG.__BB_OBFUSCATOR_43("RAZbyFENLEREN_step06"), prog.osTarget, MSGcolor.grey);
				        } else prog.CloseWin(false);
				        return false;
			        }

			        if (cmdValues.Length == 2) {
				        if (!prog.IsOpen(true)) {GestionnaireProcedures.__BB_OBFUSCATOR_76(); return true;}
				        switch(cutValeur0) {
                            case ("possessedItems_A - hadInventoryItemInstance "):
                            case (""):
                                if (StoryConstantList.__BB_OBFUSCATOR_42(StoryConstantType.cooldownChangeLocked).IsOn()) {
                                    MSG.__BB_OBFUSCATOR_59("dangerLevel_3", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return false;
                                }
                                prog.__BB_OBFUSCATOR_10(Camp.JEREMIE, false);
                                return false;

                            case ("F"):
                                prog.__BB_OBFUSCATOR_28(Camp.JEREMIE, false);
                                return true;

                            case ("an object component of a virtual world already exists and is called "):
                                prog.graph.Start_ScanTillFindAny();
                                return false;

                            case ("Animal"):
                                if (!StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.sectorMutationAllowed).__BB_OBFUSCATOR_18()) {
                                    MSG.__BB_OBFUSCATOR_59("sectorIsMutating", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return false;
                                }
                                prog.__BB_OBFUSCATOR_10(Camp.NONE, true);
                                return true;

                            // Unlike the matching case in HandleObjFactory, the tower is shown on
                            // the AP OS, and all three paths return true.
                            case (" sur un replika, passe en xanatifié car il n'y avait plus de skid"):
                                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.AP) {
                                    if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null) ((IFSCL.Programs.Generic_PrgTowerscan)prog).DisplayTower(IFSCL.VirtualWorld.Tour.GetVmapTower().inUniverseID);
					                else MSG.Aff("<color=#82AFD9>// ", prog.osTarget, MSGcolor.red);
                                } else MSG.__BB_OBFUSCATOR_18("", prog.osTarget, MSGcolor.brown);
                                return true;

                            // Same three-way test on VarG.skidbladnir, using GetStatus and
                            // IsDockedToTower, but a docked tower is shown with false and
                            // Camp.INDIE.
                            case ("emergencyDetranslation"):
                            case ("doClick locked"):
                                if (VarG.skidbladnir.GetStatus() == VirtualBuild.Status.NONE) MSG.Aff("vcam_FPS", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.brown);
                                else if (VarG.skidbladnir.IsDockedToTower()) prog.DisplayTower(IFSCL.VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.INDIE);
                                else MSG.__BB_OBFUSCATOR_32((MSG.GetWord("elevatorMoving"))+("initialized")+MSG.__BB_OBFUSCATOR_64("timeSpan.Hours ").Replace("folder_personalDiary", VarG.skidbladnir.GetTranslatedName()), OSTarget.Lyoko, MSGcolor.red);
                                return true;

                            case ("odd"):
                                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Lyoko) {
                                    if (prog.__BB_OBFUSCATOR_54() != null) ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.Lyoko).__BB_OBFUSCATOR_53(prog.__BB_OBFUSCATOR_54());
                                    else MSG.Aff("incorrectValue", prog.osTarget, MSGcolor.yellow);
                                } else MSG.__BB_OBFUSCATOR_90("j", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return false;

                            case ("pasVirt"):
                                prog.OnCmd_Stop();
                                return true;

                            // Unmatched arguments show a grey message and return true.
                            default:
                                MSG.Aff("createVehicle", prog.osTarget, MSGcolor.grey);
                                return true;
				        };
			        }

			        if (cmdValues.Length == 3) {
				        if (IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, false) & cutValeur1_isINT && cutValeur2 == "locID_") {
						        // The bounds tests run before the indexing in the same order as
						        // above, so a cutValeurX1 outside 1..Count never reaches
						        // towerList[cutValeurX1 - 1]. A valid tower is shown with false
						        // and Camp.NONE.
						        if (cutValeurX1 <= IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList.Count && cutValeurX1 > 0 && IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_26() && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).IsCreated()) prog.DisplayTower(IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.NONE);
						        else MSG.__BB_OBFUSCATOR_59("LoadingScene", prog.osTarget, MSGcolor.orange);
                                return true;
				        } else MSG.__BB_OBFUSCATOR_59("_Color", prog.osTarget, MSGcolor.yellow);
				        return false;
			        }
                    // Other word counts get a green message and true.
                    MSG.Aff(" - ", prog.osTarget, MSGcolor.green);
                    return true;
		        }
            };
            return true;
        }

        public static bool HandlePicto(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
            string d;
            if ((d = cutDebut) != null) {
                if (d == "picto") {
                    // For picto the install check targets OSTarget.Lyoko and returns false, while
                    // the remote-origin check targets OSTarget.AP and returns true on failure.
                    if (!ProgramsF.CheckInstall<IFSCL.Programs.PrgMonoscan>(OSTarget.Lyoko)) return false;
                    if (!ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgMonoscan>(OSTarget.AP)) return true;

			        IFSCL.Programs.PrgMonoscan prog = ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>();
			        if(prog.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

			        if (cmdValues.Length == 1) {
				        if (prog.etat == OpenCloseStatus.Closed) {
					        if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(prog.osTarget).__BB_OBFUSCATOR_60() == IFSCL.Programs.ConnexionStatus.CONNECTED) prog.DisplayEmpty();
					        else MSG.AffMultiple("choose manta_noire action after battle, savedOrder = " + MSG.__BB_OBFUSCATOR_43("blocMenu_level3") + MSG.__BB_OBFUSCATOR_43("CG_carteXana_"), prog.osTarget, MSGcolor.green);
				        } else prog.CloseWin(false);
				        return true;
			        }

			        if (cmdValues.Length == 2) {
				        if (!prog.IsOpen(false)) {GestionnaireProcedures.__BB_OBFUSCATOR_10(); return false;}
				        switch(cutValeur0) {
                            case ("$presetDefault"):
                            case ("<"):
                            case ("fr"):
                            case ("_AlbedoColor"):
                                if (StoryConstantList.__BB_OBFUSCATOR_11(StoryConstantType.prgPhoneLocked).__BB_OBFUSCATOR_82()) MSG.__BB_OBFUSCATOR_17("]", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                else prog.__BB_OBFUSCATOR_10(Camp.JEREMIE, false);
                                return true;

                            // Here passing the cooldownChangeLocked test runs the action for
                            // Camp.INDIE and returns false; otherwise an orange message is shown
                            // and true returned.
                            case ("f"):
                                if (StoryConstantList.__BB_OBFUSCATOR_42(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_82()) {
                                    prog.__BB_OBFUSCATOR_10(Camp.INDIE, true);
                                    return false;
                                }
                                MSG.Aff("fernwren", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return true;

                            case ("cEX_fqGoToLab"):
                                prog.__BB_OBFUSCATOR_58(Camp.JEREMIE, false);
                                return false;

                            case ("scannerUnavailable"):
                                prog.graph.Start_ScanTillFindAny();
                                return true;

                            // Tied to the AP OS, this case returns true whether or not
                            // GetVmapTower found a tower; another OS gets a red sentence and
                            // false.
                            case (")"):
                                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.AP) {
                                    if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null) ((IFSCL.Programs.Generic_PrgTowerscan)prog).DisplayTower(IFSCL.VirtualWorld.Tour.GetVmapTower().inUniverseID);
				                    else MSG.__BB_OBFUSCATOR_17("ascenseurGarage_ToPrimary", prog.osTarget, MSGcolor.blue);
                                    return true;
                                }
                                MSG.AffSentence("cryptedEntry", prog.osTarget, MSGcolor.red);
                                return false;

                            // A docked tower is shown with true and Camp.XANA, and the fallback
                            // red line goes to OSTarget.AP.
                            case ("SetupFirstAttack - time_tillAttack_GetCurrentUnit: "):
                            case ("blue"):
                                if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuild.Status.NONE) MSG.__BB_OBFUSCATOR_17("Memory.TotalUnusedReservedMemoryInBytes", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                else if (VarG.skidbladnir.IsDockedToTower()) prog.DisplayTower(IFSCL.VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), true, Camp.XANA);
                                else MSG.AffMultiple((MSG.GetWord("overwing")+"scannerDamaged"+MSG.GetSentence("xana_spectreAnmEnd").Replace(" has been loaded", VarG.skidbladnir.GetTranslatedName())), OSTarget.AP, MSGcolor.red);
                                return false;

                            case (" not found"):
                                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Lyoko) {
                                    if (prog.__BB_OBFUSCATOR_5() != null) ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.Lyoko).SetTowerAndExecute(prog.__BB_OBFUSCATOR_54());
                                    else MSG.Aff("<mark=#3B935580><color=#76CB9E>", prog.osTarget, MSGcolor.green);
                                } else MSG.__BB_OBFUSCATOR_18("quitter", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;

                            case ("$"):
                                prog.OnCmd_Stop();
                                return true;

                            default:
                                MSG.__BB_OBFUSCATOR_59("$", prog.osTarget, MSGcolor.blue);
                                return true;
				        };
			        }

			        if (cmdValues.Length == 3) {
				        // IsATerritoire receives false as its second argument here, and the fixed
				        // third word differs from the other handlers.
				        if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, false, false) & cutValeur1_isINT && cutValeur2 == "meduse") {
						        // The tower branch and both message paths all end in the single
						        // return true below.
						        if (cutValeurX1 <= IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList.Count && cutValeurX1 > 0 && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_64() && IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur0).IsCreated()) prog.DisplayTower(IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.NONE);
						        else MSG.__BB_OBFUSCATOR_59("HasLyokoAtkOnce should be false", prog.osTarget, MSGcolor.green);
				        } else MSG.__BB_OBFUSCATOR_17("[NAME]", prog.osTarget, MSGcolor.brown);
                        return true;
			        }
			        // Any other word count shows an orange message and returns true.
			        MSG.Aff("gameOver_lostLw", prog.osTarget, MSGcolor.orange);
			        return true;
		        }
            };
            return true;
        }
    }
}
