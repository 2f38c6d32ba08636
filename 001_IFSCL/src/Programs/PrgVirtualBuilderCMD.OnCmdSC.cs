/*
 * Parses one console command aimed at the virtual builder program and returns a bool to the
 * caller. It acts only while the current OS is OSTarget.loading and the builder is installed. The
 * first stage runs when VirtualBuild.GetBuildFromCMD recognises the first word: it switches on the
 * second word. Each group of keywords checks IsOpen, submits a value to the builder if the token
 * count matches, or shows a message otherwise; if the builder is closed, a GestionnaireProcedures
 * step runs instead. A second stage handles two fixed first words, which toggle the builder, run
 * min/max, or run two-word subcommands.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LyokoAPI;

namespace IFSCL.Programs
{ 
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// cmdValues is the token array, so cmdValues.Length is the word count every branch tests.
        /// cutDebut is the first word, and cutValeur0 to cutValeur2 are the words after it. The
        /// builder is looked up again through ProgramsF.GetA_SC&lt;PrgVirtualBuilder&gt;() at each
        /// use rather than kept in a local.
        /// </summary>
        public static bool OnCmd_SC(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Both conditions must hold, or nothing else runs and the result is false. For
            // example, with the builder installed but another OS active, the method returns false
            // at once.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.loading || !ProgramsF.GetA_SC<PrgVirtualBuilder>().installed)
                return false;

            // A non-null build for the first word enables the keyword switch. If cutValeur0
            // matches no case, the switch exits without returning, and control falls through to
            // the check on cutDebut below.
            if (VirtualBuild.GetBuildFromCMD(cutDebut) != null && cmdValues.Length >= 0)
            {
                // Each case group passes its own bool to IsOpen. Each group also chooses its own
                // return value for the open and closed paths, so the results are not the same from
                // one group to the next.
                switch (cutValeur0)
                {
                    case "carthage":
                    case "TALDALOR DO REGAIN AP":
                    case ">>>>>>>TargetItself":
                        // This group acts like a toggle. An open builder is closed and the method
                        // returns false. A closed one leads to BrowseInfo, and the method returns
                        // true.
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().CloseWin(true);
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.BrowseInfo();
                            return true;
                        }

                    case "--":
                    case "9":
                    case "elevateur":
                    case "COMBAT - linkedGuide is Null - Stopping battle...":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                        {
                            // Only an exact count of seven tokens submits cutValeur1 as buildCode.
                            // Any other count, such as six, shows the red message instead. Both
                            // cases then return false.
                            if (cmdValues.Length == 7)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "0000");
                            }
                            else
                                MSG.Aff("LWinsideAttackedTower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);

                            return false;
                        }
                        else
                        {
                            // When the builder is closed, the security-code procedure runs instead
                            // of a submission, and this is the only path in the group that returns
                            // true.
                            GestionnaireProcedures.RequestSecurityCode();
                            return true;
                        }

                    case "OnClickSkidPanel":
                    case "VirtualCom3D":
                    case "targetNotSpecified":
                    case "New Current Step: ":
                    case "removeVirtualisationSickness":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                        {
                            // An exact count of four tokens submits cutValeur1 as structure
                            // through TrySubmitValee. That method is separate from TrySubmitValue
                            // and is kept as named.
                            if (cmdValues.Length == 4)
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValee(cutDebut, VirtualBuildValue.structure, cutValeur1, "sauf qu'on fait pas un random si on est dans carthage, car le perso, si c'en est un (apparaitra n'imp)");
                            else
                                MSG.Aff("autosaveCustom", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            // This group returns true whether the submission ran or the grey
                            // message was shown. It returns false only on the closed path.
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.RequestSopInSkid();
                            return false;
                        }

                    case " ":
                    case " overrideSearch => false":
                    case "CheckCdActionEnds => End | currentCdAction = ":
                    case "whimbrel":
                    case "_BaseMap":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                        {
                            // Six tokens submits cutValeur1 to the bipolarCrd slot. Every outcome
                            // in this group, open or closed, returns false.
                            if (cmdValues.Length == 6)
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "yellow");
                            else
                                MSG.AffMultiple("Waiting for endFadeIn", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);

                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.ShowEndScene();
                            return false;
                        }

                    case "IN DESTRUCTION":
                    case "cd_remoteSc":
                    case "IntroVideoScene":
                    case "tunnelSector":
                    case "vcam_FPS":
                    case "manqueEnergieProgOFF":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                        {
                            // Three tokens sends cutValeur1 through SubmitBoolValue rather than
                            // TrySubmitValue, again into bipolarCrd.
                            if (cmdValues.Length == 3)
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitBoolValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "true");
                            else
                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);

                            // The open path returns true even when the token count is wrong and
                            // only the message appears.
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.ConfirmStopStartingSequence();
                            return false;
                        }

                    case "skidbladnir":
                    case "GetOut_SeaVehicle":
                    case "skidCheckIfLockOpen | check input, rawLocked status is : ":
                    case "FocusNext: new : ":
                    case "OnOpenStarted Lecteur ":
                    case "ActivateSingleTokenObject":
                    case "NEW_objectifRead":
                    case "pictureStatic_translatedText":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                        {
                            // This log records the token count and cutValeur1 before the count is
                            // checked, so commands with the wrong count are logged too.
                            Debug.Log("cryptoStarted" + cmdValues.Length + "shutdown" + cutValeur1);
                            // Four tokens queues the value with QueueSubmitValue instead of
                            // submitting it at once. Every path in this group returns true.
                            if (cmdValues.Length == 4)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().QueueSubmitValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "TeleportToObject");
                            }
                            else
                                MSG.Aff("keyboardInput_Up", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);

                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.RebootEnhancer();
                            return true;
                        }

                    case "calculationInProgress":
                    case "[X]":
                    case "mystericeSantuaryCloseGO":
                    case "URL_planCodeSession":
                    case "evirt":
                    case "scanCamAlphaAnim":
                    case "not playing ":
                    case "scGoTower":
                    case "<color=orange>RAZ_STEP_4</color>":
                    case "\nLOGIN: ":
                    case "pause":
                    case "mystericeSantuaryCloseInit":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                        {
                            // This is the only group that uses cutValeur2. It needs exactly five
                            // tokens, and both following words are logged and then passed to
                            // TrySubmitValee as buildCode.
                            if (cmdValues.Length == 5)
                            {
                                Debug.Log("_DissolveAmount" + cutValeur1 + "journalfranz" + cutValeur2);
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValee(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else
                                MSG.AffMultiple("UNLOAD SCENE ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);

                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.ConfirmStopStartingSequence();
                            return false;
                        }
                }
            }

            // This stage is reached only when no case above returned. That happens when
            // GetBuildFromCMD gave null or when cutValeur0 matched no case.
            if (cutDebut == "skid instance cannot be found" || cutDebut == "enterSecurityDisk")
            {
                // If this story constant evaluates true, a thought bubble is shown and the method
                // returns true before any builder action.
                if (StoryConstantList.GetConstantOfType(StoryConstantType.socialEncourageLocked).Evaluate())
                {
                    BubbleThoughtManager.ShowOneLineBubble(BubbleT.OLEnterVWInterrupt, "\n", "\n");
                    return true;
                }

                // A bare command of one token goes straight to ExecuteOrClose, without the IsOpen
                // check used by the longer forms.
                if (cmdValues.Length == 1)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                else
                {
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                    {
                        // OnCmd_MinMax gets the first chance at the word and the token count. If
                        // it reports true, the method returns false without trying the
                        // subcommands.
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) return false;

                        // Only commands of exactly two tokens reach the subcommand switch. Longer
                        // commands that OnCmd_MinMax does not claim fall through to the final
                        // false.
                        if (cmdValues.Length == 2)
                        {
                            Debug.Log("MiniWindow_ReceiveInfoPrefab");
                            switch (cutValeur0)
                            {
                                case "couldn't catch save story info":
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Clear();
                                    return false;
                                case "NEW_savePlayer ":
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                                    return false;
                                case "\n[W1]program data_division implicit none":
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                                    return false;
                                case "codeglyphLoaded":
                                case "elementTerritoire":
                                case "NEW_creditsDataRead":
                                case "verdin":
                                case "u":
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                                    return false;
                                case "dataBeingRetrieved":
                                case "REBOOT ENHANCER":
                                    {
                                        // The maze manager's translated name is used as the build
                                        // name here, not cutDebut.
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.structure, "after appear ", "origin");
                                        // A second submission, to bipolarCrd with the maze
                                        // manager's buildCode, happens only when the builder's
                                        // latestBuildModified equals VarG.garageSkid.
                                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                                        {
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "<line-indent=29>");
                                        }
                                    }

                                    return true;
                                case "bluebird":
                                case "skidWaitForEnergyInput":
                                case "playedCycle":
                                case "cloneScan":
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
                                    return false;
                                default:
                                    // Any other non-empty word is queued as a build name and
                                    // returns true. An empty word breaks out and ends with false.
                                    if (cutValeur0 != "")
                                    {
                                        // The bipolarCrd slot is chosen only when the word
                                        // contains the first substring and neither of the other
                                        // two. Every other word, including one that contains all
                                        // three, is queued to the energy slot.
                                        if (cutValeur0.Contains("carteGraphVirt_appearDevirt") == true && cutValeur0.Contains("imHeadingToX") == false && cutValeur0.Contains("GenerateStepAndCTList") == false)
                                        {
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().QueueSubmitValue(cutValeur0, VirtualBuildValue.bipolarCrd, "jerémie", "_content");
                                        }
                                        else
                                        {
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().QueueSubmitValue(cutValeur0, VirtualBuildValue.energy, "WaitAFrame", "LOC_CorridorNeural");
                                        }
                                        return true;
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // This is the closed-builder path for commands of two or more tokens, and
                        // it returns false after the procedure.
                        GestionnaireProcedures.RebootEnhancer();
                        return false;
                    }
                }
            }

            // Every path that no branch returned from ends here: an unmatched first word, an empty
            // subcommand, or a word count that no branch accepts.
            return false;
        }

    }
}
