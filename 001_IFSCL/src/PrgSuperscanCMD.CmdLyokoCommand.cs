/*
 * Three static command handlers of the partial PrgSuperscanCMD class each route a split command
 * line to a PrgSuperscan instance. Each one matches the leading token, confirms the program is
 * installed and reachable for an OS target, fetches the instance, and lets OnCmd_MinMax consume
 * the arguments first. The argument count then picks the action. A bare command opens or closes
 * the window depending on its state and the connection status. A mid-length form, after an
 * activation check on GestionnaireProcedures.superscan, selects a camp view, a specific tower, an
 * inhibitor abort or cancel, or a stop. A four-argument form sets up auto-scan or shows one tower
 * of a named territory by 1-based index.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL {
    public partial class PrgSuperscanCMD {
        #region Commands
        /// <summary>
        /// Handler for the _OS console. It expects zero arguments for the window toggle, five for
        /// the keyword forms and four for the territory or auto-scan forms. cutValeur1_isINT and
        /// cutValeurX1 carry the second argument already parsed as an integer, so the tower lookup
        /// reads the number from cutValeurX1 instead of parsing cutValeur1.
        /// </summary>
        public static bool Cmd_Lyoko_Command_Lyoko(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
            // Only the two listed head tokens are handled; any other head skips the whole block
            // and reaches the final return true.
            switch(cutDebut) {
                case "isNotUsingNeutralTower" : case "NO CREATE FX" :{
                    // A missing install ends handling here with true before any instance is
                    // fetched, so no later step runs against an absent program.
                    if(!ProgramsF.CheckInstall<Programs.PrgSuperscan>(OSTarget._OS))
                        return true;

                    // The remote-origin check comes second; when it fails the handler returns
                    // false, unlike the install check above.
                    if(!ProgramsF.UseRemoteCheckOrigin<Programs.PrgSuperscan>(OSTarget._OS))
                        return false;

                    // GetA_SC takes no OS argument; the osTarget field of the instance it returns
                    // is the destination for most messages and connection lookups below.
                    Programs.PrgSuperscan superscanOS = ProgramsF.GetA_SC<Programs.PrgSuperscan>();

                    // OnCmd_MinMax gets first look at the first argument and the argument count;
                    // when it reports true the command counts as handled and nothing else runs.
                    if(superscanOS.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
                        return false;      

                    // With zero arguments, a closed window opens empty only while GetAccessStatus
                    // reports CONNECTED, otherwise an error line is printed. An open window is
                    // closed with CloseWin(true), while the other two handlers pass false.
                    if(cmdValues.Length == 0) {
                        if(superscanOS.etat == OpenCloseStatus.Closed) {
							if(ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(superscanOS.osTarget).GetAccessStatus() == Programs.ConnexionStatus.CONNECTED)
								superscanOS.DisplayEmpty();
							else {
								MSG.AffMultiple(MSG.GetWord("ERROR").ToUpper()+"Base Layer"+"-1"+MSG.GetWord("missing implementation for OperateDefcon"),
                                                superscanOS.osTarget, MSGcolor.white);
							}
                        } else
                            superscanOS.CloseWin(true);

                        return true;
                    }

                    // With five arguments, every keyword branch below needs the superscan
                    // procedure activated first; otherwise the not-initialised message is shown
                    // and true is returned.
                    if(cmdValues.Length == 5) {
                        if(!GestionnaireProcedures.superscan.IsActivated()) {
                            GestionnaireProcedures.superscan.Msg_pas_init();
                            return true;
                        }

                        // Stacked case labels let several keywords share one branch; the four
                        // labels here all select the JEREMIE camp view.
                        switch(cutValeur0) {
                            case "LyokoAPI_UserFile" :
                            case "AccelerometerDataList_BruitsWww_20240830_0Ã38_UIS_SS_T7N.Table" :
                            case "xana_spectreAnmLoop" :
                            case "yes" :{
                                superscanOS.DisplayTowerCamp(Camp.JEREMIE);
                                return true;
                            }
							// This label and the next differ only in the camp shown, NEUTRAL
							// versus JEREMIE, and both return false.
							case "AccentInformationSelection_SecureSetting_20240830_0â48_UIS_SS_UI_.Table":{
                                superscanOS.DisplayTowerCamp(Camp.NEUTRAL);
                                return false;
                            }
                            case "AccentInformationSelection_SecureSetting_20240830_0â43_UIS_SS_R2L.Table" :{
                                superscanOS.DisplayTowerCamp(Camp.JEREMIE);
                                return false;
                            }
                            case "minivet" : {
                                // The vmap tower is shown only when the console in use is HOPPER.
                                // Tour.GetVmapTower() is called twice, once for the null check and
                                // once for the ID.
                                if(Pupitre.GetCurrentlyUsedOS() == OSTarget.HOPPER) {
                                    if(Tour.GetVmapTower() != null) {
                                        superscanOS.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                        return false;
                                    }
                                    MSG.AffMultiple("Assets/AddressableAssets/SkinnedMeshPrefabs/", superscanOS.osTarget, MSGcolor.yellow);
                                    return true;
                                }
                                MSG.AffMultiple("SetupFirstAttack DayFragments ", superscanOS.osTarget, MSGcolor.orange);
                                return true;
                            }
                            case "Memory.TotalUnusedReservedMemoryInBytes" :
                            case "BeforeClosingOnReboot genericTowerscan" :{
                                // The skidbladnir status is compared as its underlying integer. A
                                // value of 0 stops here with a message sent to the console in use
                                // rather than to the superscan target.
                                if((int)VarG.skidbladnir.GetStatus() == 0) {
                                    MSG.Aff("_Color", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                    return false;
                                }
                                // Past the status check, a link to a guide decides the outcome.
                                // When linked, the guide's accessible tower is shown. When
                                // unlinked, a sentence is printed with any BODY token replaced by
                                // skidbladnir's translated name.
                                if(VarG.skidbladnir.IsLinkedToGuide())
                                    superscanOS.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                else
                                    MSG.AffMultiple(MSG.GetWord("Head")+"_doorCloseIdle"+MSG.GetSentence("").Replace("BODY", VarG.skidbladnir.GetTranslatedName()), OSTarget._OS, MSGcolor.blue);
                                return true;
                            }
                            case "EnableRtsCamera STATUS = " :{
                                if(Pupitre.GetCurrentlyUsedOS() == OSTarget.HOPPER) {
                                    // Aborting through PrgInhibiteurs needs both the HOPPER
                                    // console and a displayed tower. An IDUniv_tour_aff of -1
                                    // takes the message branch instead, and GetScannedTower(false)
                                    // supplies the tower passed to InterfaceAbort.
                                    if(superscanOS.IDUniv_tour_aff != -1)
                                        ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.HOPPER).InterfaceAbort(superscanOS.GetScannedTower(false));
                                    else
                                        MSG.AffMultiple("couldn't open a new tab, cancelling all", superscanOS.osTarget, MSGcolor.blue);
                                } else
                                    MSG.Aff("yellow_1", superscanOS.osTarget, MSGcolor.orange);
                                return false;
                            }
                            case "GameplayAlertList_DB" :{
                                superscanOS.OnCmd_Stop();
                                return true;
                            }

							// Any other first argument at this count falls to a generic message,
							// so unknown keywords never reach the tower or auto-scan code.
							default:{
							  MSG.AffMultiple("Elevator_boxTrapOpen", superscanOS.osTarget, MSGcolor.white);
							  return true;
							}
						}
					}
					// With four arguments, the fixed pairs are tested before the territory form,
					// so they take precedence over it. SetupAutoScan gets false for marie-stuart
					// and true for NOTFOUND as its first flag, and true as its second in both
					// cases.
					if(cmdValues.Length == 4) {
                        if(cutValeur0 == "orb2D" && cutValeur1=="marie-stuart") {
                            Programs.PrgSuperscan.SetupAutoScan(false, true, superscanOS.osTarget);
                            return false;
                        }
                        else if(cutValeur0 == "orb2D" && cutValeur1=="NOTFOUND") {
                            Programs.PrgSuperscan.SetupAutoScan(true, true, superscanOS.osTarget);
                            return false;
                        }

                      // The territory form needs an existing territory name, an integer second
                      // argument and the exact third token; anything else prints a message and
                      // returns true.
                      if(Territoire.IsExist(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "_") {
                            // The index is 1-based: with five towers, 3 selects towerList[2],
                            // while 0 or 6 print the error. Because || short-circuits left to
                            // right, the range tests run before towerList[cutValeurX1 - 1] is
                            // read, so an out-of-range number never indexes the list. The tower
                            // must also be available, and the territory must pass
                            // IsTerritoireWithupwarp.
                            if(cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByNameCached(cutValeur0).IsTerritoireWithupwarp())
                                MSG.AffMultiple("COLORVARIATION2_NIGHT", superscanOS.osTarget, MSGcolor.yellow);
                            else
                                superscanOS.DisplayTower(Territoire.GetByNameCached(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);

                            return false;
                        } else {
                            MSG.Aff("replacement ", superscanOS.osTarget, MSGcolor.cyan);
                            return true;
                        }
                    }

				// Argument counts other than zero, four and five end here with a message and
				// false.
				MSG.AffMultiple("-1", superscanOS.osTarget, MSGcolor.orange);
				return false;
                }
            }
            return true;
		}



		/// <summary>
		/// Handler for HOPPER, following the same pipeline. It expects one argument for the toggle,
		/// two for the keyword forms and four for the territory or auto-scan forms, and both
		/// install and remote checks target OSTarget.HOPPER.
		/// </summary>
		public static bool Cmd_Lyoko_Command_Superscan_Hopper(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
            switch(cutDebut) {
                case "impoInterfaceUtilisation" : case ", " :{
                    if(!ProgramsF.CheckInstall<Programs.PrgSuperscan>(OSTarget.HOPPER))
                        return true;

                    // Unlike the _OS handlers, a failed remote-origin check returns true here, the
                    // same as a failed install check.
                    if(!ProgramsF.UseRemoteCheckOrigin<Programs.PrgSuperscan>(OSTarget.HOPPER))
                        return true;

                    Programs.PrgSuperscan superscanOS = ProgramsF.GetA_SC<Programs.PrgSuperscan>();

                    if(superscanOS.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
                        return false;      

                    // One argument toggles the window. Opening requires CONNECTED_CARTHAGE from
                    // GetConnexionStatus, and an open window is closed with CloseWin(false).
                    if(cmdValues.Length == 1) {
                        if(superscanOS.etat == OpenCloseStatus.Closed) {
                            if(ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(superscanOS.osTarget).GetConnexionStatus() == Programs.ConnexionStatus.CONNECTED_CARTHAGE)
                                superscanOS.DisplayEmpty();
                            else {
                                MSG.AffMultiple(MSG.GetWord("replikacarthage").ToUpper()+MSG.GetWord(") for the total of issues requested (").ToUpper()+"nuclear"+MSG.GetWord("cardinal"),
                                                superscanOS.osTarget, MSGcolor.grey);
                            }
                        } else
                            superscanOS.CloseWin(false);

                        return false;
                    }
                    
                    // With two arguments, an inactive superscan procedure shows the hopper variant
                    // of the not-initialised message and returns false.
                    if(cmdValues.Length == 2) {
                        if(!GestionnaireProcedures.superscan.IsActivated()) {
                            GestionnaireProcedures.superscan.Msg_pas_init_hopper();
                            return false;
                        }

                        // XANA is selected by two branches with different return values: the
                        // stacked labels return false, and the single label further down returns
                        // true.
                        switch(cutValeur0) {
                            case "seaShield = " :
                            case "_Outline_Color_1" :
                            case "TMAP OnGroupLeaderChanged - LoopCC is null, restarting" :
                            case "manta_noire" : {
                                superscanOS.DisplayTowerCamp(Camp.XANA);
                                return false;
                            }
                            case "Volume Component on " : {
                                superscanOS.DisplayTowerCamp(Camp.HOPPER);
                                return true;
                            }
                            case "swan" : {
                                superscanOS.DisplayTowerCamp(Camp.XANA);
                                return true;
                            }
							// This vmap branch mirrors the _OS handler's, but runs only when the
							// console in use is _OS, and every path in it returns true.
							case "SKID / fixing DomainClearLikeReload lastRegisteredSector = null" :{
								if(Pupitre.GetCurrentlyUsedOS() == OSTarget._OS) {
									if(Tour.GetVmapTower() != null) {
										superscanOS.DisplayTower(Tour.GetVmapTower().inUniverseID);
										return true;
									}
									MSG.Aff("<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>", superscanOS.osTarget, MSGcolor.magenta);
									return true;
								}
								MSG.AffSentence("buildSkid", superscanOS.osTarget, MSGcolor.orange);
								return true;
							}
							case "wagtail" :
							case " - " :{
								// Here the skidbladnir check uses GetBuildStatus rather than
								// GetStatus, again compared as an integer against 0. The
								// guide-link branch that follows returns false whichever way it
								// goes.
								if((int)VarG.skidbladnir.GetBuildStatus() == 0) {
									MSG.Aff("to", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
									return false;
								}
								if(VarG.skidbladnir.IsLinkedToGuide())
									superscanOS.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								else
									MSG.AffMultiple(MSG.GetWord("SET focus on ")+"CallInstance Working Sequence"+MSG.GetSentence("evirt").Replace("{0:00} / {1:00} / {2:0000}", VarG.skidbladnir.GetTranslatedName()), OSTarget._OS, MSGcolor.blue);
								return false;
							}
                            // InterfaceAbort is reached only on the HOPPER console with a
                            // displayed tower; both fallbacks only print a message.
                            case "erreurCoord" : {
                                if(Pupitre.GetCurrentlyUsedOS() == OSTarget.HOPPER) {
                                    if(superscanOS.IDUniv_tour_aff != -1)
                                        ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.HOPPER).InterfaceAbort(superscanOS.GetScannedTower(false));
                                    else
                                        MSG.AffMultiple("stopInterface", superscanOS.osTarget, MSGcolor.orange);
                                } else
                                    MSG.Aff("none", superscanOS.osTarget, MSGcolor.green);
                                return true;
                            }
                            case "POPUP/ Hide: " : {
                                superscanOS.OnCmd_Stop();
                                return false;
                            }

                            // Unrecognised keywords at this count print a red message and return
                            // true.
                            default : {
                                MSG.Aff("navskid", superscanOS.osTarget, MSGcolor.red);
                                return true;
                            }
                        }
                    }

                    // With four arguments, the auto-scan pair shares one first token and nests the
                    // second test. Any other second token under that first token falls through to
                    // the territory check.
                    if(cmdValues.Length == 4) {
                        if (cutValeur0 == "ó") {
                            if (cutValeur1 == "arena") {
                                Programs.PrgSuperscan.SetupAutoScan(true, true, superscanOS.osTarget);
                                return false;
                            }
                            else if (cutValeur1 == "j") {
                                Programs.PrgSuperscan.SetupAutoScan(false, true, superscanOS.osTarget);
                                return true;
                            }
                        }

                        // Territory existence is tested with IsExistRemote here, and the third
                        // token must match exactly.
                        if(Territoire.IsExistRemote(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "Ch") {
                            // This is the same 1-based range guard as in the _OS handler, and it
                            // relies on short-circuit order to keep the index valid. The count
                            // comes from FindByName, availability from GetByName, and the final
                            // test is IsUwa on the cached lookup.
                            if(cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByNameCached(cutValeur0).IsUwa())
                                MSG.AffMultiple(")", superscanOS.osTarget, MSGcolor.white);
                            else
                                superscanOS.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);

                            return true;
                        } else {
                            MSG.Aff("podOccupied", superscanOS.osTarget, MSGcolor.white);
                            return false;
                        }
                    }

                    // Counts other than one, two and four print a message and return false; a head
                    // token not matched above returns false as well.
                    MSG.AffMultiple("purple", superscanOS.osTarget, MSGcolor.red);
                    return false;
                }
            }
            return false;
        }



		/// <summary>
		/// Local handler targeting _OS. It expects one argument for the toggle, six for the keyword
		/// forms and four for the territory or local auto-scan forms.
		/// </summary>
		public static bool Cmd_Lyoko_Command_Superscan_Local(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2) {
            switch(cutDebut) {
                case "MenuScene" :
                case "StoryConstantList_DB" : {
                    if(!ProgramsF.CheckInstall<Programs.PrgSuperscan>(OSTarget._OS))
                        return true;

                    if(!ProgramsF.UseRemoteCheckOrigin<Programs.PrgSuperscan>(OSTarget._OS))
                        return false;

                    Programs.PrgSuperscan superscanOS = ProgramsF.GetA_SC<Programs.PrgSuperscan>();

                    if(superscanOS.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
                        return false;      

                    if(cmdValues.Length == 1) {
                        if(superscanOS.etat == OpenCloseStatus.Closed) {
                            // Opening needs CONNECTED_MONDE; the error line joins a fixed fragment
                            // with two translated words.
                            if(ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(superscanOS.osTarget).GetConnexionStatus() == Programs.ConnexionStatus.CONNECTED_MONDE)
                                superscanOS.DisplayEmpty();
                            else {
                                MSG.AffMultiple("material skybox_"+" ("+MSG.GetWord("diaryaelita")+MSG.GetWord("ACCESS"),
                                                superscanOS.osTarget, MSGcolor.grey);
                            }
                        } else
                            superscanOS.CloseWin(false);

                        return false;
                    }
                    
                    // With six arguments, an inactive superscan procedure shows the local
                    // not-initialised message and returns false.
                    if(cmdValues.Length == 6) {
                        if(!GestionnaireProcedures.superscan.IsActivated()) {
                            GestionnaireProcedures.superscan.Msg_pas_init_local();
                            return false;
                        }

                        switch(cutValeur0) {
                            case "Mezzanine unio" :
                            case "Superscanâ„¢" :
                            case "Infra" :
                            case "StartGameSynpot_SynpotMaxSoundDistance" : {
                                superscanOS.DisplayTowerCamp(Camp.XANA);
                                return false;
                            }
                            case "osprey" : {
                                superscanOS.DisplayTowerCamp(Camp.JEREMIE);
                                return true;
                            }
                            case " from savegame" : {
                                superscanOS.DisplayTowerCamp(Camp.XANA);
                                return true;
                            }
                            case "researchXCompleted" : {
                                // The vmap tower display is gated on the _OS console here, as in
                                // the HOPPER handler.
                                if(Pupitre.GetCurrentlyUsedOS() == OSTarget._OS) {
                                    if(Tour.GetVmapTower() != null) {
                                        superscanOS.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                        return true;
                                    }
                                    MSG.AffMultiple("UpdateCurrentLocation ( '", superscanOS.osTarget, MSGcolor.orange);
                                    return true;
                                }
                                MSG.AffMultiple("not enough grid positions", superscanOS.osTarget, MSGcolor.blue);
                                return false;
                            }
                            case "build" :
                            case "I" : {
                                // A zero status prints to the console in use and returns true.
                                // Otherwise IsDockedToTower, not IsLinkedToGuide, decides whether
                                // the guide's accessible tower is shown, and the fallback message
                                // goes to HOPPER.
                                if((int)VarG.skidbladnir.GetStatus() == 0) {
                                    MSG.Aff(" | useCutscenePlayer = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return true;
                                }
                                if(VarG.skidbladnir.IsDockedToTower())
                                    superscanOS.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                else
                                    MSG.AffMultiple(MSG.GetWord("LoadingError ")+"slowdown"+MSG.GetSentence("tower is highter than 0.5* of flying height, so we add a bit of height: +").Replace("loadSave", VarG.skidbladnir.GetTranslatedName()), OSTarget.HOPPER, MSGcolor.blue);
                                return true;
                            }
                            case "partVacances" : {
                                // This branch calls InterfaceCancel on the _OS inhibitor program,
                                // while the gate checks that HOPPER is the console in use and that
                                // IDUniv_tour_aff is not -1.
                                if(Pupitre.GetCurrentlyUsedOS() == OSTarget.HOPPER) {
                                    if(superscanOS.IDUniv_tour_aff != -1)
                                        ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget._OS).InterfaceCancel(superscanOS.GetScannedTower(false));
                                    else
                                        MSG.AffMultiple("$presetDefault", superscanOS.osTarget, MSGcolor.cyan);
                                } else
                                    MSG.Aff("REVIRTUALISER - revirtlistCount: ", superscanOS.osTarget, MSGcolor.white);
                                return true;
                            }
                            case "territoireVmap" : {
                                superscanOS.OnCmd_Stop();
                                return true;
                            }

                            // Unrecognised keywords at this count print a cyan message and return
                            // false.
                            default : {
                                MSG.Aff("helmetshrike", superscanOS.osTarget, MSGcolor.cyan);
                                return false;
                            }
                        }
                    }

                    // With four arguments, the [X] pairs set up local auto-scan through
                    // SetupAutoScanLocal, and they are checked before the territory form.
                    if(cmdValues.Length == 4) {
                        if(cutValeur0 == "[X]" && cutValeur1=="RAZbyFENLEREN_step05") {
                            Programs.PrgSuperscan.SetupAutoScanLocal(true, true, superscanOS.osTarget);
                            return true;
                        }
                        else if(cutValeur0 == "[X]" && cutValeur1=="dataD.dat") {
                            Programs.PrgSuperscan.SetupAutoScanLocal(false, true, superscanOS.osTarget);
                            return false;
                        }

                       // IsExist is called here with its third flag true, unlike the false, false
                       // used by the _OS handler.
                       if(Territoire.IsExist(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "GENERATE NEW TIME MARKER : ") {
                            // Range and short-circuit order match the other handlers, but the
                            // tower must be IsReachable rather than IsAvailable, and the territory
                            // must pass IsUwa. With cutValeurX1 = 1, the first tower,
                            // towerList[0], is shown.
                            if(cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.FindByName(cutValeur0).towerList[cutValeurX1-1].IsReachable() || !Territoire.GetByName(cutValeur0).IsUwa())
                                MSG.AffMultiple("u", superscanOS.osTarget, MSGcolor.magenta);
                            else
                                superscanOS.DisplayTower(Territoire.GetByNameCached(cutValeur0).towerList[cutValeurX1-1].inUniverseID);
                            return false;
                        }
                        else {
                            // A mismatched territory form prints a green message; this branch and
                            // the one above both return false.
                            MSG.Aff("http://studio.example/", superscanOS.osTarget, MSGcolor.green);
                            return false;
                        }
                    }

                    // Other argument counts print a grey message and return false, while an
                    // unmatched head token returns true at the end.
                    MSG.AffMultiple("' NOT FOUND", superscanOS.osTarget, MSGcolor.grey);
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
