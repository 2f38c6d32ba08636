/*
 * Routes console text commands for the Skidbladnir vessel to the right program window or vessel
 * action, and returns a bool to its caller. Two guards run first: a supercalculator or branched
 * console must be in use, and the PrgSkidControl program must be installed on the LogicalAlpha OS.
 * After that, cutDebut picks the branch. One pair of keywords drives the PrgSkidTrans
 * passenger-transfer window. Another pair opens the control window, or steers, docks, materializes
 * and sets autopilot on the vessel held in VarG.skidbladnir. In those branches, the count of
 * cmdValues and the text of cutValeur0 and cutValeur1 pick the action.
 */
using IFSCL. Programs;
using IFSCL.VirtualWorld;

namespace IFSCL. Skid
{
    
    /// <summary>
    /// Stateless holder for the single static dispatcher; it keeps no fields and reads all shared
    /// state from VarG, ProgramsF and the Skidbladnir singleton.
    /// </summary>
    public class SkidbladnirCMD
    {
        /// <summary>
        /// cmdValues is used only for its Length. Each cutValeurXn integer is read only where its
        /// matching _isINT flag has been checked true, so callers may pass any value when the flag
        /// is false.
        /// </summary>
        public static bool OnCmd(  string[] cmdValues,  string cutDebut,  string cutValeur0,  string cutValeur1,  bool cutValeur1_isINT,   int cutValeurX1,  bool cutValeur2_isINT,   int cutValeurX2 )
        {
            // Both guards return true without touching any program, so with no supercalculator
            // console in use, or with the control program not installed, nothing below runs.
            if ( !ProgramsF. IsUsingScOrBranchedLp( )  ) return true;
            if (!ProgramsF.GetAByOS<PrgSkidControl>( OSTarget. LogicalAlpha).installed  ) return true;
            // Assigned only in the first case below. That case is also the only one that leaves
            // the switch by break, so the code after the switch always sees it set.
            PrgSkidTrans lca_PrgSkidTrans;
            switch (cutDebut)
            {
                // These two keywords share the transfer-window path. OnCmd_MinMax gets first claim
                // on the command, and only if it returns false does control fall to the code after
                // the switch.
                case "CRDv ":
                case "OnOpenSaveWindowDelegate has DELEGATE":
                    lca_PrgSkidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.LogicalAlpha);
                    if (lca_PrgSkidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    break;
                case "common":
                case "auto confirm":
                    // With no arguments, the keyword acts as a toggle: an open control window is
                    // closed, otherwise the vessel's status decides what opens or which anomaly
                    // text is shown.
                    if (cmdValues.Length == 0)
                    {
                        // The docking-field window is closed together with the control window, so
                        // both come down as one unit. The early true return skips the status
                        // checks below.
                        if (ProgramsF.GetA_SC<PrgSkidControl>( ).IsOpen( false  ) )
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>( ).CloseWin(true);
                            ProgramsF.GetA_SC<PrgSkidDockingField>( ).CloseWin(true);
                            return true;
                        }

                        if (VarG.skidbladnir.GetStatus()==VirtualBuildStatus.created)
                        {
                            // When the graph is ready, the control window is opened first and the
                            // docking field is told of the command afterwards.
                            if (ProgramsF.GetA_SC<PrgSkidControl>( ).graph.IsReadyToOpen(  ) )
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>( ).ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>( ).OnSkidCmd();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.HasAnomaly(  ) )
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>( ).CompositeAnomalyQuery( " / dematerOrigin: "  );
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>( ).CompositeAnomalyQuery( "' not found FOR TOWER sectorID " );
                            }

                        }
                        else if (VarG.skidbladnir. GetBuildStatus(  )==VirtualBuildStatus.inCreation)
                        {
                            if (ProgramsF.GetA_SC<PrgSkidControl>( ).graph.IsReadyToCreate(  ) )
                            {
                                ProgramsF.GetA_SC<PrgSkidDockingField>( ).ExecuteOrClose();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.HasCreationAnomaly(  ) )
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>( ).CompositeAnomalyQuery( "OnLeaderStateChanged  - Leader is Null" );
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>( ).CompositeAnomalyQuery( " already tagged as skipped" );
                            }

                        }
                        else
                        {
                            // Neither created nor in creation: a message is sent to every OS via
                            // OSTarget.all, not only to the console in use.
                            MSG.AffMultiple( MSG.GetSentence( "AutoPilot_RotateTo..." ) , OSTarget.all , MSGcolor.blue );
                        }

