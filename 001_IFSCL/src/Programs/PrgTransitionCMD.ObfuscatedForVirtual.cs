/*
 * Handles one command for the PrgTransition program while the console is on the virtual OS.
 * Control passes three filters first: the current OS, a fixed list of accepted cutDebut words, and
 * global guards on the transfer bar and a story constant. An else-if chain then picks a branch by
 * cutDebut and, inside it, by cmdValues.Length and the pre-split cutValeur strings with their
 * integer forms. Branches either drive the PrgTransition instance fetched from ProgramsF (starting
 * it through Execution, switching its upper tab, setting a target, scanning, editing the revirt
 * and devirt lists) or hand off to DiffVirtManager, GestionnaireProcedures, PrgAnomaly and MSG.
 * Shared state read along the way includes the static scanInProgress, virtInProgress and
 * revirtInProgress flags on PrgTransition and the VarG lists scanliste, revirtliste and
 * devirtliste.
 */
using UnityEngine;
using UnityEngine.Video;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {

        /// <summary>
        /// cmdValues is read only for its Length. Every value test uses the strings cutValeur0 to
        /// cutValeur2, their _isINT flags and the parsed integers cutValeurX0 to cutValeurX3, all
        /// prepared by the caller. No string is passed for a fourth value, only cutValeur3_isINT
        /// and cutValeurX3, which the free-coordinate form of the "(Clone)" branch reads. Branches
        /// test exact counts, so the same words with one value more or fewer reach a different
        /// sub-branch or the fallback message of that branch.
        /// </summary>
        public static bool __BB_OBFUSCATOR_14(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {

            // When another OS is active, the method returns true at once, before any guard,
            // message or program lookup runs.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtual_)
                return true;

            // String != in C# compares ordinally and is case-sensitive, so leading and trailing
            // spaces count: " B" is accepted here but "B" is not. Any cutDebut outside this list
            // leaves with true and no side effect.
            if (cutDebut != "OnMouseExitRaycast " && cutDebut != "spoonbill" && cutDebut != " B" && cutDebut != "GAME SCENE WAITING FOR LOAD - wait for loadingScene to be active" && cutDebut != "VolumeMusicGroup_NoContextual" && cutDebut != "auto" && cutDebut != "goingToSea" && cutDebut != "deja" && cutDebut != "grackle" && cutDebut != "lyoko" && cutDebut != "hamerkop" && cutDebut != "crdbipolar" && cutDebut != "megatank" && cutDebut != "yellow" && cutDebut != "fpsVCam not found" && cutDebut != "/" && cutDebut != "CreateMonsters_TYPE2" && cutDebut != "tarentule" && cutDebut != "fifthsector")
                return true;

            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.__BB_OBFUSCATOR_21();
                return true;
            }
            if (StoryConstantREF.__BB_OBFUSCATOR_84(StoryConstantType.virtuals_FirstUnblock).__BB_OBFUSCATOR_82())
            {
                PrgAnomaly.__BB_OBFUSCATOR_30(AnomalyString.NoIDinSC, OSTarget.virtual_);
                return false;
            }

            // Fetched once and shared by the branches below. The scanner helpers in the "(Clone)"
            // branch receive it by ref, so they are able to replace this local.
            PrgTransition _action = ProgramsF.GetA_SC<PrgTransition>();

            if (cutDebut == "totalSave" || cutDebut == "objDesactiveTour")
            {
                // When OnCmd_MinMax handles cutValeur0 for this count, it returns true and the
                // command ends here with false.
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return false;

                // With no values the program is run or closed through ExecuteOrClose. Two or three
                // values use the sub-branches below, and any other count drops to the false after
                // them.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length == 2 || cmdValues.Length == 3)
                {
                    if (cmdValues.Length == 2 && LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().__BB_OBFUSCATOR_70(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                        }
                    }
                    else if (cutValeur0 == "OfferEndDemo" && !StoryConstantList.__BB_OBFUSCATOR_2(StoryConstantType.development_offerEndDemoDone).__BB_OBFUSCATOR_18())
                    {
                        if (DiffVirtManager.__BB_OBFUSCATOR_32())
                        {
                            MSG.__BB_OBFUSCATOR_90("locateDESCR", OSTarget.virtual_, MSGcolor.blue);
                            return true;
                        }
                        if (cmdValues.Length == 2)
                        {
                            DiffVirtManager.__BB_OBFUSCATOR_29();
                            return false;
                        }
                        else if (cmdValues.Length == 3)
                        {
                            if (cutValeur1 == "hopper3D_sphere")
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_45();
                                return true;
                            }
                            else if (cutValeur1 == "locateDESCR")
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_35();
                                return true;
                            }
                            else if (cutValeur1_isINT)
                            {
                                // cutValeurX1 is used only when cutValeur1_isINT is set. For a
                                // cutValeur1 of "12", the call receives 12 and the command returns
                                // true.
                                DiffVirtManager.__BB_OBFUSCATOR_51(cutValeurX1);
                                return true;
                            }
                            else if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.AddLG(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1));
                                return false;
                            }
                        }
                        // Reached when three values were given and cutValeur1 matched none of the
                        // forms above. It shows a grey message on the current OS and returns
                        // false.
                        MSG.__BB_OBFUSCATOR_17("Mmater", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return false;
                    }
                }

                // Counts other than zero, two and three end here, together with two- or
                // three-value commands that matched neither sub-branch.
                return false;
            }

            else if (cutDebut == "adnFrontiere" && !StoryConstantList.__BB_OBFUSCATOR_42(StoryConstantType.xanaDiscovered).__BB_OBFUSCATOR_59())
            {
                // Entered for cutDebut "adnFrontiere" only while the xanaDiscovered check is
                // false. When that check is true, the chain moves on to the DiffVirtManager test
                // below instead of stopping.
                if (cmdValues.Length == 0)
                {
                    DiffVirtManager.__BB_OBFUSCATOR_11();
                    return false;
                }
                else if (cmdValues.Length == 7)
                {
                    // Seven values select by cutValeur0 in order: two literal keys, an integer
                    // passed as cutValeurX0, then a known warrior. Anything else, and any count
                    // other than zero or seven, reaches the blue message below and returns true.
                    if (cutValeur0 == "fenlerenRunningWarning")
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_66();
                        return true;
                    }
                    if (cutValeur0 == "Memory.MonoUsedSizeInBytes")
                    {
                        DiffVirtManager.OnCmd_Exe();
                        return false;
                    }

                    if (cutValeur0_isINT)
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_8(cutValeurX0);
                        return true;
                    }
                    // IsLyokoGuerrier and GetByName both run on the same name. The && keeps
                    // GetByName from running for names that are not recognized.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC == true)
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_62(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
                        return false;
                    }
                }
                MSG.__BB_OBFUSCATOR_59("[Titles_virtualshell]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return true;
            }
            else if (DiffVirtManager.__BB_OBFUSCATOR_61())
            {
                MSG.__BB_OBFUSCATOR_90("exe", OSTarget.virtual_, MSGcolor.red);
                return true;
            }
            else if (cutDebut == "(Clone)")
            {
                // The guards run in this order: a scan in progress blocks with true, then a revirt
                // in progress blocks with false. Both run before the value count is read.
                if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("blue", OSTarget.real_, MSGcolor.yellow);
                    return true;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("IS PRINCIPAL", OSTarget.virtual_, MSGcolor.grey);
                    return false;
                }
                if (cmdValues.Length == 0)
                {
                    // With no values the command toggles the program. An open program switches to
                    // the tab returned for UpperTabType.devirt. A closed one has the none tab set
                    // to force on opening and is then started with Execution(true, false).
                    if (_action.IsOpen(false))
                    {
                        _action.SetUpperTabType(_action.graph.upperTabManager.__BB_OBFUSCATOR_14(UpperTabType.devirt, " - ", true), false);
                    }
                    else
                    {
                        _action.SetForceTransTab_OnOpening(UpperTabType.none, "creeper");
                        _action.Execution(true, false);
                    }
                    return false;
                }

                else if (!_action.IsOpen(false))
                {
                    // Every later form needs the program open. Otherwise
                    // GestionnaireProcedures.transition reports it and false is returned.
                    GestionnaireProcedures.transition.__BB_OBFUSCATOR_12();
                    return false;
                }
                else if (cmdValues.Length == 6)
                {
                    // For six values, OnCmd_MinMax is tried first and ends the command with true
                    // when it handles cutValeur0.
                    if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        return true;

                    // A cutValeur0 that matches neither case breaks out of the switch and carries
                    // on to the checks below; it is not rejected here.
                    switch (cutValeur0)
                    {
                        case "REBOOT/ CloseDo = ":
                            _action.OnCmd_Stop();
                            return false;

                        case "xSavedYouTime":
                            _action.OnCmd_Exe();
                            return true;

                        default: break;
                    }
                }

                // The target form needs cutValeur0 "descendreT" and any cutValeur1 other than
                // "showBorder". With eight values, cutValeur1 is matched against targets in order:
                // a carthage sector, the skidbladnir, a warrior, skidbladnir keys, the vmap tower,
                // the three scanner programs, then a yellow fallback.
                if (cutValeur0 == "descendreT" && cutValeur1 != "showBorder")
                {
                    if (cmdValues.Length == 8)
                    {
                        if (VarG.carthage.__BB_OBFUSCATOR_7(cutValeur1) && VarG.otherData.carthageDiscovered == true)
                        {
                            // Carthage is accepted only after VarG.otherData.carthageDiscovered is
                            // set. The coordinates are fixed, and the final argument is false,
                            // where the free-coordinate form below passes true.
                            _action.SetVirtCRD_secteurXYZ(cutValeur1, 1494f, 890f, 40f, false); return true;
                        }
                        else if (cutValeur1 == "_DissolveColor" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.__BB_OBFUSCATOR_93())
                        {
                            _action.SetVirtCRD_secteurXYZ(cutValeur1, 1719f, 1596f, 431f, false); return true;
                        }
                        else if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).isKnownFromSC)
                        {
                            // A warrior that is virtualized and is the one held in
                            // VarG.gardienFonction.capturedLw raises a composite anomaly on the
                            // real OS instead of being targeted. Neither path returns here, so
                            // control reaches the true at the end of the branch.
                            if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1))
                                PrgAnomaly.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("scanners") + "" + MSG.__BB_OBFUSCATOR_43("meduse"), "</color> ", OSTarget.real_);
                            else
                                _action.__BB_OBFUSCATOR_13(cutValeur1);
                        }
                        else if (cutValeur1 == "CreateMonsters_TYPE3" || cutValeur1 == "null" || cutValeur1 == "Pills" || cutValeur1 == "navskidY")
                        {
                            // Before any of these keys is handled, the skidbladnir must pass
                            // IsMater. Otherwise a blue message on the real OS, with the
                            // skidbladnir's translated name replacing a placeholder in a localized
                            // sentence, ends the command with false.
                            if (!VarG.skidbladnir.IsMater())
                            {
                                MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("GetTerritoireDesert") + "- call ENERGIE NEEDER" + MSG.GetSentence("FADEIN ").Replace("OnQuestionBtnClick - look for ", VarG.skidbladnir.GetTranslatedName()), OSTarget.real_, MSGcolor.blue);
                                return false;
                            }
                            if (cutValeur1 == "sensors" || cutValeur1 == "taldalor")
                            {
                                _action.SetVirtCRD_skid();
                                return true;
                            }
                            else if (cutValeur1 == "erreurCoord" || cutValeur1 == "pupitre ")
                            {
                                // With the skidbladnir docked, the tower is found from the
                                // univID_accessibleTower of its linkedLGuide, and that tower's
                                // territory name and per-sector ID become the target. When it is
                                // not docked, a message naming the skidbladnir is shown and
                                // nothing is targeted.
                                if (VarG.skidbladnir.IsDockedToTower())
                                {
                                    Tour tower = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
                                    _action.SetVirtCRD_secteurTour(tower.GetTerritoire().GetNom(), tower.GetDisplayableID_perSector(), false);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("query_DataTunnel_Open") + "holosocle_close" + MSG.GetSentence("bgLoop").Replace("redimensionneIndispo", VarG.skidbladnir.GetTranslatedName()), OSTarget.virtual_, MSGcolor.blue);
                                }
                                return false;
                            }
                        }
                        else if (cutValeur1 == "VirtualShell " && cmdValues.Length == 8)
                        {
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtual_)
                            {
                                MSG.__BB_OBFUSCATOR_90("Fx_VFX_SygnatureManga_Energy_Prefab", _action.osTarget, MSGcolor.green);
                            }
                            else if (Tour.GetVmapTower() != null)
                            {
                                // GetVmapTower is tested for null before use and called again here
                                // rather than stored. The target is that tower's territory name
                                // and per-sector ID.
                                _action.SetVirtCRD_secteurTour(Tour.GetVmapTower().__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_17("open", _action.osTarget, MSGcolor.red);
                            }
                            return true;
                        }
                        else if (cutValeur1 == "NOTFOUND" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                        {
                            // Each scanner form needs its program installed. It hands the scanner,
                            // a string and _action to a helper, and the helper's bool becomes the
                            // result.
                            return __BB_OBFUSCATOR_50(ProgramsF.GetA_SC<PrgSuperscan>(), "", ref _action);
                        }
                        else if (cutValeur1 == "connexionInterface" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                        {
                            return __BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgMonoscan>(), "aelita", ref _action);
                        }
                        else if (cutValeur1 == "emplacement " && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                        {
                            return __BB_OBFUSCATOR_45(ProgramsF.GetA_SC<PrgUltrascan>(), "Première tour utilisée lors de la première virt direct au pif non retrouvée (carthage ou détruite)", ref _action);
                        }
                        else
                        {
                            // A cutValeur1 that matches no target gets a yellow message and true.
                            MSG.Aff("dnaFrontiere", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                    }

                    else if (cutValeur2 != "Speed" && Territoire.__BB_OBFUSCATOR_18(cutValeur1, true, false) && cmdValues.Length <= 5)
                    {
                        if (cmdValues.Length == 0)
                        {
                            MSG.__BB_OBFUSCATOR_17("ok", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                            return true;
                        }
                        else if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
                        {
                            // When the named territory refuses CanBeTargetedForVirt, a red message
                            // built from two localized words ends the command with true.
                            MSG.AffMultiple(MSG.GetWord("UpdateVmapModel_DoHighlightOff") + "vcam_FPS" + MSG.GetWord("vCam_shotEnd"), OSTarget.virtual_, MSGcolor.red);
                            return true;
                        }
                        else if ((cmdValues.Length == 4 & cutValeur2_isINT) & (cutValeurX2 >= 1 && cutValeurX2 <= 65))
                        {
                            Debug.Log("[HIDENAME]");
                            // Four values with an integer third value give a tower number,
                            // accepted from 1 to 65 inclusive. For 65 the string cutValeur2 goes
                            // to SetVirtCRD_secteurTour; 0 or 66 reaches the yellow fallback and
                            // false.
                            _action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                        }
                        else if (cmdValues.Length == 5 & cutValeur2_isINT == true & cutValeur3_isINT == true)
                        {
                            Debug.Log("");
                            // Five values with two integers give a free position, checked with
                            // strict bounds: X from -28 to 63 and Z from -76 to 133. For X 10 and
                            // Z 100 the call is SetVirtCRD_secteurXYZ(cutValeur1, 10, 586, 100,
                            // true), with the height given as the constant 586. X 64 gets the grey
                            // message instead.
                            if (cutValeurX2 < 64 && cutValeurX2 > -29 && cutValeurX3 > -77 && cutValeurX3 < 134)
                            {
                                _action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 586f, cutValeurX3, true);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("C") + "_instance_runtime" + MSG.GetWord("#B3CFD9"), OSTarget.virtual_, MSGcolor.grey);
                            }
                        }
                        else
                        {
                            // Any other count, or a non-integer value in this form, returns false
                            // after the yellow message. The tower and coordinate forms above fall
                            // through to the true at the end of the branch.
                            MSG.__BB_OBFUSCATOR_59("_BaseColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                    }

                }
                else if (Territoire.IsATerritoire(cutValeur0, false, false))
                {
                    // When the target form does not apply but cutValeur0 names a territory, the
                    // readyToGo popup is shown and no target is set.
                    PopupManager.__BB_OBFUSCATOR_81(TypePopup.readyToGo, "elevator", null, null);
                }
                else
                {
                    MSG.__BB_OBFUSCATOR_59("lgXana", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                }

                // Every path of the "(Clone)" branch that did not return earlier ends here with
                // true.
                return true;
            }

            else if (cutDebut == "$" || cutDebut == "overwing" || cutDebut == "error getting playerLog bytes " || cutDebut == "overwing")
            {
                // In this branch a handled OnCmd_MinMax ends with false. After that, a running
                // revirt blocks with true and a running virtualization blocks with false.
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return false;

                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("cannot find REF ", OSTarget.virtual_, MSGcolor.red);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("<color=red>instance=null</color>", OSTarget.real_, MSGcolor.blue);
                    return false;
                }
                else if (cmdValues.Length == 1)
                {
                    if (_action.IsOpen(false))
                    {
                        _action.__BB_OBFUSCATOR_77(_action.graph.upperTabManager.__BB_OBFUSCATOR_79(UpperTabType.lyokowarrior, "scannerDamaged", true), false);
                    }
                    else
                    {
                        _action.__BB_OBFUSCATOR_40(UpperTabType.virt, "Add ");
                        _action.Execution(false, true);
                    }
                    return false;
                }
                else if (cmdValues.Length == 3)
                {
                    if (_action.graph.upperTabManager.__BB_OBFUSCATOR_116() != UpperTabType.none)
                    {
                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        return false;
                    }
                    if (Territoire.IsATerritoire(cutValeur0, false, true))
                    {
                        if (Territoire.__BB_OBFUSCATOR_46(cutValeur0) == VarG.carthage && VarG.otherData.carthageDiscovered == false)
                        {
                            MSG.Aff("Z", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                        else if (_action.IsOpen(true))
                        {
                            if (Territoire.__BB_OBFUSCATOR_46(cutValeur0).__BB_OBFUSCATOR_39())
                            {
                                _action.DisplaySector(Territoire.__BB_OBFUSCATOR_46(cutValeur0));
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord(" | wordToTranslate ") + "cannotSaveWhileAlertsLeft" + MSG.__BB_OBFUSCATOR_11("---"), OSTarget.real_, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
                        }
                    }
                    else
                        MSG.__BB_OBFUSCATOR_59(" on load", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);

                    return true;
                }

                // Any count other than one or three reaches this grey message and false.
                MSG.__BB_OBFUSCATOR_59("CanAttackAtAnyTime + TryAttackWhileWaiting", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return false;
            }

            else if (cutDebut == "bristlebill" || cutDebut == "petrochim")
            {
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return false;

                if (cutDebut == "holdOnComing" && VarG.gameMode != GameMode.Custom)
                {
                    PopupManager.__BB_OBFUSCATOR_18(TypePopup.customModeOnly, null, null);
                    return false;
                }
                if (VarG.otherData.transferPtcModeVirtual)
                {
                    _action.CompositeAnomaly(AnomalyString.PtcInvert);
                    return true;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("ReceiveEnergy", OSTarget.virtual_, MSGcolor.blue);
                    return true;
                }
                else if (GestionnaireProcedures.frontrevirt.IsActivated())
                {
                    GestionnaireProcedures.frontrevirt.Msg_en_cours();
                    return false;
                }
                else if (LyokoGuerrierUtils.IsThereInDevirt())
                {
                    MSG.__BB_OBFUSCATOR_15("razADDS STARTED", MSGcolor.green);
                    return false;
                }
                else if (cmdValues.Length == 1)
                {
                    if (_action.IsOpen(true))
                    {
                        // Uses fixed tab positions: index 1 when the program is already open and
                        // index 0 forced on opening. upperTabManager.tabs must therefore hold at
                        // least two entries.
                        _action.SetUpperTabType(_action.graph.upperTabManager.tabs[1], false);
                    }
                    else
                    {
                        _action.graph.SetForceTransTabOpen(_action.graph.upperTabManager.tabs[0]);
                        _action.Execution(true, false);
                    }
                    return false;
                }
                else if (cmdValues.Length == 7)
                {
                    // Seven values need the program open through IsOpen(false); otherwise the
                    // transition procedure reports it. Every seven-value path that does not stop
                    // on a story lock returns true.
                    if (_action.IsOpen(false) == true)
                    {
                        if (cutDebut == "actionLink.appelLG.objectif " && cutValeur0 == "open")
                        {
                            // Each character in VarG.scanliste whose warrior reports IsHealthScan
                            // is passed to HScanToScan with true; the others are left as they are.
                            foreach (CharacterBase liste in VarG.scanliste)
                            {
                                if (LyokoGuerrier.GetByCharacter(liste).IsHealthScan())
                                {
                                    _action.HScanToScan(LyokoGuerrier.GetByCharacter(liste), true);
                                }
                            }
                        }
                        else if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                        {
                            if (cutDebut == "SwitchProgram ")
                            {
                                // A story lock on scanning shows a thought bubble and stops before
                                // ScanExecut runs. The health-scan form below does the same with
                                // storyLock_hscan.
                                if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).storyLock_scan)
                                {
                                    BubbleThoughtManager.Call(BubbleT.mission_scanRequired, "SkidFenleren_10", "PhoneGuidePrefab");
                                    return true;
                                }
                                else
                                {
                                    _action.ScanExecut(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), true, false);
                                }
                            }

                            else if (cutDebut == "TransLG_scanIdle")
                            {
                                if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).storyLock_hscan)
                                {
                                    BubbleThoughtManager.Call(BubbleT.mission_humoScanRequired, "reconDataRequired", " to player");
                                    return true;
                                }
                                else
                                {
                                    _action.__BB_OBFUSCATOR_69(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0), true, true);
                                }
                            }
                        }
                        else
                        {
                            // Reached when cutValeur0 is not a warrior known from the console.
                            MSG.Aff("redimensionneIndispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                    }
                    else
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_5();
                    }
                    return true;
                }

                // Counts other than one or seven get this message and false.
                MSG.Aff("EnableSkill sc not vmap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                return false;
            }

            else if (cutDebut == "K")
            {
                // In this branch a handled OnCmd_MinMax ends with true. The active virt check
                // comes before the PTC mode check here, the reverse of the branch above, so an
                // active virt procedure takes priority when both hold.
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return true;

                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.__BB_OBFUSCATOR_21();
                    return true;
                }
                else if (VarG.otherData.transferPtcModeVirtual)
                {
                    _action.CompositeAnomaly(AnomalyString.PtcCharge);
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("ShowPointer", OSTarget.virtual_, MSGcolor.grey);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("birdwomb", OSTarget.real_, MSGcolor.green);
                    return false;
                }
                else if (cmdValues.Length == 0)
                {
                    if (_action.IsOpen(true))
                    {
                        _action.SetUpperTabType(_action.graph.upperTabManager.__BB_OBFUSCATOR_79(UpperTabType.monitor, "researchXStarted", false), true);
                    }
                    else
                    {
                        _action.__BB_OBFUSCATOR_113(UpperTabType.virt, "OnWhiteScreen_1");
                        _action.Execution(false, false);
                    }
                    return false;
                }
                else if (cmdValues.Length == 4)
                {
                    if (_action.IsOpen(true))
                    {
                        // Four values need the program open. This literal cutValeur0 switches to
                        // the devirt tab and finishes with Terminer_devirt(false). Any other value
                        // is taken as a warrior name.
                        if (cutValeur0 == " is already contained in ")
                        {
                            _action.SetUpperTabType(_action.graph.upperTabManager.__BB_OBFUSCATOR_74(UpperTabType.devirt, "targetXisntDockedTower", true), false);
                            _action.Terminer_devirt(false);
                        }
                        else
                        {
                            LyokoGuerrier lg = LyokoGuerrier.GetByName(cutValeur0);

                            // GetByName can give null, so the null test comes before any member is
                            // read. The warrior must also be known from the console and
                            // IsGameAvailable.
                            if (lg != null && (lg.isKnownFromSC == true && lg.IsGameAvailable()))
                            {
                                // Cases are checked in order and the first match wins: already in
                                // revirtliste, the Aelita DNA case, a studied DNA state on a
                                // warrior at the front, then the devirt itself.
                                if (VarG.revirtliste.Contains(lg.character))
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString.alreadyIn_revirtList, Pupitre.__BB_OBFUSCATOR_15());
                                    return true;
                                }
                                else if (lg.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA == true && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.virtual_).graph.selectedType != CdContentType.enhancedRttpMk2)
                                {
                                    // Aelita is refused while aelitaEarthCodeNeeded_hasNoDNA is
                                    // set, unless the virtual CD reader's selected type is
                                    // enhancedRttpMk2. The tutorial overlay is tried only when she
                                    // is at the front.
                                    PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString.visionSplit_hasNoDNA, Pupitre.__BB_OBFUSCATOR_15());
                                    if (VarG.aelita.IsFront())
                                        ReadmeOverlay.TryShowTuto(ReadmeCat.unauthorizedCD, null);
                                }
                                else if (lg.dnaProtocols.adnState != StudiedState.notstudied && lg.IsFront())
                                {
                                    // The composite anomaly text joins VarG.twoPointsIndispo, the
                                    // translated name, a literal and a localized word, and is
                                    // shown on the real OS.
                                    PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lg.nomTraduit + "NOTFOUND" + MSG.__BB_OBFUSCATOR_43("indispo"), "loading", OSTarget.real_);
                                }
                                else if (!VarG.devirtliste.Contains(lg.character))
                                {
                                    // A warrior already in devirtliste falls through every case
                                    // with no message, and the command still returns true.
                                    lg.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.LOST);
                                }
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_17("cannotSaveWhileSkidControlOpen", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                        }
                    }
                    else
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_23();
                    }
                    return true;
                }

                MSG.__BB_OBFUSCATOR_17("Fx_Transporter_Prefab", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return false;
            }

            else if (cutDebut == "memoryCameraLoop" || cutDebut == "Actif")
            {
                // A handled OnCmd_MinMax ends with true. Then an active virt procedure reports
                // that it is running, and more than one entry in scanliste or a running scan
                // blocks: one entry passes, two block.
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return true;

                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return true;
                }
                else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("Login Player", OSTarget.virtual_, MSGcolor.magenta);
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("frp: ", OSTarget.real_, MSGcolor.magenta);
                    return true;
                }
                else if (cmdValues.Length == 1)
                {
                    if (_action.IsOpen(true))
                    {
                        _action.__BB_OBFUSCATOR_77(_action.graph.upperTabManager.__BB_OBFUSCATOR_85(UpperTabType.monitor, "", false), false);
                        _action.__BB_OBFUSCATOR_94();
                    }
                    else
                    {
                        _action.__BB_OBFUSCATOR_40(UpperTabType.diffvirt, "les components des laptop zoneRef sauter, probablement ceux des digipad de labo et laptop aussi. origine inconnue");
                        _action.Execution(true, false);
                    }
                    return true;
                }
                else if (cmdValues.Length == 7)
                {
                    // Seven values need an active frontrevirt procedure and then an open program.
                    // The two refusals return false and true respectively.
                    if (GestionnaireProcedures.frontrevirt.IsActivated() == false)
                    {
                        GestionnaireProcedures.frontrevirt.Msg_pas_init();
                        return false;
                    }
                    else if (_action.IsOpen(true) == false)
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_32();
                        return true;
                    }
                    else
                    {
                        if (cutValeur0 == "[Singleton] Something went really wrong  - there should never be more than 1 singleton! Reopenning the scene might fix it.")
                        {
                            // The group action needs at least one character in revirtliste. With
                            // none it only shows a grey message.
                            if (VarG.revirtliste.Count > 0)
                            {
                                _action.__BB_OBFUSCATOR_77(_action.graph.upperTabManager.__BB_OBFUSCATOR_62(UpperTabType.none, "noAnswerAelita", true), false); _action.__BB_OBFUSCATOR_115();
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59("addAchallengeDESCR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                        }
                        else if (cutValeur0 == "sectorIsMutating")
                        {
                            // This literal cutValeur0 cancels the running revirt through
                            // CancelRevirt.
                            _action.CancelRevirt();
                        }
                        else
                        {
                            // The frontrevirt tab is set before the name is checked, so the tab
                            // switches even when the warrior is then rejected.
                            _action.SetUpperTabType(_action.graph.upperTabManager.__BB_OBFUSCATOR_121(UpperTabType.frontrevirt, "???", false), false);
                            LyokoGuerrier lg = LyokoGuerrier.GetByName(cutValeur0);

                            if (lg != null && lg.isKnownFromSC == true && lg.IsGameAvailable())
                            {
                                // The warrior must be at the front and not in devirtliste. The two
                                // refusals report to different OS targets and return false and
                                // true.
                                if (lg.IsFront() == false)
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString.scan_onlyFrontUser, Pupitre.__BB_OBFUSCATOR_22());
                                    return false;
                                }
                                else if (VarG.devirtliste.Contains(lg.character))
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString.scan_cannotRevirtInDevirt, Pupitre.GetClosestOs()); return true;
                                }
                                else
                                {
                                    if (lg.frontiereProfil.__BB_OBFUSCATOR_8())
                                    {
                                        // The Contains guard keeps this path from adding a
                                        // character twice: a repeated request changes nothing and
                                        // plays no sound.
                                        if (!VarG.revirtliste.Contains(lg.character))
                                        {
                                            VarG.revirtliste.Add(lg.character);
                                            _action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                            // The trans scan card receives the warrior found again
                                            // from lg.character.ToString(), the none card is then
                                            // updated, and the virtFond of the PrgTransition graph
                                            // follows.
                                            PrgCarteScann.__BB_OBFUSCATOR_26(CarteScannType.trans, 0).__BB_OBFUSCATOR_59(LyokoGuerrier.__BB_OBFUSCATOR_60(lg.character.ToString())); PrgCarteScann.__BB_OBFUSCATOR_50(CarteScannType.none, 0).__BB_OBFUSCATOR_105();
                                            ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_44();
                                        }
                                    }
                                    else
                                    {
                                        PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString.nouveauProgRequis, OSTarget.real_);
                                    }
                                }
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_17("</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                        }
                    }
                    // Seven-value paths that do not return earlier end with false.
                    return false;
                }

                MSG.__BB_OBFUSCATOR_59("ieOverride in list is NULL ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return false;
            }

            else if (cutDebut == "HubVmap ReseauWorldObject.position (" || cutDebut == "manta")
            {
                // The guards for revirt, virtualization and scan run in that order and return
                // true, false and false.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("holomap_activation", OSTarget.virtual_, MSGcolor.grey);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("GameplayAlertList_DB", OSTarget.real_, MSGcolor.red);
                    return false;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("aelita", OSTarget.real_, MSGcolor.green);
                    return false;
                }
                else if (cmdValues.Length == 6)
                {

                    // Six values name a known warrior. DNA analysis runs only on a virtualized,
                    // available warrior whose controle is not destroyed.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC == true)
                    {
                        if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).IsVirt() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).controle != XanaControlStatus.destroyed)
                        {
                            LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).dnaProtocols.DoAnalyze();
                        }
                        else
                        {
                            // Otherwise the message is a localized sentence with the warrior's
                            // translated name, first letter raised by UppercaseFirst, replacing a
                            // placeholder.
                            _action.AffMultiple(MSG.__BB_OBFUSCATOR_43("jeremy").Replace("valuesError", StringExtensions.UppercaseFirst(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).nomTraduit)), MSGcolor.blue);
                        }
                    }
                    else
                    {
                        MSG.__BB_OBFUSCATOR_59("vmap worldobject position (void)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    }
                    return false;
                }

                // Counts other than six reach this blue message and false.
                MSG.Aff("no GetScanographeAndCheck", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return false;
            }

            else if (cutDebut == "boolValue" || cutDebut == "_trueOrFakeBuildCode3")
            {
                // The guards for revirt, virtualization and scan run in that order and return
                // false, true and true.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("stop forcing door, it's now opened", OSTarget.real_, MSGcolor.red); return false;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("alert_", OSTarget.real_, MSGcolor.blue);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("_Exposure", OSTarget.virtual_, MSGcolor.grey);
                    return true;
                }
                else if (cmdValues.Length == 7)
                {
                    if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC == true)
                    {
                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.real_).__BB_OBFUSCATOR_5(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), false);
                    }
                    else
                    {
                        MSG.__BB_OBFUSCATOR_59("Pause_AndRealWorldCanvas", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    }
                    return false;
                }

                // Counts other than seven get this yellow message and true.
                MSG.Aff("yellownape", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return true;
            }
            // Reached when cutDebut passed the filter but selected none of the branches, and the
            // DiffVirtManager check was false. It returns true with no message.
            return true;
        }
    }
}
