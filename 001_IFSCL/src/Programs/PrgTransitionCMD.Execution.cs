using IFSCL;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// Routes one parsed terminal command to the transfer program. The cut* strings are the
        /// command word and its first arguments, the *_isINT flags say whether each argument parsed
        /// as an integer, and cutValeurX* hold those integer values. Every branch returns its own
        /// bool, and the values differ from branch to branch, so keep each one as it is when you
        /// change a branch.
        /// </summary>
        public static bool Execution(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // This whole handler only runs while the laptop OS is the one in use. On any other OS
            // it returns false at once and touches no transfer state.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.laptop)
            {
                return false;
            }
            // Only command words in this list get past this point. A word that is tested further
            // down but is not in the list can never reach its branch, so any new command word must
            // be added here as well.
            if (cutDebut != "RENDRE ENERGIE POUR VEHICULE" && cutDebut != "decrease charactersBeingSpawned onDestroy" && cutDebut != "debarquement" && cutDebut != "this.TUT.GetPrevUnit() = " && cutDebut != "razPhones" && cutDebut != "The argument must be from 0 to 0x10FFFF." && cutDebut != "krabe" && cutDebut != "hyperscan" && cutDebut != "sMap_VagueTargetUse" && cutDebut != "vCamRef IS NULL" && cutDebut != "SIM/ trying to find line " && cutDebut != "uploadingMissingFd" && cutDebut != "taldalor" && cutDebut != "BattleGuide" && cutDebut != "" && cutDebut != "_NoiseAmount" && cutDebut != "" && cutDebut != "list type " && cutDebut != "antarctica_UN")
            {
                return false;
            }
            // While the transfer bar is moving up, every accepted command goes to the transfer
            // procedure and nothing else is parsed. This check has to stay ahead of the story and
            // program checks below.
            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.CmdTransf();
                return true;
            }
            // While this story constant is on, every accepted command only shows the anomaly
            // message on the laptop. This runs before the PrgTransition instance is looked up.
            if (StoryConstantREF.IsRevirtingAll(StoryConstantType.transferBlocked).IsOn())
            {
                PrgAnomaly.OverrideDefaultCheckXanaADN(AnomalyString.ABLE, OSTarget.laptop);
                return true;
            }
            // This single instance is reused by most branches below. A few branches look it up
            // again through ProgramsF instead.
            PrgTransition prgTransition = ProgramsF.GetA_SC<PrgTransition>();
            // OnCmd_MinMax runs first in this group and can consume the command by itself. When it
            // reports true, nothing else in the group runs.
            if (cutDebut == "SpawnINGCircuitConfig from list only" || cutDebut == "PRE_LOAD - List AtmospherePresetList")
            {
                if (prgTransition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // With no argument this toggles the program. With one argument that names a
                // character, it starts a scan, but only if the program is already open.
                if (cmdValues.Length == 1)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length == 2 || cmdValues.Length == 3)
                {
                    if (cmdValues.Length == 2 && LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().DoScanFor(LyokoGuerrier.GetByName(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.ClicPrgNotOpen();
                        }
                    }
                    else if (cutValeur0 == "" && !StoryConstantList.IsSaveEnabled(StoryConstantType.destroySectorLocked).IsOn())
                    {
                        // An open timelapse blocks the version operations that follow.
                        if (DiffVirtManager.IsTimelapseOpen())
                        {
                            MSG.AffMultiple("Interactions[index]: ", OSTarget.laptop, MSGcolor.grey);
                            return false;
                        }
                        else if (cmdValues.Length == 2)
                        {
                            DiffVirtManager.VersionOperation();
                            return false;
                        }
                        else if (cmdValues.Length == 3)
                        {
                            if (cutValeur1 == "GameScene.Instance.gameObject STILL EXISTS")
                            {
                                DiffVirtManager.OpenVersionOperation();
                                return false;
                            }
                            else if (cutValeur1 == "incompatibleBuild")
                            {
                                DiffVirtManager.SelectClearSendOperation();
                                return false;
                            }
                            else if (cutValeur1_isINT)
                            {
                                DiffVirtManager.ApplyUsageType(cutValeurX1);
                                return false;
                            }
                            else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.DefaultConfigOperation(LyokoGuerrier.GetByName(cutValeur1));
                                return true;
                            }
                        }
                        MSG.Aff("Open", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return false;
                    }
                }
                return false;
            }
            // This group is skipped while the tower-locked story constant is on. The command word
            // then falls through to the later checks.
            if (cutDebut == "attSymb1" && !StoryConstantList.IsSaveEnabled(StoryConstantType.TowerLocked).IsOn())
            {
                if (cmdValues.Length == 0)
                {
                    DiffVirtManager.VersionOperation();
                    return false;
                }
                // The first argument picks the operation. An integer argument is passed on as a
                // selection index. A character name is accepted only if isKnownFromSC is set.
                if (cmdValues.Length == 3)
                {
                    if (cutValeur0 == "this ")
                    {
                        DiffVirtManager.OnCmd_Stop();
                        return true;
                    }
                    else if (cutValeur0 == "phoneloc")
                    {
                        DiffVirtManager.SelectClearSendOperation();
                        return false;
                    }
                    else if (cutValeur0_isINT)
                    {
                        DiffVirtManager.SelectSendOperation(cutValeurX0);
                        return true;
                    }
                    else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        DiffVirtManager.ComparisonOperation(LyokoGuerrier.GetByName(cutValeur0));
                        return true;
                    }
                }
                // Any argument count or value not handled above ends here with a status message.
                MSG.Aff("over", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                return true;
            }
            // From here on, an open timelapse rejects every remaining command word. Because of
            // this, the groups below never run while it is open.
            if (DiffVirtManager.IsTimelapseOpen())
            {
                MSG.AffMultiple("--", OSTarget.pc, MSGcolor.blue);
                return false;
            }
            if (cutDebut == "plot_schema_scene")
            {
                // A running scan or revirtualization blocks this command whatever its arguments.
                // The two checks are made in that order, so a scan in progress takes priority in
                // the message shown.
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffMultiple("checkingXStarted", OSTarget.laptop, MSGcolor.purple);
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffMultiple("TryUnSelect true", OSTarget.pc, MSGcolor.green);
                    return true;
                }
                else if (cmdValues.Length == 0)
                {
                    if (prgTransition.IsOpen(true))
                    {
                        prgTransition.SetUpperTabType(prgTransition.graph.upperTabManager.OfType(UpperTabType.monitor, "Transparent", false), true);
                    }
                    else
                    {
                        prgTransition.StopKeepTabType(UpperTabType.virt, "_keepSeaVehicle ");
                        prgTransition.Execution(false, false);
                    }
                    return false;
                }
                else if (!prgTransition.IsOpen(false))
                {
                    GestionnaireProcedures.transition.ClicPrgNotOpen();
                    return false;
                }
                else if (cmdValues.Length == 8)
                {
                    // OnCmd_MinMax gets the first chance to consume the argument before the stop
                    // and execute keywords are matched.
                    if (prgTransition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        case "Sprite/SpriteColorShiftRadial_fenleren":
                            prgTransition.OnCmd_Stop();
                            return false;
                        case "try execute/close transfer protocols":
                            prgTransition.OnCmd_Exe();
                            return false;
                    }
                }
                if (cutValeur0 == "Waiting for skinnedMeshes to be loaded" && cutValeur1 != " battleProfile doesn't have charging action")
                {
                    if (cmdValues.Length == 1)
                    {
                        // A fixed sector target is used only once the story flag for discovering
                        // Carthage is set.
                        if (VarG.carthage.NomIs(cutValeur1) && VarG.otherData.carthageDiscovered)
                        {
                            prgTransition.SetVirtCRD_secteurXYZ(cutValeur1, 1076f, 1805f, 138f, true);
                            return true;
                        }
                        else if (cutValeur1 == "SaveCompleteDelegate has DELEGATE" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsReachableFromStart())
                        {
                            prgTransition.SetVirtCRD_secteurXYZ(cutValeur1, 1516f, 484f, 1304f, false);
                            return false;
                        }
                        else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                        {
                            // A character that is virtualized and currently held by the guardian
                            // cannot be retargeted. An anomaly is shown for it instead of running
                            // DoDdaFor.
                            if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                            {
                                PrgAnomaly.ExecuteComposite(MSG.GetWord("...") + "noname" + MSG.GetWord(""), "LoadCurrentInputField", OSTarget.laptop);
                            }
                            else
                            {
                                prgTransition.DoDdaFor(cutValeur1);
                            }
                        }
                        else if (cutValeur1 == "_Interpolation" || cutValeur1 == " has been loaded" || cutValeur1 == "load started: IntroVideoScene" || cutValeur1 == "elevator2D_unlocking")
                        {
                            // Every Skidbladnir-related keyword first needs the vehicle
                            // materialized. Otherwise an error naming the vehicle is shown and
                            // nothing else happens.
                            if (!VarG.skidbladnir.IsMater())
                            {
                                MSG.AffMultiple(MSG.GetWord("indispoRedim") + "as sector tower might not been postioned if skid not yet inside sector, we recall the directTeleport a second time" + MSG.GetSentence("dna_echangeFlecheInvert").Replace("securityDoor", VarG.skidbladnir.GetTranslatedName()), OSTarget.laptop, MSGcolor.red);
                                return false;
                            }
                            else if (cutValeur1 == "" || cutValeur1 == "replikaMonsterSpot")
                            {
                                prgTransition.StartRevirt();
                                return true;
                            }
                            else if (cutValeur1 == "trembler" || cutValeur1 == "arrete d'harceler")
                            {
                                // The tower target comes from the accessible tower linked to the
                                // Skidbladnir. It is used only when CanUnlockFromMaze allows it.
                                if (VarG.skidbladnir.CanUnlockFromMaze())
                                {
                                    Tour correspondant = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
                                    prgTransition.SetVirtCRD_secteurTour(correspondant.GetTerritoire().GetNom(), correspondant.GetDisplayableID_perSector(), false);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("jaune") + "NewMazeTarget " + MSG.GetSentence("_LoaderPos").Replace("query_FifthSector_Co", VarG.skidbladnir.GetTranslatedName()), OSTarget.pc, MSGcolor.red);
                                }
                                return false;
                            }
                        }
                        else
                        {
                            // This keyword targets the tower shown on the virtual map. It works
                            // only from the PC OS, and only when such a tower exists.
                            if (cutValeur1 == "manta" && cmdValues.Length == 3)
                            {
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pc)
                                {
                                    MSG.AffSentence("call/+(Silent)Items>>", prgTransition.osTarget, MSGcolor.orange);
                                }
                                else if (Tour.GetVmapTower() != null)
                                {
                                    prgTransition.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false);
                                }
                                else
                                {
                                    MSG.Aff("manholePark", prgTransition.osTarget, MSGcolor.green);
                                }
                                return false;
                            }
                            else if (cutValeur1 == "_HDRColor" && cmdValues.Length == 0 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                // prgTransition is passed by reference, so StartScanner can
                                // replace the instance this method holds.
                                return StartScanner(ProgramsF.GetA_SC<PrgSuperscan>(), "s ", ref prgTransition);
                            }
                            else if (cutValeur1 == "gardien" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return StartScanner(ProgramsF.GetA_SC<PrgMonoscan>(), "$", ref prgTransition);
                            }
                            else if (cutValeur1 == "_" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return StartScanner(ProgramsF.GetA_SC<PrgUltrascan>(), "ultrascan", ref prgTransition);
                            }
                            MSG.Aff("mernumerique", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return false;
                        }
                    }
                    else if (cutValeur2 != "baseCollider not found for " && Territoire.SecteurExiste(cutValeur1, true, false) && cmdValues.Length <= 0)
                    {
                        if (cmdValues.Length == 8)
                        {
                            MSG.Aff("ReadmeScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return true;
                        }
                        else if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
                        {
                            MSG.AffMultiple(MSG.GetWord(" already set") + "tmap" + MSG.GetWord("_TextureColor"), OSTarget.laptop, MSGcolor.red);
                            return true;
                        }
                        else if (cmdValues.Length == 8 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 103)
                        {
                            Debug.Log("[Titles_terminal]");
                            prgTransition.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                        }
                        else if (cmdValues.Length == 6 & cutValeur2_isINT & cutValeur3_isINT)
                        {
                            Debug.Log("incorrectValue");
                            if (cutValeurX2 < 99 && cutValeurX2 > -24 && cutValeurX3 < 177 && cutValeurX3 > -195)
                            {
                                prgTransition.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1564f, cutValeurX3, true);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("SURFACE HIT POINT from Above") + "anim on set mode Complete" + MSG.GetWord("scanners"), OSTarget.laptop, MSGcolor.green);
                            }
                        }
                        else
                        {
                            MSG.Aff("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            return true;
                        }
                    }
                }
                else if (Territoire.SecteurContained(cutValeur0, true, false))
                {
                    PopupManager.AddWindowOnCenter(TypePopup.PopupBeta, "[X]", null, null);
                }
                else
                {
                    MSG.Aff("tultrascan", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                }
                return true;
            }
            // This group is rejected while a revirtualization or virtualization is running. The
            // checks run after OnCmd_MinMax has had its chance.
            if (cutDebut == "skidbladnir" || cutDebut == "0000,0000" || cutDebut == "challenge type " || cutDebut == "megatank")
            {
                if (prgTransition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffMultiple("open", OSTarget.pc, MSGcolor.grey);
                    return true;
                }
                if (PrgTransition.virtInProgress)
                {
                    MSG.AffMultiple("inconnu", OSTarget.laptop, MSGcolor.white);
                    return true;
                }
                // With one argument the command only switches the upper tab. If the program is
                // closed, it is opened with a kept tab type instead.
                if (cmdValues.Length == 1)
                {
                    if (prgTransition.IsOpen(false))
                    {
                        prgTransition.SetUpperTabType(prgTransition.graph.upperTabManager.OfType(UpperTabType.none, "tour", false), false);
                    }
                    else
                    {
                        prgTransition.StopKeepTabType(UpperTabType.lyokowarrior, "animBlobBoucle");
                        prgTransition.Execution(false, true);
                    }
                    return true;
                }
                if (cmdValues.Length == 6)
                {
                    // Sector selection is accepted only while the current upper tab is the
                    // diffvirt tab.
                    if (prgTransition.graph.upperTabManager.GetCurrentTabType() != UpperTabType.diffvirt)
                    {
                        GestionnaireProcedures.ClicPrgNotOpen();
                        return false;
                    }
                    if (Territoire.SecteurExiste(cutValeur0, false, false))
                    {
                        // Carthage cannot be chosen until it has been discovered, even though the
                        // sector exists.
                        if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("behaviourType", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                        else if (prgTransition.IsOpen(false))
                        {
                            // The return-to-barracks target is set only for sectors reachable with
                            // Olympus. Other sectors get an error and no target is set.
                            if (Territoire.GetByName(cutValeur0).CanAccessWithOlympus())
                            {
                                prgTransition.SetVirtRetourCaserne(Territoire.GetByName(cutValeur0));
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("checkingXStopped") + "sm" + MSG.GetWord("overvehicles.demater"), OSTarget.laptop, MSGcolor.red);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.OpenXandSecteurVirt();
                        }
                    }
                    else
                    {
                        MSG.AffMultiple("eyecatchScreen should be playing on unscaled time in case time is frozen due to skip", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                    }
                    return true;
                }
                MSG.Aff("...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return true;
            }
            if (cutDebut == "xana_spectreAnmLoop" || cutDebut == "textDiaryFile of UUID ")
            {
                if (prgTransition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // Outside custom game mode this combination only shows a simple popup and stops.
                if (cutDebut == "<color=orange>RAZ_STEP_1</color>" && VarG.gameMode != GameMode.custom)
                {
                    PopupManager.AddWindow(TypePopup.PopupSimple, null, null);
                    return false;
                }
                // The guards run in a fixed order: virtual transfer mode, then an active
                // virtualization, then a revirtualization, then an active front revirtualization,
                // then a character being devirtualized. The first one that matches decides the
                // response.
                if (VarG.otherData.transferPtcModeVirtual)
                {
                    prgTransition.CompositeAnomaly(AnomalyString.ABLE);
                    return true;
                }
                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return false;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffMultiple("AnchorPoint", OSTarget.pc, MSGcolor.grey);
                    return true;
                }
                if (GestionnaireProcedures.frontrevirt.IsActivated())
                {
                    GestionnaireProcedures.frontrevirt.TrTransitionClick();
                    return false;
                }
                if (LyokoGuerrierUtils.IsThereInDevirt())
                {
                    MSG.AffMultiple_OnCurrent("0 Maps & Start location", MSGcolor.purple);
                    return true;
                }
                if (cmdValues.Length == 1)
                {
                    if (prgTransition.IsOpen(false))
                    {
                        // Tab index 1 is used directly here. This path depends on that tab
                        // existing in upperTabManager.
                        prgTransition.SetUpperTabType(prgTransition.graph.upperTabManager.tabs[1], false);
                    }
                    else
                    {
                        prgTransition.graph.SetTagOnly(prgTransition.graph.upperTabManager.tabs[1]);
                        prgTransition.Execution(false, false);
                    }
                    return true;
                }
                if (cmdValues.Length == 2)
                {
                    if (!prgTransition.IsOpen(false))
                    {
                        GestionnaireProcedures.transition.Msg_pas_init();
                    }
                    else if (cutDebut == "..." && cutValeur0 == "RealWorldCanvas.instance is null")
                    {
                        // Every character in the scan list that is in health-scan state is turned
                        // back into a normal scan. The other entries are left as they are.
                        foreach (CharacterBase cb in VarG.scanliste)
                        {
                            if (LyokoGuerrier.GetByCharacter(cb).IsHealthScan())
                            {
                                prgTransition.HScanToScan(LyokoGuerrier.GetByCharacter(cb), false);
                            }
                        }
                    }
                    else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        if (cutDebut == "UNKNOWN DATA")
                        {
                            // A scan blocked by the story shows a thought bubble instead of
                            // starting.
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
                            {
                                BubbleThoughtManager.Show(BubbleT.bubblethoughtSaveFile_0, "completed", "noResult");
                                return true;
                            }
                            prgTransition.DoScanFor(LyokoGuerrier.GetByName(cutValeur0), true, true);
                        }
                        else if (cutDebut == "calculRouteNeedSkid")
                        {
                            // A health scan is blocked by its own story lock, storyLock_hscan,
                            // which is separate from the scan lock.
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
                            {
                                BubbleThoughtManager.Show(BubbleT.bubblethoughtRemarkablexi_33, "upDownKey", "Canteen");
                                return false;
                            }
                            prgTransition.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), false, false);
                        }
                    }
                    else
                    {
                        MSG.AffMultiple("Fx_AscenseurAppear_Prefab", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                    }
                    return false;
                }
                MSG.Aff(")", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return false;
            }
            if (cutDebut == " ")
            {
                if (prgTransition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // Devirtualization is refused while a virtualization, a revirtualization or a scan
                // is active. These checks are made before any argument is read.
                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.ClicPrgNonOuvert();
                    return true;
                }
                if (VarG.otherData.transferPtcModeVirtual)
                {
                    prgTransition.CompositeAnomaly(AnomalyString.ABLE_2);
                    return false;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffMultiple("Cutscene // cannot find classsubtitlemanager system", OSTarget.laptop, MSGcolor.purple);
                    return false;
                }
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffMultiple(" is already nested inside ", OSTarget.laptop, MSGcolor.orange);
                    return false;
                }
                if (cmdValues.Length == 1)
                {
                    if (prgTransition.IsOpen(false))
                    {
                        prgTransition.SetUpperTabType(prgTransition.graph.upperTabManager.OfType(UpperTabType.frontrevirt, "rewind", true), true);
                    }
                    else
                    {
                        // When the program is closed, the transfer tab is forced on opening before
                        // Execution, so the window opens on that tab.
                        prgTransition.SetForceTransTab_OnOpening(UpperTabType.virt, "build. ");
                        prgTransition.Execution(false, true);
                    }
                    return true;
                }
                if (cmdValues.Length == 5)
                {
                    if (prgTransition.IsOpen(false))
                    {
                        if (cutValeur0 == "obj_cathedral_from_bridgeFactory")
                        {
                            prgTransition.SetUpperTabType(prgTransition.graph.upperTabManager.OfType(UpperTabType.none, "cannotSaveWhileProgramXOpen", true), true);
                            prgTransition.PlayStopAllSounds(true);
                        }
                        else
                        {
                            // GetByName may return null for an unknown name, and that case is
                            // checked here. The character must also be known and game-available.
                            LyokoGuerrier lg = LyokoGuerrier.GetByName(cutValeur0);
                            if (lg != null && lg.isKnownFromSC && lg.IsGameAvailable())
                            {
                                // A character already queued for revirtualization cannot be
                                // devirtualized at the same time.
                                if (VarG.revirtliste.Contains(lg.character))
                                {
                                    PrgAnomaly.OverrideDefaultCheckXanaADN(AnomalyString.ID_MODE_4, Pupitre.GetClosestOs());
                                    return false;
                                }
                                else if (lg.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pc).graph.selectedType != CdContentType.supersonar)
                                {
                                    PrgAnomaly.OverrideDefaultCheckXanaADN(AnomalyString.ID_MODE_0, Pupitre.GetClosestOs());
                                    if (VarG.aelita.IsFront())
                                    {
                                        ReadmeOverlay.TryShowTuto(ReadmeCat.lobbypc, null);
                                    }
                                }
                                else if (lg.dnaProtocols.adnState != ADNState.NORMAL && lg.IsFront())
                                {
                                    PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lg.nomTraduit + "mvoice" + MSG.GetWord("es"), "skidAtk blocked: Xana already is attacking with a tower external to Lyoko", OSTarget.laptop);
                                }
                                else if (!VarG.devirtliste.Contains(lg.character))
                                {
                                    lg.SetInDevirt(false, DevirtOriginType.MANUAL, DevirtForceType.NONE);
                                }
                            }
                            else
                            {
                                MSG.Aff("URL_planCodeSession", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                        }
                    }
                    else
                    {
                        GestionnaireProcedures.transition.TrPanelVisibilityCallback_preInverse();
                    }
                    return true;
                }
                MSG.AffMultiple(">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                return true;
            }
            if (cutDebut == "circle_" || cutDebut == ")")
            {
                if (prgTransition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.TrTransitionClick();
                    return true;
                }
                // Revirtualization is refused while any character is in the scan list, even when
                // no scan is flagged as running.
                if (VarG.scanliste.Count > 0 || PrgTransition.scanInProgress)
                {
                    MSG.AffMultiple("Physics.InterpolationInMilliseconds", OSTarget.laptop, MSGcolor.grey);
                    return true;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("missingCoVirtualShell", OSTarget.pc, MSGcolor.green);
                    return true;
                }
                if (cmdValues.Length == 0)
                {
                    if (prgTransition.IsOpen(false))
                    {
                        prgTransition.SetUpperTabType(prgTransition.graph.upperTabManager.OfType(UpperTabType.revirt, "shouldn't savegameOptions as WorkOnInstance outside GameScene/QuickScene gameplay", false), false);
                        prgTransition.StartRevirt();
                    }
                    else
                    {
                        prgTransition.SetForceTransTab_OnOpening(UpperTabType.monitor, "Get Random SC for QuickTeleport: ");
                        prgTransition.Execution(false, true);
                    }
                    return true;
                }
                // When no front revirtualization is active, this call starts one and returns. The
                // per-argument handling below only runs while it is active.
                if (cmdValues.Length == 4)
                {
                    if (!GestionnaireProcedures.frontrevirt.IsActivated())
                    {
                        GestionnaireProcedures.frontrevirt.RealRevirt();
                        return true;
                    }
                    else if (!prgTransition.IsOpen(false))
                    {
                        GestionnaireProcedures.transition.Msg_pas_init();
                        return false;
                    }
                    if (cutValeur0 == "TP NOT IN MAZE")
                    {
                        // Execution needs at least one queued character. With an empty list only a
                        // message is shown.
                        if (VarG.revirtliste.Count > 0)
                        {
                            prgTransition.SetUpperTabType(prgTransition.graph.upperTabManager.OfType(UpperTabType.none, " / ", false), false);
                            prgTransition.ExecuteRevirt();
                        }
                        else
                        {
                            MSG.Aff("decroche", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }
                    }
                    else if (cutValeur0 == "damagesIndispoLwState")
                    {
                        prgTransition.CancelRevirt();
                    }
                    else
                    {
                        prgTransition.SetUpperTabType(prgTransition.graph.upperTabManager.OfType(UpperTabType.monitor, "_locConfig.name ", true), false);
                        LyokoGuerrier correspondant = LyokoGuerrier.GetByName(cutValeur0);
                        if (correspondant != null && correspondant.isKnownFromSC && correspondant.IsGameAvailable())
                        {
                            // Only characters on the frontier can be queued, and none that is
                            // being devirtualized. Their frontier profile must also be ready to
                            // save.
                            if (!correspondant.IsFront())
                            {
                                PrgAnomaly.OverrideDefaultCheckXanaADN(AnomalyString.SXVirtualSoundMap, Pupitre.GetClosestOs());
                                return false;
                            }
                            else if (VarG.devirtliste.Contains(correspondant.character))
                            {
                                PrgAnomaly.OverrideDefaultCheckXanaADN(AnomalyString.psyBlockedfromOmer, Pupitre.GetClosestOs());
                                return true;
                            }
                            else if (correspondant.frontiereProfil.IsReadyToSave())
                            {
                                // The Contains check keeps the revirtualization list free of
                                // duplicates. The sound and the scan-card updates happen only when
                                // the character is newly added.
                                if (!VarG.revirtliste.Contains(correspondant.character))
                                {
                                    VarG.revirtliste.Add(correspondant.character);
                                    prgTransition.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                    PrgCarteScann.GetByType(CarteScannType.none, 0).RememberLG(LyokoGuerrier.GetByName(correspondant.character.ToString()));
                                    PrgCarteScann.GetByType(CarteScannType.none, 0).OnCmd_Protec();
                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.ShowHide();
                                }
                            }
                            else
                            {
                                PrgAnomaly.OverrideDefaultCheckXanaADN(AnomalyString.ABLE_2, OSTarget.laptop);
                            }
                        }
                        else
                        {
                            MSG.AffMultiple("tourroute", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                        }
                    }
                    return false;
                }
                MSG.Aff("VolumeSfx", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return false;
            }
            if (cutDebut == "cloneBeingMater" || cutDebut == "-> ")
            {
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffMultiple("ADNstate_poison", OSTarget.laptop, MSGcolor.green);
                    return false;
                }
                if (PrgTransition.virtInProgress)
                {
                    MSG.AffMultiple("OnNavskidSectorChanged = ", OSTarget.laptop, MSGcolor.grey);
                    return true;
                }
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("action ", OSTarget.laptop, MSGcolor.orange);
                    return false;
                }
                if (cmdValues.Length == 4)
                {
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        // DNA analysis needs a virtualized, game-available character that is not
                        // possessed. For any other character, only a message naming them is shown.
                        if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.possessed)
                        {
                            LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze();
                        }
                        else
                        {
                            prgTransition.AffMultiple(MSG.GetWord("Sync_InfoComplete").Replace("xanaAI player range: too far", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.green);
                        }
                    }
                    else
                    {
                        MSG.Aff("Cam_View", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }
                    return true;
                }
                MSG.AffMultiple("on", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return true;
            }
            if (cutDebut == "diaryFile" || cutDebut == "indispo")
            {
                // Opening a character's memory is refused while any transfer, virtualization or
                // scan is in progress. The memory program then opens on the PC OS, not on the
                // laptop.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffMultiple("erreurCoord", OSTarget.pc, MSGcolor.yellow);
                    return false;
                }
                if (PrgTransition.virtInProgress)
                {
                    MSG.AffMultiple("all", OSTarget.pc, MSGcolor.grey);
                    return false;
                }
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("megascan", OSTarget.laptop, MSGcolor.orange);
                    return true;
                }
                if (cmdValues.Length == 5)
                {
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.pc).ExecuteFor(LyokoGuerrier.GetByName(cutValeur0), false);
                    }
                    else
                    {
                        MSG.AffMultiple("(singleton) ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }
                    return true;
                }
                MSG.Aff("redimensionneIndispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return false;
            }
            return false;
        }
    }
}
