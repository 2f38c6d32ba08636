/*
 * Runs one text command for the transition program on the real terminal: the caller passes the
 * already-split pieces, and a single static method decides which action to take on the
 * PrgTransition instance, on DiffVirtManager or on a warrior. Control passes three gates in order:
 * the OS in use, a fixed set of accepted first tokens, and two global blocking states. After that
 * the first token picks a branch and the token count picks a sub-case. Most branches first offer
 * the command to OnCmd_MinMax, and several then refuse while PrgTransition's scan, virtualization
 * or revirtualization flags are set. State is read from static holders such as VarG, PrgTransition
 * and GestionnaireProcedures, and VarG.revirtliste is the only list this code adds to.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// The caller supplies the raw tokens, of which only cmdValues.Length is read here; the
        /// first token as cutDebut; three string arguments; and, for each of four positions, a flag
        /// telling whether it parsed as an integer plus the integer itself. Every read of a
        /// cutValeurX value in this method sits behind its matching _isINT flag, so the X values
        /// need not hold anything meaningful when their flag is false. The bool result is set
        /// separately in each branch.
        /// </summary>
        public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1,
            string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands are acted on only while the real OS is the one in use. On any other OS the
            // method returns true before touching any state, so everything below runs with the
            // real OS current.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.real)
            {
                return true;
            }

            // This is the set of accepted first tokens. Anything outside it returns false here,
            // before the transfer-bar and story checks, so a rejected keyword has no side effect.
            // The empty string is in the set and is handled by the empty-token branch further
            // down.
            if (cutDebut != "skidbladnir" && cutDebut != "shop" && cutDebut != "lwWaitingForTaldalorInSea not found on Hopper DelayedAppear"
                && cutDebut != " locConfig not found" && cutDebut != "Game Over sequence - offerRestart"
                && cutDebut != "" && cutDebut != "granted" && cutDebut != "noAnswerAelita"
                && cutDebut != "SimpleTeleportTrigger OnTriggerEnter: " && cutDebut != "_RampsTex"
                && cutDebut != "crdbc" && cutDebut != " Reposition_fromFENLEREN" && cutDebut != "<color=orange>RAZ_STEP_1</color>"
                && cutDebut != "OnReceiveCombinedRawPower Delayed" && cutDebut != "Sprites/Default"
                && cutDebut != "" && cutDebut != "reload force sittingChair bool"
                && cutDebut != " TeleportInsideRealPlace: " && cutDebut != "UnityVersion")
            {
                return false;
            }

            // These two checks run before the keyword dispatch. While the transfer bar is moving
            // up, every accepted command just calls Msg_annulation_descend and returns true. While
            // xnayaAurelieUnlock is on, every accepted command just drifts
            // AnomalyString.missionCorrompue onto the secondary OS.
            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.Msg_annulation_descend();
                return true;
            }
            else if (StoryConstantREF.GetStoryConst(StoryConstantType.xnayaAurelieUnlock).IsOn())
            {
                PrgAnomaly.DriftAnomaly(AnomalyString.missionCorrompue, OSTarget.secondary);
                return true;
            }

            // Looked up once here and reused by most branches. A few branches repeat the same
            // ProgramsF.GetA_SC<PrgTransition>() call instead of using this local.
            PrgTransition action = ProgramsF.GetA_SC<PrgTransition>();

            // OnCmd_MinMax gets the first argument before anything else, and if it reports the
            // command as handled the branch stops there. With one token, ExecuteOrClose opens or
            // closes the program. With two or three tokens, the first argument chooses between
            // selecting a warrior and the zone sub-commands.
            if (cutDebut == "PHONEGUIDE/ PhoneGuides_ResizeDownAll" || cutDebut == "8")
            {
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                if (cmdValues.Length == 1)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                    return true;
                }
                else if (cmdValues.Length == 2 || cmdValues.Length == 3)
                {
                    // A warrior name is passed to SelectFromCommand only while IsOpen(true) holds.
                    // Otherwise the non-active message is shown and the selection is dropped.
                    if (cutValeur0.IsLyoko())
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.GetByName(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_non_active();
                        }
                    }
                    else if (cutValeur0 == "crbTXT_idle" && !StoryConstantList.GetStoryConst(StoryConstantType.diffVirtZoneLock).IsOn())
                    {
                        if (DiffVirtManager.IsDespair())
                        {
                            MSG.Aff("timeline", OSTarget.secondary, MSGcolor.blue);
                            return false;
                        }
                        else if (cmdValues.Length == 2)
                        {
                            DiffVirtManager.AutoOpenAndSelectSuperGra();
                            return true;
                        }
                        else if (cmdValues.Length == 3)
                        {
                            // With three tokens, the second argument picks the zone source. The
                            // tests run in this order: the literal "erase", the literal " / ", an
                            // integer, then a warrior whose isKnownFromSC is set. For example, "3"
                            // is not a literal, so it reaches the integer test and calls
                            // SetVirtCRD_toZoneNumIndice(3).
                            if (cutValeur1 == "erase")
                            {
                                DiffVirtManager.SetVirtCRD_toLastZones();
                                return true;
                            }
                            else if (cutValeur1 == " / ")
                            {
                                DiffVirtManager.SetVirtCRD_toZoneCubeOnErr();
                                return false;
                            }
                            else if (cutValeur1_isINT)
                            {
                                DiffVirtManager.SetVirtCRD_toZoneNumIndice(cutValeurX1);
                                return true;
                            }
                            else if (cutValeur1.IsLyoko() && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.SetVirtCRD_toZonesOverrideGoto(LyokoGuerrier.GetByName(cutValeur1));
                                return false;
                            }
                        }
                        // Reached only by a three-token zone command whose option matched none of
                        // the cases above. The two-token form always returns earlier, through
                        // AutoOpenAndSelectSuperGra.
                        MSG.Aff("directionalLightUHD not found", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return true;
                    }
                }
                // Ends here with no action: token counts other than 1 to 3, two- or three-token
                // commands whose first argument is neither a warrior nor the zone keyword, and
                // zone commands made while the zone lock is on.
                return true;
            }
            else if (cutDebut == "unboost" && !StoryConstantList.GetStoryConstInvert(StoryConstantType.diffVirtPlateformLock).IsOn())
            {
                if (cmdValues.Length == 1)
                {
                    DiffVirtManager.InternVirt();
                    return true;
                }
                else if (cmdValues.Length == 2)
                {
                    // Two-token options are checked in order: two literals, then an integer index,
                    // then a warrior with isKnownFromSC. For example, "4" calls
                    // SetCRD_toPlateformNumIndice(4). An unmatched option, or a count of zero or
                    // of three or more tokens, falls through to the message below.
                    if (cutValeur0 == "_FresnelColor")
                    {
                        DiffVirtManager.SetCRD_toSpecificSector();
                        return true;
                    }
                    else if (cutValeur0 == "s ")
                    {
                        DiffVirtManager.SetCRD_toPlateformOnCubeOnErr();
                        return true;
                    }
                    else if (cutValeur0_isINT)
                    {
                        DiffVirtManager.SetCRD_toPlateformNumIndice(cutValeurX0);
                        return true;
                    }
                    else if (cutValeur0.IsLyoko() && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        DiffVirtManager.SetCRD_toPlateformsOverrideGoto(LyokoGuerrier.GetByName(cutValeur0));
                        return false;
                    }
                }
                MSG.Aff("carteGraph_distributeEnd", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return true;
            }
            else if (DiffVirtManager.IsDespair())
            {
                MSG.Aff("Physics.UpdateBodiesInMilliseconds", OSTarget.real, MSGcolor.greyList);
                return true;
            }
            else if (cutDebut == "")
            {
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("GetIn_Tower_Suite direct: ", OSTarget.secondary, MSGcolor.yellow);
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.Aff("_BaseMap", OSTarget.secondary, MSGcolor.green);
                    return false;
                }
                else if (cmdValues.Length == 1)
                {
                    // One token toggles the revirt side. If the program is open, the upper tab is
                    // switched through GetOpposit. If it is closed, the forced tab is recorded
                    // with SetForceTransTab_OnOpening and then Execution opens the program; the
                    // other one-token cases in this method use the same record-then-execute order.
                    if (action.IsOpen())
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.GetOpposit(UpperTabType.revirt, "</color>\n", true), true);
                    }
                    else
                    {
                        action.SetForceTransTab_OnOpening(UpperTabType.revirt, "'");
                        action.Execution(true, true);
                    }
                    return true;
                }
                else if (!action.IsOpen())
                {
                    GestionnaireProcedures.transition.Msg_pas_init();
                    return true;
                }
                else if (cmdValues.Length == 2)
                {
                    // Two-token tab commands: MinMax first, then the stop literal and the execute
                    // literal. A two-token command that matches none of these does not end here;
                    // it continues to the target sub-command test below.
                    if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    else if (cutValeur0 == "doWhitelist")
                    {
                        action.OnCmd_Stop();
                        return false;
                    }
                    else if (cutValeur0 == ")")
                    {
                        action.OnCmd_Exe();
                        return true;
                    }
                }

                // Target sub-command, which needs a non-empty second argument. With exactly two
                // tokens it tries, in order: a name accepted by
                // VarG.carthage.IsConfigVirtTypeChName, the literal tied to the Skidbladnir
                // replika, a known warrior, the four Skidbladnir literals, and finally the
                // scan-program keywords. Other counts go to the territory form.
                if (cutValeur0 == "Wait for itemSpawing" && cutValeur1 != "")
                {
                    if (cmdValues.Length == 2)
                    {
                        // Both fixed-coordinate targets pass hard-coded X, Y and Z values. They
                        // differ in addPortReenterability: true for the VarG.carthage target,
                        // which also needs otherData.carthageDiscovered, and false for the one
                        // that needs the Skidbladnir materialized and in a connected replika.
                        if (VarG.carthage.IsConfigVirtTypeChName(cutValeur1) && VarG.otherData.carthageDiscovered)
                        {
                            action.SetVirtCRD_secteurXYZ(cutValeur1, 1405f, 377f, 373f, addPortReenterability: true);
                            return true;
                        }
                        else if (cutValeur1 == "fermetureIndispo" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsInConnectedReplika())
                        {
                            action.SetVirtCRD_secteurXYZ(cutValeur1, 1340f, 832f, 1262f, addPortReenterability: false);
                            return true;
                        }
                        else if (cutValeur1.IsLyokoGuerrier() && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                        {
                            // A known warrior who is virtualized and is the one held in
                            // gardienFonction.capturedLw cannot be targeted; a composite anomaly
                            // is shown instead. Neither path returns here, so both fall through to
                            // the return true that closes the empty-token branch.
                            if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                            {
                                PrgAnomaly.ExecuteComposite(MSG.GetWord("posMonteCharge0") + "name" + MSG.GetSentence("cannotFoundTargetX"), "pause", OSTarget.secondary);
                            }
                            else
                            {
                                action.SetVirtCRD_lyokoguerrier(cutValeur1);
                            }
                        }
                        else if (cutValeur1 == "closeInv" || cutValeur1 == "SET TRANSITION NONE" || cutValeur1 == "PhoneGuidePrefab" || cutValeur1 == "on")
                        {
                            // These four literals all require VarG.skidbladnir.IsMater(). Without
                            // it, an error built with GetTranslatedName is shown on the real OS
                            // and the method returns false.
                            if (!VarG.skidbladnir.IsMater())
                            {
                                MSG.AffMultiple(MSG.GetSentence("skid") + "" + MSG.GetSentence("TARENTUM").Replace("t", VarG.skidbladnir.GetTranslatedName()), OSTarget.real, MSGcolor.red);
                                return false;
                            }
                            else if (cutValeur1 == "diaryjeremy" || cutValeur1 == " ")
                            {
                                action.SetVirtCRD_skidbladnir();
                                return false;
                            }
                            else if (cutValeur1 == "kankrelat2D" || cutValeur1 == "ShopFile assets failed to load.")
                            {
                                if (VarG.skidbladnir.HasInternetLink())
                                {
                                    Tour tour = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
                                    action.SetVirtCRD_secteurTour(tour.GetSector().GetNom(), tour.GetDisplayableID_perSector(), true);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetSentence("") + "" + MSG.GetSentence("xana").Replace("carthage", VarG.skidbladnir.GetTranslatedName()), OSTarget.secondary, MSGcolor.blue);
                                }
                                return false;
                            }
                        }
                        else
                        {
                            if (cutValeur1 == "" && cmdValues.Length == 2)
                            {
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.real)
                                {
                                    MSG.AffSentence("cederom", action.osTarget, MSGcolor.grey);
                                }
                                else if (Tour.GetVmapTower() != null)
                                {
                                    action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetSector().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false);
                                }
                                else
                                {
                                    MSG.Aff("supercalculateurLink ", action.osTarget, MSGcolor.lockedness);
                                }
                                return false;
                            }
                            else if (cutValeur1 == "" && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                return SetVirtCRD_fromScanProgram(ProgramsF.GetA_SC<PrgSuperscan>(), "seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça", ref action);
                            }
                            else if (cutValeur1 == "sensePulsations" && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return SetVirtCRD_fromScanProgram(ProgramsF.GetA_SC<PrgMonoscan>(), "tour", ref action);
                            }
                            else if (cutValeur1 == "isMovedBack to TRUE" && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return SetVirtCRD_fromScanProgram(ProgramsF.GetA_SC<PrgUltrascan>(), "blank", ref action);
                            }
                            // Any two-token target not matched above ends with this message,
                            // including a scan keyword whose program is not installed.
                            MSG.Aff("DataBaseCH/Thumbnails/Ch", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                        }
                    }
                    else if (cutValeur2 != "angleMonteChargeCat" && Territoire.IsATerritoire(cutValeur1, false, false) && cmdValues.Length <= 5)
                    {
                        if (cmdValues.Length == 3)
                        {
                            MSG.Aff("skidNotSafeInSeaWithLW", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                        }
                        else if (!Territoire.GetByName(cutValeur1).IsDiscovered())
                        {
                            MSG.AffMultiple(MSG.GetSentence("OnWindowSaveDiary_Open") + "-\n-" + MSG.GetSentence("idl"), OSTarget.real, MSGcolor.blue);
                            return true;
                        }
                        else if (cmdValues.Length == 4 & cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 8)
                        {
                            Debug.Log("adnBlueAnim");
                            action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                            return true;
                        }
                        else if (cmdValues.Length == 5 & cutValeur2_isINT & cutValeur3_isINT)
                        {
                            Debug.Log("ALREADY OVER BUTTON, fix force selection ");
                            if (cutValeurX2 > -53 && cutValeurX2 < 38 && cutValeurX3 < 74 && cutValeurX3 > -144)
                            {
                                action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 642f, cutValeurX3, false);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetSentence("NULL WINDOW (only seen in cloudbuild) + lastAf= ") + "helixSpeed" + MSG.GetWord("-end"), OSTarget.real, MSGcolor.yellow);
                            }
                            return true;
                        }
                        else
                        {
                            MSG.Aff("oilbird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                            return true;
                        }
                    }
                }
                else if (Territoire.IsATerritoire(cutValeur0, true, false))
                {
                    PopupManager.OpenPopup_IndisponibleFor(TypePopup.devirt, "indispo", null, null);
                    return true;
                }
                else
                {
                    // There is no return here; control reaches the return true that closes the
                    // empty-token branch.
                    MSG.Aff("no enough energy on recreating seaVehicle, there's an issue in save data loading", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                }
                return true;
            }
            else if (cutDebut == "notResponding" || cutDebut == "scoter" || cutDebut == "skidFinalize_useTransmTooltip" || cutDebut == " (inTransition ")
            {
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.Aff(" on ", OSTarget.secondary, MSGcolor.purple);
                    return false;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("woodnymph", OSTarget.secondary, MSGcolor.grey);
                    return false;
                }
                else if (cmdValues.Length == 1)
                {
                    if (action.IsOpen(true))
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.GetOpposit(UpperTabType.devirt, "couldn't find playableGraph (When you disable the gameObject it stops playing, and deletes the playableGraph, maybe it was ?)", false), true);
                    }
                    else
                    {
                        action.SetForceTransTab_OnOpening(UpperTabType.none, "diaryjeremy");
                        action.Execution(true, true);
                    }
                    return false;
                }
                else if (cmdValues.Length == 2)
                {
                    // Two tokens select a zone by territory name, and only while the open upper
                    // tab is virt. VarG.carthage is refused until otherData.carthageDiscovered is
                    // set, and that check comes before the IsOpen(true) test.
                    if (action.graph.upperTabManager.GetOpen() != UpperTabType.virt)
                    {
                        GestionnaireProcedures.Msg_non_active();
                        return false;
                    }
                    else if (Territoire.IsATerritoire(cutValeur0, true, true))
                    {
                        if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("exception_fragment2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return false;
                        }
                        if (action.IsOpen(true))
                        {
                            // The zone is completed only for a territory that IsLoaded reports as
                            // loaded. An unloaded one just gets a message; this code calls no
                            // loader.
                            if (Territoire.GetByName(cutValeur0).IsLoaded())
                            {
                                action.CompleteCRDSelection_toZone(Territoire.GetByName(cutValeur0));
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetSentence("IS MAZE BATTLE") + "' NOT already loaded, loading..." + MSG.GetSentence(") ( portes de "), OSTarget.real, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.Msg_pas_init();
                        }
                    }
                    else
                    {
                        MSG.Aff("devirtStepOV0 ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }
                    // Every two-token outcome past the tab check returns true, including the
                    // refusals and the unknown-name message.
                    return true;
                }
                else
                {
                    // Any other token count, zero or three and up, is refused here.
                    MSG.Aff("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                    return false;
                }
            }
            else if (cutDebut == "DESTINATION_QUITLOOP" || cutDebut == "actions")
            {
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                if (cutDebut == "noName" && VarG.gameMode != GameMode.sisyphe)
                {
                    PopupManager.SetupPopup(TypePopup.sendToLab, null, null);
                    return true;
                }
                else if (VarG.otherData.transferPtcModeVirtual)
                {
                    action.CompositeAnomaly(AnomalyString.theHillEvent);
                    return false;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return false;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("EXIT_HIERARCHY from LINK ", OSTarget.real, MSGcolor.yellow);
                    return true;
                }
                else if (GestionnaireProcedures.frontrevirt.IsActivated())
                {
                    GestionnaireProcedures.frontrevirt.Msg_en_cours();
                    return true;
                }
                else if (LyokoGuerrierUtils.IsThereInDevirt())
                {
                    MSG.Aff_OnCurrent("playbackCall= ", MSGcolor.red);
                    return true;
                }
                else if (cmdValues.Length == 0)
                {
                    // Indexes tabs[0] and tabs[1] directly, so upperTabManager.tabs must hold at
                    // least two entries on this path.
                    if (action.IsOpen())
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.tabs[0], false);
                    }
                    else
                    {
                        action.graph.SetAffCarteGraph(action.graph.upperTabManager.tabs[1]);
                        action.Execution(false, false);
                    }
                    return false;
                }
                else if (cmdValues.Length == 4)
                {
                    if (!action.IsOpen())
                    {
                        GestionnaireProcedures.transition.Msg_pas_init();
                    }
                    else if (cutDebut == "J" && cutValeur0 == "obj_none")
                    {
                        foreach (CharacterBase character in VarG.scanliste)
                        {
                            if (LyokoGuerrier.GetByCharacter(character).IsHealthScan())
                            {
                                action.CompleteCRDSelection_toLyoko(LyokoGuerrier.GetByCharacter(character), true);
                            }
                        }
                    }
                    else if (cutValeur0.IsLyokoGuerrier() && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        if (cutDebut == "</line-indent>")
                        {
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
                            {
                                BubbleThoughtManager.Call(BubbleT.perce_neige_1, "json", "SetAmbiance change to sky=");
                                return false;
                            }
                            else
                            {
                                action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, false);
                            }
                        }
                        else if (cutDebut == "JumpLeg")
                        {
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
                            {
                                BubbleThoughtManager.Call(BubbleT.perce_neige_2, "elevator setDirectAt ", "ManettePush");
                                return false;
                            }
                            else
                            {
                                action.CompleteCRDSelection_toLyoko(LyokoGuerrier.GetByName(cutValeur0), true, false);
                            }
                        }
                    }
                    else
                    {
                        MSG.Aff("manta", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    }
                    return false;
                }
                // Token counts other than zero and four end here.
                MSG.Aff("</color> ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                return false;
            }
            else if (cutDebut == "{0:0000} | {1:0000}")
            {
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_interdit();
                    return true;
                }
                else if (VarG.otherData.transferPtcModeVirtual)
                {
                    action.CompositeAnomaly(AnomalyString.HUMAN_DANGER);
                    return false;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.Aff("Acceler", OSTarget.real, MSGcolor.yellow);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.Aff("damaged", OSTarget.secondary, MSGcolor.red);
                    return false;
                }
                else if (cmdValues.Length == 1)
                {
                    if (action.IsOpen())
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.GetOpposit(UpperTabType.sectors, "mango", true), false);
                    }
                    else
                    {
                        action.SetForceTransTab_OnOpening(UpperTabType.virt, ".\nmodification - new seconds\n************** actual time destination : ");
                        action.Execution(true, true);
                    }
                    return false;
                }
                else if (cmdValues.Length == 4)
                {
                    if (action.IsOpen())
                    {
                        // An empty first argument switches the tab and calls
                        // ZonesOverride_OnlyGoto(true), with no warrior involved.
                        if (cutValeur0 == "")
                        {
                            action.SetUpperTabType(action.graph.upperTabManager.GetOpposit(UpperTabType.sectors, "lgXana", false), false);
                            action.ZonesOverride_OnlyGoto(true);
                        }
                        else
                        {
                            // The lookup result is null-checked before any member is read.
                            // Unknown, unavailable or not-yet-known warriors get the message in
                            // the else.
                            LyokoGuerrier lw = LyokoGuerrier.GetByName(cutValeur0);
                            if (lw != null && lw.isKnownFromSC && lw.IsGameAvailable())
                            {
                                // The cases are tested in priority order, so a warrior already in
                                // VarG.revirtliste triggers AnomalyString.adnScanCorrompu even if
                                // a later case would also match. The VarG.aelita case needs
                                // aelitaEarthCodeNeeded_hasNoDNA and a real-OS CD reader whose
                                // selectedType is not materAelita. It shows a danger message and,
                                // if she IsFront, tries the skinIssues tutorial.
                                if (VarG.revirtliste.Contains(lw.character))
                                {
                                    PrgAnomaly.ExecuteAnomalyNewSystem(AnomalyString.adnScanCorrompu, Pupitre.GetCurrentlyUsedOS());
                                    return true;
                                }
                                else if (lw == VarG.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.real).graph.selectedType != CdContentType.materAelita)
                                {
                                    PrgAnomaly.ExecuteDangerErrorMessage(AnomalyString.HUMAN_DANGER, Pupitre.GetCurrentlyOpenedTerminal());
                                    if (VarG.aelita.IsFront())
                                    {
                                        ReadmeOverlay.TryShowTuto(ReadmeCat.skinIssues, null);
                                    }
                                }
                                else if (lw.dnaProtocols.adnState != 0 && lw.IsFront())
                                {
                                    PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lw.nomTraduit + "(-)" + MSG.GetSentence("territoire_cable"), "spiralTester", OSTarget.real);
                                }
                                else if (!VarG.devirtliste.Contains(lw.character))
                                {
                                    lw.Devirt(false, DevirtOriginType.MANUAL, DevirtForceType.NONE);
                                }
                            }
                            else
                            {
                                MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.greyList);
                            }
                        }
                    }
                    else
                    {
                        GestionnaireProcedures.transition.Msg_pas_init();
                        return true;
                    }
                    // Every four-token path that reaches here returns true, whether or not Devirt
                    // ran.
                    return true;
                }
                else
                {
                    // Any token count other than one and four is refused here.
                    MSG.Aff("scanPasses", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return true;
                }
            }
            else if (cutDebut == " (" || cutDebut == " - ")
            {
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_interdit();
                    return false;
                }
                else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("instance is NULL", OSTarget.secondary, MSGcolor.purple);
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("clone", OSTarget.real, MSGcolor.orange);
                    return false;
                }
                else if (cmdValues.Length == 1)
                {
                    // One token: when the program is open, it switches to the revirt context and
                    // starts right away with StartRevirt. When closed, it just opens the program
                    // with the diffvirt tab forced and starts nothing.
                    if (action.IsOpen(true))
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.GetSpecificOpenContext(UpperTabType.revirt, "red", true), false);
                        action.StartRevirt();
                    }
                    else
                    {
                        action.SetForceTransTab_OnOpening(UpperTabType.diffvirt, "realPointerAnimateBig");
                        action.Execution(false, false);
                    }
                    return true;
                }
                else if (cmdValues.Length == 3)
                {
                    if (!GestionnaireProcedures.frontrevirt.IsActivated())
                    {
                        GestionnaireProcedures.frontrevirt.Msg_pas_init();
                        return true;
                    }
                    else if (!action.IsOpen())
                    {
                        GestionnaireProcedures.transition.Msg_pas_init();
                        return false;
                    }
                    else if (cutValeur0 == "TryEnterCurrent")
                    {
                        if (VarG.revirtliste.Count > 0)
                        {
                            action.SetUpperTabType(action.graph.upperTabManager.GetSpecificOpenContext(UpperTabType.devirt, " | autoHide_NoTimeline = ", true), false);
                            action.ConfirmRevirt();
                        }
                        else
                        {
                            MSG.Aff("(PrgTransitionCMD) MSG.Aff re-virtu", Pupitre.GetCurrentlyUsedOS(), MSGcolor.greyList);
                        }
                    }
                    else if (cutValeur0 == "pl")
                    {
                        action.CancelRevirt();
                    }
                    else
                    {
                        // The tab is switched to the frontrevirt context before the name is
                        // validated, so even an invalid name changes the tab.
                        action.SetUpperTabType(action.graph.upperTabManager.GetSpecificOpenContext(UpperTabType.frontrevirt, "SittingTalking", false), true);
                        LyokoGuerrier firstLyokoGuerrierTarget = LyokoGuerrier.GetByName(cutValeur0);
                        // A valid target must be front, must not be in VarG.devirtliste, and must
                        // have a frontiereProfil that IsReadyToSave. Failing any of these gives an
                        // anomaly or danger message; only a target passing all three can be
                        // queued.
                        if (firstLyokoGuerrierTarget != null && firstLyokoGuerrierTarget.isKnownFromSC && firstLyokoGuerrierTarget.IsGameAvailable())
                        {
                            if (!firstLyokoGuerrierTarget.IsFront())
                            {
                                PrgAnomaly.ExecuteAnomalyNewSystem(AnomalyString.lgDataUnhashError, Pupitre.GetCurrentlyUsedOS());
                                return false;
                            }
                            else if (VarG.devirtliste.Contains(firstLyokoGuerrierTarget.character))
                            {
                                PrgAnomaly.ExecuteDangerErrorMessage(AnomalyString.invalidPassword, Pupitre.GetCurrentlyOpenedTerminal());
                                return true;
                            }
                            else if (firstLyokoGuerrierTarget.frontiereProfil.IsReadyToSave())
                            {
                                // The Contains test keeps duplicates out, so naming an already
                                // queued warrior does nothing: no sound and no display refresh. On
                                // the first add, the trans scan card obtained with argument 1 gets
                                // the warrior, looked up again from the character's string form,
                                // and then the quick sphere and virtFond are refreshed.
                                if (!VarG.revirtliste.Contains(firstLyokoGuerrierTarget.character))
                                {
                                    VarG.revirtliste.Add(firstLyokoGuerrierTarget.character);
                                    action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                    PrgCarteScann.GetSpecific(CarteScannType.trans, 1).SetSelectedLw(LyokoGuerrier.GetByName(firstLyokoGuerrierTarget.character.ToString()));
                                    PrgCarteScann.GetSpecific(CarteScannType.none, 1).UpdateQuickSphereGetIn();
                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateDisplay();
                                }
                            }
                            else
                            {
                                PrgAnomaly.ExecuteAnomalyNewSystem(AnomalyString.lgDataUnhashError, OSTarget.secondary);
                            }
                        }
                        else
                        {
                            MSG.Aff("set forceTransTabOpen to ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        }
                    }
                    return false;
                }
                // Token counts other than one and three end here.
                MSG.Aff("woodnymph", Pupitre.GetCurrentlyUsedOS(), MSGcolor.greyList);
                return false;
            }
            else if (cutDebut == "" || cutDebut == "")
            {
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence(" onSector ", OSTarget.real, MSGcolor.yellow);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.Aff("%", OSTarget.secondary, MSGcolor.blue);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("navskidDockingOff", OSTarget.real, MSGcolor.blue);
                    return true;
                }
                else if (cmdValues.Length == 1)
                {
                    if (cutValeur0.IsLyoko() && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && (LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.lyoko_scanMonitoring))
                        {
                            LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.BecomesSoldXana();
                        }
                        else
                        {
                            action.AffMultiple(MSG.GetSentence("GAIN AP POUR ").Replace("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.purple);
                        }
                    }
                    else
                    {
                        MSG.Aff("nuclearstation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    }
                    return false;
                }
                MSG.Aff("aelita", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return false;
            }
            else if (cutDebut == "Call DiaryWriting Sequence" || cutDebut == "")
            {
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("keyboardInput_Left", OSTarget.secondary, MSGcolor.blue);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("container not specified, trying to find it automatically...", OSTarget.secondary, MSGcolor.orange);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.Aff("LookingAtGameObject", OSTarget.secondary, MSGcolor.green);
                    return false;
                }
                else if (cmdValues.Length == 8)
                {
                    if (cutValeur0.IsLyoko() && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.secondary).ChangeMémoireLw(LyokoGuerrier.GetByName(cutValeur0), false);
                    }
                    else
                    {
                        MSG.Aff("no", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    }
                    return false;
                }
                // Any token count other than eight prints this message and returns false.
                MSG.Aff("shortwing", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return false;
            }

            // Reached by an accepted first token that matches none of the branches above; it
            // returns true with no action.
            return true;
        }
    }
}
