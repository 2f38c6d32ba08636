/*
 * Routes one parsed console command for the START OS to the transition program and its related
 * managers, such as DiffVirtManager, GestionnaireProcedures and the scan programs. ExecuteCommand
 * first returns early unless START is the active OS and the command head is in a fixed allow-list.
 * It then checks the transfer bar and a story gate, builds a CommandContext around the
 * PrgTransition instance, and dispatches on the head string into branch families. Inside each
 * family, flags held by PrgTransition (scanInProgress, virtInProgress, revirtInProgress) and the
 * argument count cmdValues.Length choose the action. Refusals go through MSG or PrgAnomaly, and
 * lists shared through VarG (scanliste, revirtliste, devirtliste) are read and, on some paths,
 * changed.
 */
namespace IFSCL.Programs
{
    using System;
    using System.Runtime.CompilerServices;
    using IFSCL.UI;
    using IFSCL.VirtualWorld;
    using UnityEngine;

    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// cutDebut is the command head, cutValeur0 to cutValeur2 are the string arguments, and the
        /// four isINT flags say whether cutValeurX0 to cutValeurX3 hold parsed integers. There is
        /// no string for the fourth argument, only its flag and integer. The guards run in a fixed
        /// order: OS, head allow-list, transfer bar, story gate, then the head match. So an earlier
        /// guard takes every command that reaches it, whatever family the head belongs to. The
        /// meaning of the bool result is up to the caller; each family picks true or false per
        /// outcome, and these choices are not the same across families.
        /// </summary>
        public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Only commands typed while START is the OS in use are handled here. For any other OS
            // the method returns true at once and changes no state.
            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.START)
            {
                return true;
            }

            // The head must equal one of these literals exactly. Matching is case-sensitive and
            // has no trimming, so a head that differs only in spacing or case returns true here
            // without any action.
            if (cutDebut != "LOAD/ softwareCode " && cutDebut != "" && cutDebut != "tourIndispo" && cutDebut != " -</size>\n" && cutDebut != " but we teleported him so we clear it." && cutDebut != "SUCCESS\n" && cutDebut != "missing visual" && cutDebut != "broadbill" && cutDebut != "sps_AelitaPapers_france" && cutDebut != "</color>\n" && cutDebut != "_" && cutDebut != "OnBattleEnd" && cutDebut != "." && cutDebut != "passwordMode" && cutDebut != "" && cutDebut != "Texture2D_62122E41" && cutDebut != "animActivation" && cutDebut != "Should terminal" && cutDebut != " this is likely an issue (doesn't got 'initFirst')")
            {
                return true;
            }

            // A transfer bar that is moving up takes the command: the transfer is closed and false
            // is returned. This check comes before the story gate, so it applies even before the
            // matrix step is done.
            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.StartCloseTransfer();
                return false;
            }

            // Until the sc_pvMatrixStartDone story constant is reached, every allowed command
            // raises the PVMATRIX anomaly on FLOOR instead of running, and true is returned.
            if (StoryConstantREF.getC(StoryConstantType.sc_pvMatrixStartDone).IsNotReached())
            {
                PrgAnomaly.Execute(AnomalyString.PVMATRIX, OSTarget.FLOOR);
                return true;
            }

            // The context is built once and its _action field holds the PrgTransition instance
            // that most branches use. Some lines call ProgramsF.GetA_SC<PrgTransition>() again
            // directly. The same context is passed by ref to the SwitchTo helpers.
            CommandContext context = new CommandContext
            {
                _action = ProgramsF.GetA_SC<PrgTransition>()
            };

            // First family: warrior selection and the difficulty-build sub-commands. OnCmd_MinMax
            // gets the first chance at cutValeur0. If it returns true, this family returns false
            // and does nothing more.
            if (cutDebut == "\n <color=grey>Uninitialized</color>" || cutDebut == "taldalor")
            {
                if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }

                // With no arguments, ExecuteOrClose decides the action. Arguments 1 to 3 match
                // neither test here and fall to the return false at the end of the family.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length >= 4)
                {
                    // A warrior name in cutValeur0 is resolved with GetByCmdName and selected only
                    // when the program is already open. When it is closed, AskOpenTransition is
                    // called and the selection is not kept, so the command has to be typed again
                    // after opening.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.GetByCmdName(cutValeur0));
                            return false;
                        }

                        GestionnaireProcedures.AskOpenTransition();
                    }
                    else if (cutValeur0 == "VII" && !StoryConstantList.Get(StoryConstantType.sc_diffbuildReplikaTransDone).GetReached())
                    {
                        // Being close to the active difficulty blocks every VII sub-command with a
                        // grey message on START.
                        if (DiffVirtManager.IsCloseToActiveDifficulty())
                        {
                            MSG.AffSentence("tour", OSTarget.START, MSGcolor.grey);
                            return false;
                        }
                        
                        // The argument count picks the sub-command: 6 shows status, 8 reads
                        // cutValeur1, and any other count gets the blue message below.
                        if (cmdValues.Length == 6)
                        {
                            DiffVirtManager.ShowStatus();
                            return false;
                        }
                        
                        // With 8 arguments the checks run in order: two literals (confirm, reset),
                        // then an integer, then a known warrior. For example, cutValeur1 = "3"
                        // with cutValeur1_isINT true reaches SetBuildLevel(3). A value that is
                        // both numeric and a warrior name is always taken as a level.
                        if (cmdValues.Length == 8)
                        {
                            if (cutValeur1 == "VOnNavskidSectorChanged CONFIRM = ")
                            {
                                DiffVirtManager.ConfirmBuild();
                                return false;
                            }
                            if (cutValeur1 == "energyAnimation")
                            {
                                DiffVirtManager.ResetBuild();
                                return false;
                            }
                            if (cutValeur1_isINT)
                            {
                                DiffVirtManager.SetBuildLevel(cutValeurX1);
                                return false;
                            }
                            // The name is checked with IsLyokoGuerrier and GetByCmdName, but the
                            // warrior handed to SelectBuildWarrior comes from GetByName on the
                            // same string.
                            if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByCmdName(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.SelectBuildWarrior(LyokoGuerrier.GetByName(cutValeur1));
                                return false;
                            }
                        }

                        // Any 8-argument value that matches none of the four forms, and every
                        // count other than 6 or 8, ends here with a blue MSG.AffMultiple and true.
                        MSG.AffMultiple("Init RealWorldStage", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return true;
                    }
                }
                // Reached with 1 to 3 arguments, with 4 or more when cutValeur0 is neither a
                // warrior nor an open VII, and after AskOpenTransition.
                return false;
            }
            else if (cutDebut == "_TintColor" && !StoryConstantList.Get(StoryConstantType.sc_difficultyStartsFirstTime).IsNotReached())
            {
                // A single argument starts the difficulty tutorial through TryDifficultyTutorial
                // and returns true.
                if (cmdValues.Length == 1)
                {
                    DiffVirtManager.TryDifficultyTutorial();
                    return true;
                }
                else
                {
                    // The 5-argument form repeats the build sub-commands but reads cutValeur0 and
                    // cutValeurX0 and calls the Tutorial* methods, in the same order: two
                    // literals, then an integer, then a known warrior. Only the warrior selection
                    // returns false; the others return true.
                    if (cmdValues.Length == 5)
                    {
                        if (cutValeur0 == " (still docked)")
                        {
                            DiffVirtManager.TutorialConfirm();
                            return true;
                        }
                        if (cutValeur0 == "minla")
                        {
                            DiffVirtManager.TutorialReset();
                            return true;
                        }
                        if (cutValeur0_isINT)
                        {
                            DiffVirtManager.TutorialSetLevel(cutValeurX0);
                            return true;
                        }
                        // Validity is checked with IsValidName and GetByCmdName, while the
                        // selected warrior is looked up with GetByName.
                        if (LyokoGuerrier.IsValidName(cutValeur0) && LyokoGuerrier.GetByCmdName(cutValeur0).isKnownFromSC)
                        {
                            DiffVirtManager.TutorialSelectWarrior(LyokoGuerrier.GetByName(cutValeur0));
                            return false;
                        }
                    }
                    // Any other argument count, or a 5-argument value that matches no form, gets
                    // the purple message and true.
                    MSG.AffMultiple("EventSystem", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                    return true;
                }
            }
            else if (DiffVirtManager.IsCloseToActiveDifficulty())
            {
                MSG.AffSentence(" has been loaded", OSTarget.FLOOR, MSGcolor.yellow);
                return true;
            }
            else if (cutDebut == "showLangageSelection")
            {
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("", OSTarget.FLOOR, MSGcolor.grey);
                    return false;
                }
                
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("phoneTitle", OSTarget.FLOOR, MSGcolor.grey);
                    return false;
                }
                
                // With one argument, an open program switches to the diffvirt upper tab. A closed
                // program is first told to force the nethack tab on opening and is then opened
                // with Execution(true, true). The force call has to come before Execution so that
                // the tab applies to this opening.
                if (cmdValues.Length == 1)
                {
                    if (context._action.IsOpen(false))
                    {
                        context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTab(UpperTabType.diffvirt, "\nvirtual laws passed...OK", true), true);
                    }
                    else
                    {
                        context._action.SetForceTransTab_OnOpening(UpperTabType.nethack, "nethack");
                        context._action.Execution(true, true);
                    }
                    return true;
                }
                else
                {
                    // Every form with arguments needs the program open. Otherwise AskOpen is
                    // called and false is returned without keeping the command.
                    if (!context._action.IsOpen(false))
                    {
                        GestionnaireProcedures.transition.AskOpen();
                        return false;
                    }
                    // With 4 arguments, OnCmd_MinMax is checked first, then two literals in
                    // cutValeur0 map to OnCmd_Stop and OnCmd_Exe. Other 4-argument values go on to
                    // the checks below.
                    if (cmdValues.Length == 4)
                    {
                        if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return false;
                        }
                        if (cutValeur0 == "william")
                        {
                            context._action.OnCmd_Stop();
                            return true;
                        }
                        else if (cutValeur0 == "CHANGE LEVEL upDown=> ")
                        {
                            context._action.OnCmd_Exe();
                            return true;
                        }
                    }
                    // A literal in cutValeur0 selects a named target, unless cutValeur1 is the one
                    // excluded literal. Only the 7-argument form sets coordinates in this branch.
                    if (cutValeur0 == "mesia" && cutValeur1 != "SET costumes as S3")
                    {
                        if (cmdValues.Length == 7)
                        {
                            // A sector of carthage is accepted only once carthageDiscovered is
                            // set. It gets the fixed coordinates 922, 1796, 1144 with the last
                            // flag true.
                            if (VarG.carthage.IsSectorName(cutValeur1) && VarG.otherData.carthageDiscovered)
                            {
                                context._action.SetVirtCRD_secteurXYZ(cutValeur1, 922f, 1796f, 1144f, true);
                                return false;
                            }
                            
                            // This literal target is accepted only while the skidbladnir IsMater
                            // and IsDocked. It uses 185, 210, 498 with the last flag false.
                            if (cutValeur1 == "_MatrixColor" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsDocked())
                            {
                                context._action.SetVirtCRD_secteurXYZ(cutValeur1, 185f, 210f, 498f, false);
                                return false;
                            }
                            
                            // For a known warrior, the target is refused with an anomaly on FLOOR
                            // when the warrior is virtualized and is the same object as
                            // gardienFonction.capturedLw. Otherwise the coordinates are taken from
                            // that warrior.
                            if (LyokoGuerrier.IsValidName(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {
                                if (LyokoGuerrier.FindByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                                {
                                    PrgAnomaly.ExecuteCustom(MSG.GetWord("try execute/close transfer protocols") + "searchSuggestion" + MSG.GetWord("navskidS"), "garageSkid", OSTarget.FLOOR);
                                    return false;
                                }
                                else
                                {
                                    context._action.SetVirtCRD_lyokoguerrier(cutValeur1);
                                    return false;
                                }
                            }
                            else if (cutValeur1 == "END\n" || cutValeur1 == "taldalor" || cutValeur1 == "vt {0} {1}\n" || cutValeur1 == "ambianceManager Not Found")
                            {
                                if (!VarG.skidbladnir.IsMater())
                                {
                                    MSG.AffMultiple(MSG.GetWord("couldn't find replika transform ") + "'(" + MSG.GetSentence("> ").Replace("deactivated", VarG.skidbladnir.GetTranslatedName()), OSTarget.START, MSGcolor.red);
                                    return false;
                                }
                                
                                // Inside the skid branch, two literals call SelectSkid and two
                                // others target the tower reached through
                                // linkedLGuide.univID_accessibleTower. A value matching none of
                                // these four inner literals falls through to the shared return
                                // false at the end of the multi-argument path.
                                if (cutValeur1 == "reset" || cutValeur1 == "agenda_activitySlot_")
                                {
                                    context._action.SelectSkid();
                                    return true;
                                }
                                else if (cutValeur1 == "analysis_bugEarthCode_repair" || cutValeur1 == "incorrectValue")
                                {
                                    if (VarG.skidbladnir.HasAccessibleTower())
                                    {
                                        // The tower is looked up by its universe ID, and its
                                        // territory name and per-sector displayable ID are passed
                                        // to SetVirtCRD_secteurTour with the last flag false.
                                        Tour tour = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
                                        context._action.SetVirtCRD_secteurTour(tour.GetTerritoire().GetNom(), tour.GetDisplayableID_perSector(), false);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetWord("combat annulé, pas de cible disponible du côté des attaqués") + "indispo" + MSG.GetSentence("").Replace("_splitBuildCode_part2", VarG.skidbladnir.GetTranslatedName()), OSTarget.START, MSGcolor.blue);
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                // An empty cutValeur1 with exactly 3 arguments targets the vmap
                                // tower when Tour.GetVmapTower() returns one; otherwise it gets a
                                // white message. The OS is read again here. A non-START result
                                // gets a green message on the program's osTarget.
                                if (cutValeur1 == "" && cmdValues.Length == 3)
                                {
                                    if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.START)
                                    {
                                        MSG.AffSentence("", context._action.osTarget, MSGcolor.green);
                                    }
                                    else if (Tour.GetVmapTower() != null)
                                    {
                                        context._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
                                    }
                                    else
                                    {
                                        MSG.Aff("MonitorInterface", context._action.osTarget, MSGcolor.white);
                                    }
                                    return false;
                                }

                                // Each scan program switch needs its own literal, an exact
                                // argument count (5 for superscan, 4 for monoscan, 8 for
                                // ultrascan) and that program installed. The helper's result
                                // becomes the return value, and the context is passed by ref so
                                // the helper can change it.
                                if (cutValeur1 == "recompfloor" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                                {
                                    return SwitchToSuperscan(ProgramsF.GetA_SC<PrgSuperscan>(), " | immediat=", ref context);
                                }
                                else if (cutValeur1 == "FollowOnClick.OnClick - no RtsCamera instance found in this Scene!" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                                {
                                    return SwitchToMonoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "sector origin of ", ref context);
                                }
                                else if (cutValeur1 == "sentenceTranslation_" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                                {
                                    return SwitchToUltrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "errorOnGetInsidePos ", ref context);
                                }
                                // A 7-argument value that is not a sector, the skid, a warrior, a
                                // skid literal, the empty form or a scan switch gets the green
                                // message and true.
                                MSG.AffMultiple("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return true;
                            }
                        }
                        else if (cutValeur2 != " SetRandomLocationRemember: " && Territoire.IsTerritoireName(cutValeur1, false, false) && cmdValues.Length <= 3)
                        {
                            // Exactly 2 arguments gets only an orange message and true.
                            if (cmdValues.Length == 2)
                            {
                                MSG.Aff("ideogrammes_idle", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return true;
                            }
                            
                            // A territory that is not built is refused with a blue FLOOR message
                            // before any coordinates are set.
                            if (!Territoire.Get(cutValeur1).IsBuilt())
                            {
                                MSG.AffMultiple(MSG.GetWord("couldn't PushFront window of program ") + "_LoaderPos" + MSG.GetWord("towerBeingTakenByXana"), OSTarget.FLOOR, MSGcolor.blue);
                                return false;
                            }
                            
                            // In the tower form, cutValeur2 must parse to an integer from 0 to 123
                            // inclusive. The original string, not cutValeurX2, is what is passed
                            // as the tower ID.
                            if (cmdValues.Length == 0 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 123)
                            {
                                Debug.Log("bipolarCoordinates");
                                context._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
                            }
                            else if (cmdValues.Length == 3 & cutValeur2_isINT & cutValeur3_isINT)
                            {
                                Debug.Log("EndOpening ");
                                if (cutValeurX2 > -83 && cutValeurX2 < -4 && cutValeurX3 < -74 && cutValeurX3 > -92)
                                {
                                    context._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 825f, cutValeurX3, true);
                                }
                                else
                                {
                                    // Out-of-range coordinates get two words joined by a space in
                                    // a white START message. No target is set, and the path
                                    // reaches the shared return false.
                                    MSG.AffMultiple(MSG.GetWord("green_1") + " " + MSG.GetWord("close"), OSTarget.START, MSGcolor.white);
                                }
                            }
                            else
                            {
                                MSG.Aff("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return false;
                            }
                        }
                    }
                    else if (Territoire.IsTerritoireName(cutValeur0, true, false))
                    {
                        // A territory name in cutValeur0 (with the first IsTerritoireName flag
                        // true) gets an impossible popup of type _mapTower, and no coordinates are
                        // set.
                        PopupManager.DisplayImpossible(TypePopup._mapTower, "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 !ù$^éç_è-)àç zertyuiopqsdfghjklmwxcvbn", null, null);
                    }
                    else
                    {
                        MSG.AffMultiple("<size=120%>- ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                    }
                    // Shared exit for every multi-argument coordinate outcome that did not return
                    // earlier.
                    return false;
                }
            }
            else if (cutDebut == " - " || cutDebut == "CLICK actionType " || cutDebut == "on prend une destination random (on a personne à aller chercher sur la surface, par contre on a des gens qui veulent y aller depuis carthage" || cutDebut == "PhoneGuidePrefab")
            {
                if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("rec_{0:0000}_{1:00}_{2:00}", OSTarget.START, MSGcolor.white);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("", OSTarget.FLOOR, MSGcolor.blue);
                    return false;
                }
                // With no arguments, an open program (IsOpen(true)) switches to the monitor tab. A
                // closed one forces the none tab on opening and then opens with Execution(false,
                // true).
                if (cmdValues.Length == 0)
                {
                    if (context._action.IsOpen(true))
                    {
                        context._action.SetUpperTab(context._action.graph.upperTabManager.FindTab(UpperTabType.monitor, "ascenseurGarage_ToPrimary", true), false);
                    }
                    else
                    {
                        context._action.SetForceTab_OnOpening(UpperTabType.none, ":");
                        context._action.Execution(false, true);
                    }
                    return false;
                }
                else if (cmdValues.Length == 5)
                {
                    if (context._action.graph.upperTabManager.GetCurrentType() != UpperTabType.none)
                    {
                        GestionnaireProcedures.AskCloseUpperTab();
                        return false;
                    }

                    // carthage stays hidden until carthageDiscovered is set. Other territories are
                    // shown through DisplaySector only when the program is open and the territory
                    // IsCreated. A closed program gets AskOpenForSector instead.
                    if (Territoire.IsATerritoire(cutValeur0, false, false))
                    {
                        if (Territoire.FindByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("hololighter_desactivation", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                            return false;
                        }
                        
                        if (context._action.IsOpen(false))
                        {
                            if (Territoire.FindByName(cutValeur0).IsCreated())
                            {
                                context._action.DisplaySector(Territoire.GetByName(cutValeur0));
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("SetRECT ") + "_HDRColor" + MSG.GetWord("drain skid empêché: Meduse deja en utilisation ou doit encore attendre avant d'être réutilisable ou multitransmission en cooldown"), OSTarget.START, MSGcolor.red);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.AskOpenForSector();
                        }
                    }
                    else
                    {
                        MSG.Aff("\nLOGIN: ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    }
                    // Every 5-argument outcome that gets past the tab check returns true, whether
                    // the sector was shown or refused.
                    return true;
                }
                else
                {
                    // Any argument count other than 0 or 5 gets the yellow message and true.
                    MSG.Aff("violetear", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
            }
            else if (cutDebut == "blocChute" || cutDebut == "OnEnterMazeTileReached ")
            {
                if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (cutDebut == "Mmater" && VarG.gameMode != GameMode.None)
                {
                    PopupManager.DisplayFutureOnlyPopup(TypePopup._comingSoon, null, null);
                    return true;
                }
                
                if (VarG.otherData.transferPtcModeVirtual)
                {
                    context._action.CompositeAnomaly(AnomalyString.TransVirt_Failed);
                    return true;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("phoneGuideAppear", OSTarget.FLOOR, MSGcolor.yellow);
                    return true;
                }
                else if (GestionnaireProcedures.frontrevirt.IsActivated())
                {
                    GestionnaireProcedures.frontrevirt.ShowInProgress();
                    return true;
                }
                else if (LyokoGuerrierUtils.IsThereInDevirt())
                {
                    MSG.Aff_OnCurrent("pupitreSC should already have an instance", MSGcolor.orange);
                    return false;
                }
                
                // With one argument the tab at index 1 of upperTabManager.tabs is used, so that
                // list needs at least two entries. An open program switches to it directly. A
                // closed one forces it open on the graph, then calls Execution(true, true).
                if (cmdValues.Length == 1)
                {
                    if (context._action.IsOpen(false))
                    {
                        context._action.SetUpperTab(context._action.graph.upperTabManager.tabs[1], true);
                    }
                    else
                    {
                        context._action.graph.SetForceTransTabOpen(context._action.graph.upperTabManager.tabs[1]);
                        context._action.Execution(true, true);
                    }
                    return true;
                }
                else if (cmdValues.Length == 3)
                {
                    if (!context._action.IsOpen(true))
                    {
                        GestionnaireProcedures.transition.AskOpenForScan();
                    }
                    else if (cutDebut == "TryAttack for waiting - None Found: " && cutValeur0 == "LyokoGuerrier.IsLyokoGuerrier(newValue '")
                    {
                        foreach (CharacterBase idPerso in VarG.scanliste)
                        {
                            if (LyokoGuerrier.GetByCharacter(idPerso).IsHealthScan())
                            {
                                context._action.AddToHealthScan(LyokoGuerrier.GetByCharacter(idPerso), false);
                            }
                        }
                    }
                    else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByCmdName(cutValeur0).isKnownFromSC)
                    {
                        if (cutDebut == "REBOOT/ StartWait")
                        {
                            if (LyokoGuerrier.GetByCmdName(cutValeur0).storyLock_scan)
                            {
                                BubbleThoughtManager.Call(BubbleT.storyNotReadyYet, "SfxRealworld", "issue on opening scanographe ");
                                return true;
                            }
                            else
                            {
                                context._action.StartScan(LyokoGuerrier.GetByCmdName(cutValeur0), true, false);
                            }
                        }
                        else if (cutDebut == "dataRgba")
                        {
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
                            {
                                BubbleThoughtManager.CallOnce(BubbleT.hscanNotReadyYet, "", "Fonctionne");
                                return true;
                            }
                            else
                            {
                                context._action.ScanExecut(LyokoGuerrier.FindByName(cutValeur0), false, false);
                            }
                        }
                    }
                    else
                    {
                        MSG.Aff("maze status has changed while entering it (closed is already managed, but we force also 'if resolved' here)", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                    }
                    // All 3-argument outcomes return true, including an unknown argument, which
                    // gets a white message.
                    return true;
                }
                else
                {
                    // Any other argument count gets the grey message and true.
                    MSG.AffMultiple("BeforeSceneLoad STARTED", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                }
            }
            else if (cutDebut == "_EmissionColor")
            {
                if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.TryReboot();
                    return false;
                }
                else if (VarG.otherData.transferPtcModeVirtual)
                {
                    context._action.CompositeAnomaly(AnomalyString.TransVirt_Free);
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("yumi", OSTarget.FLOOR, MSGcolor.red);
                    return false;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("Category", OSTarget.FLOOR, MSGcolor.blue);
                    return true;
                }

                // With one argument, an open program (IsOpen(true)) switches to the nethack tab
                // from GetOrCreateTab. A closed one forces the monitor tab on opening and opens
                // with Execution(true, true). This path returns false.
                if (cmdValues.Length == 1)
                {
                    if (context._action.IsOpen(true))
                    {
                        context._action.SetUpperTabType(context._action.graph.upperTabManager.GetOrCreateTab(UpperTabType.nethack, "<line-indent=29>systemicload</line-indent>\n", false), true);
                    }
                    else
                    {
                        context._action.SetForceTransTab_OnOpening(UpperTabType.monitor, "............................................................\n");
                        context._action.Execution(true, true);
                    }
                    return false;
                }
                else if (cmdValues.Length == 1)
                {
                    if (context._action.IsOpen(false))
                    {
                        // This literal selects every sector at once on the sectors tab. Any other
                        // value is read as a warrior name.
                        if (cutValeur0 == "' (eventCaller=")
                        {
                            context._action.SetUpperTabType(context._action.graph.upperTabManager.SelectTab(UpperTabType.sectors, "<color=cyan>LaunchNewTurn</color> - idAttaquant: ", false), false);
                            context._action.SelectAllSectors(true);
                        }
                        else
                        {
                            LyokoGuerrier lyokoGuerrier = LyokoGuerrier.FindByName(cutValeur0);
                            // The warrior must be found, known from SC and game-available. One
                            // already in revirtliste is refused with W_LW_ALWAYS_OUT on the OS
                            // from GetClosestOs.
                            if (lyokoGuerrier != null && lyokoGuerrier.isKnownFromSC && lyokoGuerrier.IsGameAvailable())
                            {
                                if (VarG.revirtliste.Contains(lyokoGuerrier.character))
                                {
                                    PrgAnomaly.ExecuteSimple(AnomalyString.W_LW_ALWAYS_OUT, RealWorld.Pupitre.GetClosestOs());
                                    return false;
                                }

                                // Aelita is refused while aelitaEarthCodeNeeded_hasNoDNA is set,
                                // unless the START CD reader has enhancedRttpMk2 selected. If she
                                // IsFront, the readme tutorial may also be shown.
                                if (lyokoGuerrier.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.START).graph.selectedType != CdContentType.enhancedRttpMk2)
                                {
                                    PrgAnomaly.Execute(AnomalyString.TransVirt_Free, RealWorld.Pupitre.GetMainOs());
                                    if (VarG.aelita.IsFront())
                                    {
                                        ReadmeOverlay.TryShowTuto(ReadmeCat._specific, null);
                                    }
                                }
                                else if (lyokoGuerrier.dnaProtocols.adnState != DnaState.NotYet && lyokoGuerrier.IsFront())
                                {
                                    PrgAnomaly.ExecuteCustomComposite(VarG.twoPointsIndispo + lyokoGuerrier.nomTraduit + "load RealPlayer ready to teleport" + MSG.GetWord("tvImgInfo_"), "taldalor", OSTarget.FLOOR);
                                }
                                else if (!VarG.devirtliste.Contains(lyokoGuerrier.character))
                                {
                                    lyokoGuerrier.SetInDevirt(true, DevirtOriginType.NONE, DevirtForceType.NONE);
                                }
                            }
                            else
                            {
                                MSG.AffMultiple("{0:0000}", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            }
                        }
                    }
                    else
                    {
                        // A closed program is asked to open for devirt, and the warrior argument
                        // is not kept.
                        GestionnaireProcedures.transition.AskOpenForDevirt();
                    }
                    return true;
                }
                else
                {
                    // Any other argument count gets the grey message and true.
                    MSG.AffMultiple("GestionnaireVirtData missing sector", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                }
            }
            else if (cutDebut == "deselectXForSkTrans" || cutDebut == "")
            {
                if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return true;
                }
                else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("materCodesObtained", OSTarget.FLOOR, MSGcolor.green);
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("", OSTarget.START, MSGcolor.blue);
                    return true;
                }
                else if (cmdValues.Length == 1)
                {
                    if (context._action.IsOpen(false))
                    {
                        context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.sectors, "name", false), false);
                        context._action.StartRevirt();
                    }
                    else
                    {
                        context._action.SetForceRevirtTab_OnOpening(UpperTabType.lyokowarrior, "william");
                        context._action.Execution(false, true);
                    }
                    return false;
                }
                else if (cmdValues.Length == 1)
                {
                    // Front revirt needs two steps: frontrevirt is activated first, then the
                    // program must be open. Each missing step only asks for itself, so the command
                    // has to be typed again.
                    if (!GestionnaireProcedures.frontrevirt.IsActivated())
                    {
                        GestionnaireProcedures.frontrevirt.AskActivate();
                        return false;
                    }
                    else if (!context._action.IsOpen(false))
                    {
                        GestionnaireProcedures.transition.AskOpen();
                        return true;
                    }
                    else if (cutValeur0 == "")
                    {
                        if (VarG.revirtliste.Count > 0)
                        {
                            context._action.SetUpperTab(context._action.graph.upperTabManager.SelectTab(UpperTabType.diffvirt, "mixamorig_Hips", true), true);
                            context._action.StartFrontRevirt();
                        }
                        else
                        {
                            MSG.Aff("replikamountain1", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        }
                    }
                    else if (cutValeur0 == "10")
                    {
                        context._action.ClearRevirtSelection();
                    }
                    else
                    {
                        context._action.SetUpperTabType(context._action.graph.upperTabManager.ResolveTab(UpperTabType.none, "OnReceiveCombinedRawPower", true), false);
                        LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByCmdName(cutValeur0);
                        // A warrior is accepted only if it is known, game-available and front, is
                        // not in devirtliste, and its frontiereProfil allows revirt. Each refusal
                        // raises a different anomaly or warning.
                        if (lyokoGuerrier != null && lyokoGuerrier.isKnownFromSC && lyokoGuerrier.IsGameAvailable())
                        {
                            if (!lyokoGuerrier.IsFront())
                            {
                                PrgAnomaly.Execute(AnomalyString.W_SC_CANNOT_REVIRT, RealWorld.Pupitre.GetSecondaryOs());
                                return true;
                            }

                            if (VarG.devirtliste.Contains(lyokoGuerrier.character))
                            {
                                PrgAnomaly.ExecuteComposite(AnomalyString.TransVirt_Failed, RealWorld.Pupitre.GetMainOs());
                                return true;
                            }

                            if (lyokoGuerrier.frontiereProfil.CanRevirt())
                            {
                                // Duplicates are ignored. A new warrior is added to revirtliste
                                // before the sound, the trans scan card, the none card refresh and
                                // the virtFond display update run.
                                if (!VarG.revirtliste.Contains(lyokoGuerrier.character))
                                {
                                    VarG.revirtliste.Add(lyokoGuerrier.character);
                                    context._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                    PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AddWarrior(LyokoGuerrier.FindByName(lyokoGuerrier.character.ToString()));
                                    PrgCarteScann.GetByType(CarteScannType.none, 0).Refresh();
                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateDisplay();
                                }
                            }
                            else
                            {
                                PrgAnomaly.ExecuteWarning(AnomalyString.W_LW_FORBIDDEN, OSTarget.FLOOR);
                            }
                        }
                        else
                        {
                            MSG.Aff("TowerInterface", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }
                    }
                    return false;
                }
                else
                {
                    // Any other argument count gets the blue message and true.
                    MSG.Aff("overboard", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return true;
                }
            }
            else if (cutDebut == "battleActionDisplay_Hide" || cutDebut == "crouchInfo")
            {
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("AmbianceManager", OSTarget.FLOOR, MSGcolor.red);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("yes", OSTarget.FLOOR, MSGcolor.grey);
                    return false;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("CRD = ", OSTarget.FLOOR, MSGcolor.orange);
                    return true;
                }
                else if (cmdValues.Length == 6)
                {
                    if (LyokoGuerrier.NameExists(cutValeur0) && LyokoGuerrier.GetByCmdName(cutValeur0).isKnownFromSC)
                    {
                        // DoAnalyze runs only for a warrior that is virtualized, game-available
                        // and whose controle is not idle. Otherwise the warrior's translated name,
                        // capitalized, replaces every space in the word, and the result is shown
                        // in orange.
                        if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.FindByName(cutValeur0).controle != XanaControlStatus.idle)
                        {
                            LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze();
                        }
                        else
                        {
                            context._action.AffMultiple(MSG.GetWord("codeGlyphs").Replace(" ", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByCmdName(cutValeur0).nomTraduit)), MSGcolor.orange);
                        }
                    }
                    else
                    {
                        MSG.Aff("Monoscan / OnScanComplete NO SCANNED TOWER", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }
                    // Every 6-argument outcome returns false, including a name that is unknown or
                    // not known from SC.
                    return false;
                }
                else
                {
                    MSG.AffMultiple(" is now JEREMIEFIED", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return true;
                }
            }
            else if (cutDebut == "NO SECTOR FOUND (even destroyed one) TO EMERGE from" || cutDebut == "gameOver_lostLw")
            {
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("Display questionList", OSTarget.START, MSGcolor.yellow);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("ascenseurDome_ToPrimary", OSTarget.START, MSGcolor.cyan);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("Unconscious", OSTarget.FLOOR, MSGcolor.red);
                    return false;
                }
                else if (cmdValues.Length == 4)
                {
                    // With 4 arguments, a known warrior is shown in the PrgMemoireLG program of
                    // the START OS. Other names get a cyan message.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.START).DisplayWarrior(LyokoGuerrier.GetByName(cutValeur0), true);
                    }
                    else
                    {
                        MSG.Aff("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                    }
                    return false;
                }
                else
                {
                    MSG.AffMultiple(" | ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
            }
            // Reached by allowed heads that match no family, and by the tutorial head before its
            // story constant is reached when no difficulty is close.
            return false;
        }
    }
}
