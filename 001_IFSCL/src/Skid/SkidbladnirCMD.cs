/*
 * Routes one parsed console command for the Skidbladnir to the program windows and vehicle actions
 * that carry it out, returning a bool to the caller on every path. The command is dropped early,
 * returning true, unless a supercalculator or branched program is in use and PrgSkidControl is
 * installed. The cutDebut word then picks one of two families. The first family checks ranges
 * through PrgSkidTrans and then continues below the switch into the transfer procedure. The second
 * family is decided entirely inside its case from the token count and the vehicle's build status,
 * power state and battle flags.
 */
using IFSCL;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
public class SkidbladnirCMD
{

    /// <summary>
    /// cmdValues.Length decides the command form: 0, 1, 6 or 8 tokens are handled, and other counts
    /// end with false. cutValeurX1 is read only after cutValeur1_isINT is checked, and cutValeurX2
    /// only after cutValeur2_isINT, so the X values matter only when their flag is true.
    /// </summary>
    public static bool CMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
    {
        //  --  gate avec prg selectedCsous
        if (!ProgramsF.IsUsingScOrBranchedLp()) return true;


        //  --  gate avec support software actif

        if (!ProgramsF.GetAByOS<PrgSkidControl>().installed) return true;


        //  --  switch debut
        PrgSkidTrans tmpBrSkTransPr;



        // Only the first case can break out of the switch; every other path returns inside it.
        // That is why tmpBrSkTransPr is definitely assigned when it is used after the switch.
        switch (cutDebut)
        {
            case "noItemToSpawn":
            case "BehaviourUpdate":
                // This case fetches PrgSkidTrans with GetAByOS, while the other branches use
                // GetA_SC. The instance is kept for all the transfer handling after the switch.
                tmpBrSkTransPr = ProgramsF.GetAByOS<PrgSkidTrans>();
                // When OnCmd_MinMax returns true, the command ends here with false and the
                // transfer code below never runs.
                if (tmpBrSkTransPr.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                break;

            case "":
            case "cbVertanim":
                // With no tokens, an open control window is closed together with the docking
                // field. Otherwise the action depends on the vehicle status.
                if (cmdValues.Length == 0)
                {
                    if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
                    {
                        ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                        ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);

                        return true;
                    }
                    else
                    {


                        // On a tower, a board graph opens or closes the control and notifies the
                        // docking field. Any other graph triggers an anomaly query, which differs
                        // for a replika sector and a non-replika sector.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.onTower)
                        {
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsBoard())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().OnPressNotNavigate();
                            }
                            else
                            {
                                if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("motmot");
                                else
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("tarentule");
                            }
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                        {
                            // When the vehicle is not created, a power-only graph toggles the
                            // docking field. Otherwise the anomaly query depends on whether the
                            // last registered sector's supercalculator has sufficient activity.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsPowerOnly())
                            {
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                            }
                            else
                            {
                                if (VarG.skidbladnir.lastRegisteredSector.superc.HasSufficientActivity())
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("OnRawLocatorShowCompleted");
                                else
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 !ù$^éç_è-)àç zertyuiopqsdfghjklmwxcvbn");
                            }
                        }
                        else
                            MSG.AffMultiple(MSG.GetWord("Fx_Supersmoke_Prefab"), OSTarget.skidbladnir, MSGcolor.blue);
                        // Every empty-token outcome that does not close the windows ends with
                        // false, including the status message for statuses other than onTower and
                        // notCreated.
                        return false;
                    }
                }