                        // Every argument-less path that did not close the window returns false
                        // here.
                        return false;
                    }

                    // A cutValeur0 that resolves to a module by name or shortcut is handled first.
                    // Only names that resolve to no module go on to the count-based sub-commands.
                    if (cmdValues.Length >= 4)
                    {
                        SkidModule lca_SkidModule;
                        // The lookup runs twice, once to test for null and once to keep the
                        // result.
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0)!=null)
                        {
                            lca_SkidModule=VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                            if (cmdValues.Length==0)
                            {
                                SkidPanelManager.instance.Show(lca_SkidModule);
                            }

                        }
                        else
                        {
                            if (cmdValues.Length == 2)
                            {
                                // Materialize and dematerialize need the vessel started and its
                                // linked guide out of any transition. A transition in progress
                                // shows a message and returns true.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.started)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.lgTransition== LGuideTransition.nothing)
                                    {
                                        switch (cutValeur0)
                                        {
                                            case "HideHoloscan called":
                                                VarG.skidbladnir.Dematerialize( DematerOriginType.MANUAL  );
                                                return false;
                                            case "_EmissionColor":
                                                VarG.skidbladnir.Materialize(  );
                                                return true;
                                            default:
                                                return true;
                                        }
                                    }
                                    else
                                    {
                                        MSG.AffMultiple( MSG.GetWord( "_BorderTex" )+"Open"+ MSG.GetWord( "query_VirtualBuild_Code" ) , OSTarget.all , MSGcolor.blue );
                                        return true;
                                    }

                                }
                                else
                                {
                                    return false;
                                }

                            }
                            else
                            {
                                if (cmdValues.Length == 4)
                                {
                                    // Every sub-command in this block needs the vessel not yet
                                    // built and powered. Each path in it ends in a return, so the
                                    // check after the block runs only when this condition fails.
                                    if (VarG.skidbladnir. GetBuildStatus(  )==VirtualBuildStatus.notCreated&& VarG.skidbladnir.rawPowerState == RawPowerState.powered)
                                    {
                                        // Enabling autopilot happens only when it is off. If
                                        // CanAutoPilot refuses, an orange message goes to the
                                        // console in use. The branch returns false whether or not
                                        // anything changed. An unmatched cutValeur1 falls through
                                        // to the next checks.
                                        if (cutValeur0 == "cannotBeAnalyzed" || cutValeur0=="LOC_scanners")
                                        {
                                            if(cutValeur1=="-\n-\n-")
                                            {
                                                if(!VarG.skidbladnir.autopilot)
                                                {
                                                    if(!VarG.skidbladnir.CanAutoPilot())
                                                    {
                                                        MSG.Aff("???", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                                    }
                                                    else
                                                    {
                                                        Skidbladnir.instance.TrySetAutoPilot(true);
                                                    }
                                                }
                                                return false;
                                            }
                                        }

                                        // Turning autopilot off is a no-op when it is already off.
                                        // The branch still returns true.
                                        if (cutValeur0 == "junglefowl" || cutValeur0 == "aelitaPapers_sp")
                                        {
                                            if(cutValeur1=="simNotPerformed")
                                            {
                                                if(VarG.skidbladnir.autopilot)
                                                {
                                                    Skidbladnir.instance.SetAutoPilot(false);
                                                }
                                                return true;
                                            }

                                        }
                                        // The heading target is refused during a battle, while one
                                        // is starting, or with no driver on board. The message and
                                        // the true return match the speed command below.
                                        if(cutValeur0 == "shelduck" && cutValeur1_isINT)
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle|| !VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.Aff("kadikeon_btn2", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                                return true;
                                            }
                                            // Accepted headings run from -81 to 188 inclusive. For
                                            // example, 100 goes to SetCapTarget, while 200 or -90
                                            // only shows a message.
                                            if (cutValeurX1 > 188 || cutValeurX1 < -81)
                                            {
                                                MSG.AffMultiple( MSG.GetWord( "hasTowerAtkOnce = " )  , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.blue );
                                            }
                                            else
                                            {
                                                VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
                                            }

                                            return true;
                                        }

                                        if (cutValeur0 == "checkAFTER => cannot bring LW to skidbladnir, no place left in whatever seaV" && cutValeur1_isINT)
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.Aff( "" , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.magenta );
                                                return true;
                                            }
                                            // The integer is scaled against 223, so 223 gives
                                            // exactly SkidTurbohelix.maxTargetSpeed and 111 gives
                                            // about half of it. The 223f literal makes this a
                                            // float division, so small inputs such as 1 give a
                                            // nonzero fraction rather than 0.
                                            VarG.skidbladnir.turboHelix.SetSpeedTarget( cutValeurX1/223f* SkidTurbohelix.maxTargetSpeed,true,false  );
                                            return true;
                                        }

                                        // The docking cases are tested before the driver check
                                        // below. Docking and undocking need only that no battle is
                                        // running or starting. Entering, leaving, aligning and the
                                        // basic commands also need a driver.
                                        if (cutValeur0 == "RAZbyFENLEREN_step06")
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                            { MSG.Aff( "StartPower " , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.grey ); return true; }
                                            switch (cutValeur1)
                                            {
                                                case " GetOutTransporteur":
                                                case "SET TRANSITION NONE":
                                                case "_":
                                                    // A failed TryDock leaves the state as it was and
                                                    // shows a red message; the command still returns
                                                    // true.
                                                    if ( !VarG.skidbladnir.TryDock( ) )
                                                    {
                                                        MSG.Aff( "Remove overv TimeUnits" , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.red );
                                                    }

                                                    return true;
                                                case "none":
                                                case "jingleBattleFail":
                                                    if ( !VarG.skidbladnir.UnDock( true, true, false, true ) )
                                                    {
                                                        MSG.Aff( "" , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.grey );
                                                    }

                                                    return true;
                                            }

                                            // The no-driver refusal returns false, unlike the
                                            // battle refusal above, which returns true.
                                            if (!VarG.skidbladnir.IsThereDriver())
                                            { MSG.Aff( " " , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.cyan ); return false; }
                                            switch (cutValeur1)
                                            {
                                                case "SetContinent to NONE":
                                                case "???":
                                                    if ( !VarG.skidbladnir.TryEnterCurrent( ) )
                                                    {
                                                        MSG.Aff( "mech2D" , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.red );
                                                    }

                                                    return true;
                                                case "scanPasses":
                                                case "resetOptions":
                                                    if ( !VarG.skidbladnir.TryLeaveCurrent( ) )
                                                    {
                                                        MSG.Aff( " " , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.cyan );
                                                    }

                                                    return true;
                                                case "#FF00DF":
                                                case "theMeteorX":
                                                    if ( !VarG.skidbladnir.TryAlignCurrent( ) )
                                                    {
                                                        MSG.Aff( "<color=#7C89A1>" , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.green);
                                                    }

                                                    return false;
                                                case "overview":
                                                case "visuelAelitaImpo":
                                                    // OnBasicCMDs reports failure through its return
                                                    // value, and a grey message is shown then.
                                                    if (!VarG.skidbladnir.OnBasicCMDs())
                                                    {
                                                        MSG.Aff( "" , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.grey );
                                                    }

                                                    return true;
                                            }

                                            // A cutValeur1 matched by neither switch still returns
                                            // true.
                                            return true;
                                        }
                                        else if (cutValeur0 == " ")
                                        {
                                            // Travel shares the guard used by the heading and
                                            // speed commands: no battle, none starting, and a
                                            // driver aboard.
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle|| !VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.Aff("INITIALISER HOLOLIGHTER", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                return true;
                                            }

                                            UnityEngine.Debug.Log( "tps" );
                                            // A numeric argument is treated as a destination
                                            // number. Name lookups are skipped entirely in that
                                            // case.
                                            if (cutValeur1_isINT)
                                            {
                                               if ( !VarG.skidbladnir.TryGoToNumber( cutValeurX1 ) )
                                                {
                                                    MSG.Aff( "OnEmptyingScanner" , IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() , MSGcolor.magenta );
                                                }

                                               return true;
                                            }

                                            // Only territories in the same Lyoko as VarG.scLyoko
                                            // are accepted. Carthage is reached through the
                                            // passage; any other territory is reached through its
                                            // tunnel. FindByName is checked for null before
                                            // GetByName is used.
                                            if ( IFSCL.VirtualWorld.Territoire.FindByName(cutValeur1) != null && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1).GetLyoko() == VarG.scLyoko )
                                            {
                                                if ( IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1) == VarG.carthage)
                                                {
                                                    VarG.skidbladnir.TryGoToPassage();
                                                }
                                                else
                                                {
                                                    VarG.skidbladnir.TryGoToTunnel(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1));
                                                }

                                                return false;
                                            }

                                            // Names found by the territory lookup above never
                                            // reach this switch. It handles only words that lookup
                                            // does not resolve, or that belong to another Lyoko.
                                            switch (cutValeur1)
                                            {
                                                case "carthage":
                                                    VarG.skidbladnir.TryGoToCarthage();
                                                    return false;
                                                case "matisse":
                                                case "netcontrolSlowdownStarted":
                                                    VarG.skidbladnir.TryGoToPassage();
                                                    return false;
                                                case "":
                                                case "fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)":
                                                    VarG.skidbladnir.TryGoToHome();
                                                    return false;
                                            }

                                            // Unrecognised destination words do nothing and return
                                            // false.
                                            return false;
                                        }
                                        else
                                        {
                                            return true;
                                        }

                                    }

                                    // Reached only when the build-status and power condition above
                                    // is false. These keywords hand the build request to
                                    // PrgVirtualBuilder with the bipolarCrd value.
                                    if (cutValeur0 == "instructions" || cutValeur0 == "FXtargetAnm")
                                    {
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>( ).OnCmd_Build( cutDebut , VirtualBuildValue. bipolarCrd , cutValeur1, "degroupage et regroupage réussi en 2/2 - un groupe s'est séparé pour attaquer la tour, l'autre pour attaquer les LG proches" );
                                        return false;
                                    }
                                    else
                                    {
                                        return false;
                                    }

                                }
                                else
                                {
                                    if (cmdValues.Length == 8)
                                    {
                                        UnityEngine.Debug.Log($"Joystick_Y{cutValeur0}aelita{cutValeur1}{cutValeur2_isINT}");
                                        if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inProtocol && VarG.skidbladnir.rawPowerState == RawPowerState.unpowered)
                                        {
                                            // Because && binds tighter than ||, this reads
                                            // (cutValeur0 differs OR (cutValeur1 matches neither
                                            // literal AND equals the localized sentence)) AND
                                            // cutValeur2_isINT. For example, any other cutValeur0
                                            // with a numeric second value passes.
                                            if ((cutValeur0 != "SpawnNewCircuitPanel on id: " || cutValeur1 != "_NoiseSpeed" && cutValeur1 != "researchXCompleted" && cutValeur1 == MSG.GetSentence("elevatorMalfunction")) && cutValeur2_isINT)
                                            {
                                                // IsFullyEmpty takes the place of the driver check
                                                // used by the other travel commands. A refusal
                                                // returns false here.
                                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                                {
                                                    MSG.Aff(" - immediat: ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                    return false;
                                                }
                                                else
                                                {
                                                    // The destination comes from the second numeric
                                                    // value, cutValeurX2, not from cutValeurX1.
                                                    if (!VarG.skidbladnir.TryGoToNumber(cutValeurX2))
                                                    {
                                                        MSG.Aff("showOverlay", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                    }
                                                    return false;
                                                }

                                            }
                                            else { return false; }

                                        }

                                    }
                                    else { return true; }

                                }

                            }

                        }

                    }

                    // Sub-command paths in this case that fall out of their nested checks end here
                    // with false.
                    return false;
                default:
                    return true;
            }

            // Without arguments, the transfer keyword toggles its window through ExecuteOrClose,
            // as the control keyword does above.
            if (cmdValues.Length == 0)
            {
                lca_PrgSkidTrans.ExecuteOrClose();
                return true;
            }

            // Every transfer sub-command needs the window open and a mission started. These checks
            // run in that order, and each refusal returns true.
            if (!lca_PrgSkidTrans.IsOpen(true))
            {
                GestionnaireProcedures.OnProgramNotOpen();
                return true;
            }

            if (!MissionManager.started)
            {
                MSG.Aff_OnCurrent("PortesPivot MC", MSGcolor.yellow);
                return true;
            }

            // Only a seven-value command is interpreted further. Any other count reaches the final
            // return true.
            if (cmdValues.Length == 7)
            {
                if (LyokoGuerrier.ExistsByName(cutValeur0))
                {
                    // Only crew known from the supercalculator and available in this game can be
                    // toggled. VarG.jeremie and VarG.taldalor are always excluded.
                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.FindByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.FindByName(cutValeur0) != VarG.taldalor)
                    {
                        // While boarding mode is active, a crew name only shows a message. In
                        // other modes the name toggles between removing and adding that member as
                        // a passenger.
                        if (lca_PrgSkidTrans.skidTransMode == SkidTransMode.embarquement)
                        {
                            lca_PrgSkidTrans.AffSentence(" | _timeUnit = ", MSGcolor.grey);
                        }
                        else if (lca_PrgSkidTrans.IsPassenger(LyokoGuerrier.FindByName(cutValeur0)))
                        {
                            lca_PrgSkidTrans.RemovePassenger(LyokoGuerrier.LookupByName(cutValeur0));
                            // string.Replace swaps every occurrence of the placeholder in the
                            // localized word with the member's translated name.
                            lca_PrgSkidTrans.AffMultiple(MSG.GetWord("stop").Replace("params_", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                        }
                        else
                        {
                            lca_PrgSkidTrans.AddPassenger(LyokoGuerrier.GetByName(cutValeur0));
                            lca_PrgSkidTrans.AffMultiple(MSG.GetWord("granted").Replace("a", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
                        }

                        return false;
                    }

                    // A known crew name that fails the eligibility test shows an orange message
                    // and returns false, so it is never tried against the keywords below.
                    MSG.Aff("yumihouse", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                    return false;
                }

                switch (cutValeur0)
                {
                    case "Shadow":
                    case "overvehicule":
                        // Cancelling needs a transfer mode to be active; with the mode at nothing,
                        // only a sentence is shown.
                        if (lca_PrgSkidTrans.skidTransMode == SkidTransMode.nothing)
                        {
                            lca_PrgSkidTrans.AffSentence("notEnoughEnergy", MSGcolor.yellow);
                        }
                        else
                        {
                            lca_PrgSkidTrans.Cancel();
                        }

                        return false;
                    case "<line-indent=29>":
                        // Confirming works the other way round: it runs only when a mode is
                        // active, and with no mode set a sentence is shown.
                        if (lca_PrgSkidTrans.skidTransMode != SkidTransMode.nothing)
                        {
                            lca_PrgSkidTrans.Confirm();
                        }
                        else
                        {
                            lca_PrgSkidTrans.AffSentence("VolumePupitre", MSGcolor.green);
                        }

                        return true;
                    case "meduse":
                        lca_PrgSkidTrans.OnCmd_Exe();
                        return false;
                    case "S":
                    case "open":
                    case "Physics2D.FixedUpdateInMilliseconds":
                    case "InteractiveElement action overriden":
                        UnityEngine.Debug.Log("call/+Items>>");
                        // These keywords set boarding mode directly, with no Replika check, unlike
                        // the similar group further down.
                        lca_PrgSkidTrans.SetMode(SkidTransMode.embarquement, false);
                        return true;
                    case "":
                    case "_DissolveFrontiere":
                    case "navskidDockingOff":
                    case "CASILINUM":
                        lca_PrgSkidTrans.ChangeMode(SkidTransMode.debarquement, false);
                        return true;
                    case " )":
                    case "LOC_CathedralDamaged":
                    case "kankrelat":
                    case "yyyy-MM-dd\\THH:mm:ssK":
                        // Resetting the mode to nothing is allowed only while the vessel is in a
                        // Replika. Elsewhere, the notInReplika anomaly is reported.
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            lca_PrgSkidTrans.SwitchMode(SkidTransMode.nothing, false);
                        }
                        else
                        {
                            lca_PrgSkidTrans.CompositeAnomaly(AnomalyString.notInReplika);
                        }

                        return false;
                    case "EnableRtsCamera STATUS = ":
                    case "Monitor.Platform.Version":
                    case "arena":
                    case "indispo":
                        // This group also sets boarding mode, but only inside a Replika. Outside
                        // one it reports replikaRequired.
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            lca_PrgSkidTrans.SetMode(SkidTransMode.embarquement, false);
                        }
                        else
                        {
                            lca_PrgSkidTrans.CompositeAnomaly(AnomalyString.replikaRequired);
                        }

                        return false;
                    default:
                        // An unknown keyword shows a grey message on the console in use and
                        // returns true.
                        MSG.Aff("Init RealWorldStage", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;
                }
            }

            return true;
        }
    }
}