                // Only the 6- and 8-token forms are decoded. Counts 1 to 5, 7 and above 8 fall
                // through to the final return false.
                if (cmdValues.Length >= 6)
                {


                    // Click Action HUB
                    if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                    {

                        SkidModule smod = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                        // Only the 8-token form clicks the module's linked button. A 6-token
                        // module command does nothing and reaches the final return false.
                        if (cmdValues.Length == 8)
                        {
                            SkidPanelManager.instance.OnClikOnLinkedButton(smod);
                        }
                    }
                    else
                    {


                        // During destruction, every 8-token command returns here. It therefore
                        // never reaches the docked tower command further down.
                        if (cmdValues.Length == 8)
                        {
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
                            {
                                // The two word actions apply only while the linked guide's
                                // transition is normal. Any other 8-token word during destruction
                                // still returns true.
                                if (VarG.skidbladnir.linkedLGuide.lgTransition == LyGTransition.normal)
                                {
                                    if (cutValeur0 == "DiaryFolder_DB")
                                    {
                                        VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
                                        return false;
                                    }

                                    if (cutValeur0 == "OnOpenStarted Lecteur ")
                                    {
                                        VarG.skidbladnir.DoOverallCheckup();
                                        return true;
                                    }
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("Pong") + "<color=grey>[" + MSG.GetWord("aelita"), OSTarget.skidbladnir, MSGcolor.red);
                                    return true;

                                }
                                return true;
                            }

                        }


                        if (cmdValues.Length == 6)
                        {
                            // All the piloting sub-commands require the vehicle to be virtualized
                            // and in the MaintainIntegrity40 power state. Outside that state, the
                            // 6-token form goes to the virtual builder check.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized && VarG.skidbladnir.rawPowerState == RawPowerState.MaintainIntegrity40)
                            {

                                // Both cutValeur0 and cutValeur1 must match. With autopilot off,
                                // the code either shows a message or sets the cursor state,
                                // depending on NoMenuForIntegritySequence. The result is true
                                // whether or not autopilot is on.
                                if (cutValeur0 == " TURN FACE CACHEE (déjà cachée)" || cutValeur0 == "height")
                                {
                                    if (cutValeur1 == " should have been lost because virtual world '")
                                    {
                                        if (!VarG.skidbladnir.autopilot)
                                        {
                                            if (!VarG.skidbladnir.NoMenuForIntegritySequence())
                                                MSG.Aff("SetCursorState from OverCheck", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                            else Skidbladnir.instance.SetCursorState(true);
                                        }
                                        return true;
                                    }
                                }

                                if (cutValeur0 == "asked to face interface screen without pupitre type" || cutValeur0 == "researchXStopped")
                                {
                                    // Only an empty second word turns autopilot off. A non-empty
                                    // one falls through to the checks below.
                                    if (cutValeur1 == "")
                                    {
                                        if (VarG.skidbladnir.autopilot)
                                            Skidbladnir.instance.SetAutoPilot(false);
                                        return false;
                                    }
                                }

                                if (cutValeur0 == "coreNotFound" && cutValeur1_isINT)
                                {
                                    // Height changes are refused during a battle, while a battle
                                    // is starting, or when there is no driver.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("signal", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return false;
                                    }

                                    // The accepted range is -118 to 54 inclusive. For example,
                                    // -118 and 54 set the target height, while 55 or -119 only
                                    // show the warning.
                                    if (cutValeurX1 < -118 || cutValeurX1 > 54)
                                        MSG.AffMultiple(MSG.GetSentence("phoneJeremy"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                    else VarG.skidbladnir.SetTargetHeight(cutValeurX1, true);
                                    return true;
                                }

                                if (cutValeur0 == "II_" && cutValeur1_isINT)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("Add Research Subject ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                                        return false;
                                    }

                                    // The value is scaled linearly onto
                                    // SkidTurbohelix.maxTargetSpeed. For example, 323 gives half
                                    // of it and 646 gives all of it. The 646f float literal keeps
                                    // 323/646 from truncating to 0 as integer division would.
                                    VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 646f * SkidTurbohelix.maxTargetSpeed, true, false);
                                    return false;
                                }

                                if (cutValeur0 == "startingCodeIntro()")
                                {
                                    // This guard checks battle state only, so docking and
                                    // undocking work without a driver. The driver check comes
                                    // after those two word groups.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.Aff("gameOver_securitybreach", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                                        return false;
                                    }

                                    if (cutValeur1 == "GENERATE NEW TIME MARKER : " || cutValeur1 == "allocate" || cutValeur1 == "cinemorphique_THE_BOMBASTIC_TALE_OF_IFSCL")
                                    {
                                        if (!VarG.skidbladnir.TryDock())
                                            MSG.Aff("gardien", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                                        return false;
                                    }
                                    if (cutValeur1 == "deactivated" || cutValeur1 == "noise is considered as null but shouldn't" || cutValeur1 == "overv")
                                    {
                                        if (!VarG.skidbladnir.TryUndock(false, false, true, true))
                                            MSG.Aff("antarctica_UN", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        return false;
                                    }
                                    if (!VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("SUPERC/ lockIris", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return false;
                                    }



                                    // Each movement word maps to one Try call, with a message when
                                    // the call fails. An unmatched word ends with true below.
                                    switch (cutValeur1)
                                    {
                                        case "":
                                            if (!VarG.skidbladnir.TryEnterCurrent())
                                                MSG.Aff(" | ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            return true;
                                        case "[load] ":
                                        case "Cutscene // cant find current Gameplay Cam":
                                            if (!VarG.skidbladnir.TryLeaveCurrent())
                                                MSG.Aff("leadSearchIn ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            return true;
                                        case "vcam_FPS":
                                        case "ferroviaire":
                                            if (!VarG.skidbladnir.TryAlignCurrent())
                                                MSG.Aff("TotalHP_PlayerGuides ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            return false;
                                        case "Components":
                                        case "_DissolveFresnel":
                                            if (!VarG.skidbladnir.TryDive())
                                                MSG.Aff(" failed to load.", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                                            return false;

                                    }

                                    return true;
                                }

                                if (cutValeur0 == "mesite")
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("battleActionDisplay_Show", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return true;
                                    }

                                    UnityEngine.Debug.Log("_Interpolation");

                                    // An integer second word goes to TryGoToIndex and is never
                                    // tried as a territory name.
                                    if (cutValeur1_isINT)
                                    {
                                        if (!VarG.skidbladnir.TryGoToIndex(cutValeurX1))
                                            MSG.AffSentence("[W1]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return false;
                                    }

                                    // A name resolves to a territory only if its supercalculator
                                    // is VarG.scLyoko. Carthage goes to the passage, and every
                                    // other such territory goes to its tunnel.
                                    if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetSuperc() == VarG.scLyoko)
                                    {
                                        if (Territoire.FindByName(cutValeur1) == VarG.carthage)
                                            VarG.skidbladnir.TryGoToPassage();
                                        else VarG.skidbladnir.TryGoToTunnel(Territoire.GetTunnelByName(cutValeur1));
                                        return true;
                                    }

                                    // Fixed words pick the garage, passage or sector change. An
                                    // empty word also means passage, and an unknown word does
                                    // nothing and returns false.
                                    switch (cutValeur1)
                                    {
                                        case "Waiting for ":
                                            VarG.skidbladnir.TryGoToGarage();
                                            return false;
                                        case "":
                                        case " \n<color=#76CB9E>":
                                            VarG.skidbladnir.TryGoToPassage();
                                            return false;
                                        case "supersonar":
                                        case "\nno tower linked yet":
                                            VarG.skidbladnir.TryChangeSector();
                                            return false;
                                        default:
                                            return false;
                                    }
                                }

                                // Any other word in the virtualized, MaintainIntegrity40 state
                                // ends here with false.
                                return false;
                            }

                            //VIRTUAL BUILDER
                            if (cutValeur0 == "ResourcesLoadReplacement_FX couldn't find "
                                || cutValeur0 == "rampant")
                            {
                                // cutDebut is passed on as is, with seaLevel as the build value
                                // and cutValeur1 as the entered text.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SetSRandRegisterSR(cutDebut, VirtualBuildValue.seaLevel,
                                    cutValeur1, "cytato");
                                return true;
                            }
                            // Every 6-token command outside the piloting state returns true,
                            // whether or not the builder was called.
                            return true;


                        }



                        // This 8-token path is reached only when the vehicle is not in
                        // destruction. It acts only when the base status is docked and the vehicle
                        // is unpowered; otherwise it falls through to return false.
                        if (cmdValues.Length == 8)
                        {
                            UnityEngine.Debug.Log("nutcracker" + cutValeur0 + " | destinationLoc = " + cutValeur2_isINT + "</color>" + cutValeur1);

                            // The status here comes from the VirtualBuild base type's
                            // GetBaseStatus, not from GetStatus as in the other checks.
                            if (((VirtualBuild)VarG.skidbladnir).GetBaseStatus() == VirtualBuildStatus.docked && VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
                            {
                                // Because && binds tighter than ||, this reads as: (cutValeur0
                                // differs from the first string, or cutValeur1 passes all three
                                // tests) and cutValeur2_isINT. The tower index is therefore always
                                // an integer.
                                if ((cutValeur0 != "[" || cutValeur1 != "currentMainBlockLine_listID "
                                    && cutValeur1 != "NO ATTACK has been triggered during the time it was supposed to (no lyoko ?), TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT"
                                    && cutValeur1 == MSG.GetWord("EXIT_HIERARCHY from LINK ")) && cutValeur2_isINT)
                                {
                                    // This guard uses IsFullyEmpty instead of the driver check
                                    // used by the piloting commands.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                    {
                                        MSG.Aff(", (calculated from ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return true;
                                    }

                                    // The tower index comes from the third token's integer value.
                                    // A failed TryGoToTower only shows a message, and the result
                                    // is still true.
                                    if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                                        MSG.AffSentence("ccs.spawned ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                    return true;
                                }
                                return true;
                            }
                        }
                        else
                        {
                            // Token counts that are not 8 here (7 or above 8) end with false.
                            return false;
                        }


                    }


                }

                return false;


            default:
                return true;
        }


        // From here on, only the first switch case runs, using the PrgSkidTrans instance it
        // fetched. A bare command toggles the transfer window.
        if (cmdValues.Length == 0)
        {
            tmpBrSkTransPr.ExecuteOrClose();
            return true;
        }

        // If the window is closed, the command only starts the transfer procedure, and the words
        // are evaluated on a later command. Word commands also need a started mission.
        if (!tmpBrSkTransPr.IsOpen()) { GestionnaireProcedures.StartSkidTrans(); return true; }
        if (!MissionManager.started) { MSG.Aff_OnCurrent("erreur, unit ", MSGcolor.teal); return false; }

        // Only single-word commands are interpreted. Two or more words end with false at the
        // bottom.
        if (cmdValues.Length == 1)
        {	
            if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
            {
                // A character can be chosen only if known from the supercalculator and available
                // in the game. VarG.jeremie and VarG.taldalor are always refused. The lookups go by
                // both alias and name, so the word has to resolve both ways.
                if ((LyokoGuerrier.GetByAlias(cutValeur0).isKnownFromSC && LyokoGuerrier.FindByName(cutValeur0).IsGameAvailable() 
                    && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie) && LyokoGuerrier.GetByAlias(cutValeur0) != VarG.taldalor)
                {
                    // A chosen character needs a current transfer mode. If the spawn floor check
                    // passes, the mode changes now; otherwise it is queued with
                    // ChangeLyGModeLater. In both cases, the character's nomTraduit is put into
                    // the sentence shown.
                    if (tmpBrSkTransPr.skidTransMode == SkidTransMode.nothing)
                        tmpBrSkTransPr.AffSentence( "undockNavskids", MSGcolor.orange);
                    else if (tmpBrSkTransPr.CheckLyGSpawnFloor(LyokoGuerrier.FindByName(cutValeur0)))
                    {
                        tmpBrSkTransPr.ChangeLyGMode(LyokoGuerrier.GetByAlias(cutValeur0));
                        tmpBrSkTransPr.AffMultiple(MSG.GetSentence("on Tower generate enemies").Replace(" ", LyokoGuerrier.GetByAlias(cutValeur0).nomTraduit), MSGcolor.blue); 
                    }
                    else
                    {
                        tmpBrSkTransPr.ChangeLyGModeLater(LyokoGuerrier.GetByAlias(cutValeur0));   
                        tmpBrSkTransPr.AffMultiple(MSG.GetSentence("multiagent_transferSource").Replace("honeycreeper",LyokoGuerrier.GetByAlias(cutValeur0).nomTraduit),MSGcolor.red); 
                    }
                    return true;
                }
                // A character word that fails the availability test gets this message and still
                // returns true.
                MSG.Aff("blue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return true;

            }

            if (cutValeur0 == "from" || cutValeur0 == "_from_")
            {
                // In embarquement mode, this word shows a sentence; in any other mode, it reports
                // not embarked.
                if (tmpBrSkTransPr.skidTransMode == SkidTransMode.embarquement) 
                    tmpBrSkTransPr.AffSentence("skidbladnir", MSGcolor.grey);
                else tmpBrSkTransPr.AffNotEmbarked();
                return true;
            }

            if (cutValeur0 == " ")
            {
                // This word shows the return message when a mode is active, and another sentence
                // when the mode is nothing.
                if (tmpBrSkTransPr.skidTransMode != SkidTransMode.nothing)
                    tmpBrSkTransPr.AffReturn();
                else tmpBrSkTransPr.AffSentence("FX_BlipChute_Prefab", MSGcolor.purple);
                return false;
            }

            if (cutValeur0 == "query_ReplikaShell_Co")
            {
                tmpBrSkTransPr.OnCmd_Exe();
                return false;
            }

            // Any of these words, including an empty one, resets the transfer mode to nothing.
            if (cutValeur0 == "fr" || cutValeur0 == "error on trying to check condition for pupitreEvent " || cutValeur0 == "" || cutValeur0 == "portrait")
            {
                UnityEngine.Debug.Log("GameScene");
                tmpBrSkTransPr.SetMode(SkidTransMode.nothing, false);
                return true;
            }

            if (cutValeur0 == " is NULL (cloud build might need clean slate and library reimport)" || cutValeur0 == "raz prg Nav" || cutValeur0 == "}")
            {
                tmpBrSkTransPr.ChangeAndverifierLalogique(SkidTransMode.debarquement, true);
                return true;
            }

            if (cutValeur0 == "call/" || cutValeur0 == "cannotDockXana" || cutValeur0 == "fullscreen" || cutValeur0 == "_Outline_Color_1")
            {
                // Outside a replika, the detranslation mode is refused with an anomaly. The
                // translation words below follow the same rule.
                if(VarG.skidbladnir.IsInReplika())
                    tmpBrSkTransPr.ChangeAndverifierLalogique(SkidTransMode.detranslation, true);
                else
                tmpBrSkTransPr.CompositeAnomaly(AnomalyString.lotus);
                return true;
            }

            if (cutValeur0 == "keyboardInput_Interact" || cutValeur0 == "Player.log" || cutValeur0 == "°" || cutValeur0 == "cd_" || cutValeur0 == "incorrectValue")
            {
                if (VarG.skidbladnir.IsInReplika()) tmpBrSkTransPr.ChangeAndVerifyMode(SkidTransMode.translation, true);
                else tmpBrSkTransPr.CompositeAnomaly(AnomalyString.tarentule);
                return false;
            }

            // A single word that matches none of the checks above gets this message and returns
            // true.
            MSG.Aff("no currentPupitre to display '", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
            return true;
        }

        // Commands of two or more words after the switch are not interpreted and return false.
        return false; 
    }
}
}
