/*
 * Interprets one parsed console command for the transition program and carries out the matching
 * action, or prints a console message. The caller passes the raw argument array and pre-split
 * tokens: a leading keyword (cutDebut), up to four value strings, a flag per value saying whether
 * it parsed as an integer, and the parsed integers. Control first passes global gates: the active
 * OS, the accepted keyword set, the transfer bar and the attack flag. It then reaches a chain of
 * keyword groups; most groups refuse while a scan, virt or revirt is in progress and then branch
 * on cmdValues.Length. State is shared through static PrgTransition flags, VarG lists and
 * managers, and the PrgTransition instance held in the scope struct.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;
namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// The returned flag is chosen branch by branch, so each path sets its own value. Each
        /// integer parameter is read only after its matching _isINT flag tested true, so callers
        /// must fill each pair together. For example, cutValeurX1 is used only once
        /// cutValeur1_isINT holds.
        /// </summary>
        public static bool ExecuteTransitionCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands are acted on only while ScanExterieurDown is the OS in use. From any other
            // OS the method returns true at once, with no output.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.ScanExterieurDown)
            {
                return true;
            }
            // A leading keyword outside this fixed set stops here with false and no message. Every
            // later comparison on cutDebut runs only for values that got through this check.
            if (cutDebut != "<color=red>instance=null</color>" && cutDebut != "all ProgramsF should have already been generated" && cutDebut != "SIGNAL onReadyToQuit" && cutDebut != "combine" && cutDebut != "grillesConnexionAnim" && cutDebut != "UnlockAllPanels" && cutDebut != "" && cutDebut != "DoFadeOut Stopped because RAZ.restarting or !GameScene.initEnd" && cutDebut != "SetLocationProperties: " && cutDebut != "no" && cutDebut != "\n<color=grey>" && cutDebut != "OnDestroy localisateurCRD" && cutDebut != "_BaseMap" && cutDebut != "navskidS" && cutDebut != "MUTE FALSE COUNTDOWN" && cutDebut != "jeremie" && cutDebut != " camp</color>" && cutDebut != "POPUP/ Cancel: " && cutDebut != ".json")
            {
                return false;
            }
            // While the transfer bar is moving up, the command is spent on sending it back down.
            // The command itself is not carried out.
            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.MoveDownBarreTransfert();
                return false;
            }
            // The xanaAttaque story constant blocks all transition commands. An anomaly is raised
            // on the ScanInt OS. Because this gate sits before every keyword group, no group runs
            // while the constant is set.
            if (StoryConstantREF.Get(StoryConstantType.xanaAttaque).IsSet())
            {
                PrgAnomaly.ThrowTopXanaAttack(AnomalyString.cannotRevirtualize_virtInAttackMode, OSTarget.ScanInt);
                return true;
            }
            // The local is declared without initialization and only its _action field is assigned.
            // The compiler accepts that only for a struct, and the struct is later passed by ref
            // to the scan helpers.
            TransitionCommandScope scope;
            // _action holds the PrgTransition instance that later groups open, query and drive.
            scope._action = ProgramsF.GetA_SC<PrgTransition>();
            // In this group OnCmd_MinMax is tried first, with the first value and the argument
            // count. If it reports true, the command ends there with true.
            if (cutDebut == "SIGNAL receiveAtk" || cutDebut == "noinit")
            {
                if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                // With no arguments, ExecuteOrClose is called on the transition program.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length == 8 || cmdValues.Length == 7)
                {
                    // With seven or eight arguments, a known warrior name is selected if the
                    // program is open. When the program is closed, only the prompt history is
                    // reset.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen())
                        {
                            ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.GetByName(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.InitEditFieldInteractivalPromptHistory();
                        }
                    }
                    else if (cutValeur0 == "houseishiyama" && !StoryConstantList.Get(StoryConstantType.scienceTelescopeBroken).IsSet())
                    {
                        // The houseishiyama target is accepted only while scienceTelescopeBroken
                        // is unset. While DiffVirtManager is running, it refuses further
                        // sub-commands with a blue message.
                        if (DiffVirtManager.IsRunning())
                        {
                            MSG.AffSentence("enterCommand", OSTarget.ScanExterieurDown, MSGcolor.blue);
                            return true;
                        }
                        // Eight arguments start the manager. Seven arguments read a sub-command
                        // from the second value, checked in this order: two fixed words that stop
                        // it in two different ways, an integer universal id, and a known warrior
                        // to add.
                        if (cmdValues.Length == 8)
                        {
                            DiffVirtManager.Call();
                            return true;
                        }
                        if (cmdValues.Length == 7)
                        {
                            if (cutValeur1 == "is a tower ")
                            {
                                DiffVirtManager.OnCmd_ExeStop();
                                return true;
                            }
                            if (cutValeur1 == "ƶ")
                            {
                                DiffVirtManager.OnCmd_Stop();
                                return false;
                            }
                            // Example: cutValeur1 "12" comes with cutValeur1_isINT true and
                            // cutValeurX1 12, so ExecuteForUniId(12) runs and false is returned.
                            if (cutValeur1_isINT)
                            {
                                DiffVirtManager.ExecuteForUniId(cutValeurX1);
                                return false;
                            }
                            if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur1));
                                return false;
                            }
                        }
                        // A seven-argument form whose second value matched none of the
                        // sub-commands above ends with this grey message and true.
                        MSG.AffSentence("no more lw translated xana stops its attack as he was trying to take control of the tower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;
                    }
                }
                // Reached with zero arguments, with counts other than 0, 7 and 8, or when a seven-
                // or eight-argument first value is a warrior or matches neither handled case.
                return true;
            }
            // This diff-virt group is used only while the miniMap story constant is unset. It is
            // tested before the IsLocked check below, so a locked manager does not block it.
            if (cutDebut == "Save file not found in " && !StoryConstantList.Get(StoryConstantType.miniMap).IsSet())
            {
                if (cmdValues.Length == 0)
                {
                    // With no arguments, OnCmd_DiptychO is called and false is returned.
                    DiffVirtManager.OnCmd_DiptychO();
                    return false;
                }
                // Four arguments carry a sub-command in the first value, checked in this order:
                // two fixed words that stop or execute, an integer, and a known warrior to add.
                // Example: "40" parsed as an integer calls Update_DiffOverloadPercent(40).
                if (cmdValues.Length == 4)
                {
                    if (cutValeur0 == "...")
                    {
                        DiffVirtManager.OnCmd_Stop();
                        return false;
                    }
                    if (cutValeur0 == "cartescann - OnScanCalled for NULL LW")
                    {
                        DiffVirtManager.OnCmd_Exe();
                        return false;
                    }
                    if (cutValeur0_isINT)
                    {
                        DiffVirtManager.Update_DiffOverloadPercent(cutValeurX0);
                        return false;
                    }
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur0));
                        return false;
                    }
                }
                // Any other count, or a four-argument value that matched nothing, prints this
                // green message and returns true.
                MSG.AffSentence("play as one COMPLETE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return true;
            }
            // From here on, a locked DiffVirtManager refuses every remaining group with a red
            // message and true.
            if (DiffVirtManager.IsLocked())
            {
                MSG.AffSentence("granted", OSTarget.ScanExterieurDown, MSGcolor.red);
                return true;
            }
            // In this group, a scan or revirt already in progress refuses the command before the
            // argument count is examined.
            if (cutDebut == "pressToContinueEdit")
            {
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("accentor", OSTarget.ScanExterieurDown, MSGcolor.red);
                    return true;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("CutsceneManager is already playing cutscene '", OSTarget.ScanInt, MSGcolor.blue);
                    return true;
                }
                // With a single argument, an open program switches to the diff-virt upper tab. A
                // closed program first has the sectors partition requested for its next
                // activation, and only then is started by Execution.
                if (cmdValues.Length == 1)
                {
                    if (scope._action.IsOpen())
                    {
                        scope._action.SetDiffVirt_Unsafe(scope._action.graph.upperTabManager.GetUpperTabTypePattern(UpperTabType.diffvirt, "", update: true), false);
                    }
                    else
                    {
                        scope._action.ImplorePartitionOnNextActivation(UpperTabType.sectors, "', cannot play DiaryWritingSequence");
                        scope._action.Execution(atStart: true, increment: true);
                    }
                    return false;
                }
                // Longer commands need the program open. If IsOpen(atStart: false) fails, the
                // transition procedure is opened and the command ends without its arguments being
                // processed.
                if (!scope._action.IsOpen(atStart: false))
                {
                    GestionnaireProcedures.transition.Open();
                    return true;
                }
                // With two arguments, OnCmd_MinMax gets the first say, then "close" stops the
                // program and "skipKey" executes it. Other words fall through to the checks below.
                if (cmdValues.Length == 2)
                {
                    if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        case "close":
                            scope._action.OnCmd_Stop();
                            return false;
                        case "skipKey":
                            scope._action.OnCmd_Exe();
                            return true;
                    }
                }
                // Coordinate sub-command. With four arguments the second value names a target.
                // With other counts of at least two, the second value must be a map tower
                // territory.
                if (cutValeur0 == "_3D_B" && cutValeur1 != "TODO 48X")
                {
                    if (cmdValues.Length == 4)
                    {
                        // Carthage is accepted only once otherData.carthageDiscovered is set; it
                        // gets fixed coordinates and a confirmation message. The "close" target
                        // needs the skidbladnir materialized and near Carthage, and its fixed
                        // coordinates are set without a message.
                        if (VarG.carthage.IsSameName(cutValeur1) && VarG.otherData.carthageDiscovered)
                        {
                            scope._action.SetVirtCRD_secteurXYZ(cutValeur1, 699f, 182f, 468f, setMsg: true);
                            return true;
                        }
                        if (cutValeur1 == "close" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsNearCarthage())
                        {
                            scope._action.SetVirtCRD_secteurXYZ(cutValeur1, 487f, 489f, 814f, setMsg: false);
                            return true;
                        }
                        // A known warrior is passed to AddLW. The exception is a warrior that is
                        // virtualized and is the one held in gardienFonction.capturedLw: a
                        // composite anomaly is shown on ScanInt instead.
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                        {
                            if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                            {
                                PrgAnomaly.ExecuteComposite(MSG.GetWord("hub") + "\ninitConsoleCode********************************************CONSOLE CODE INITIALIZATION\nActivating main protocols Alpha 9 - Beta 6 - Gamma 7 // access\n************.main system online and ready*********all system enabled********\n******************************" + MSG.GetWord("query_FifthSector_Co"), "RedToGreen", OSTarget.ScanInt);
                            }
                            else
                            {
                                scope._action.AddLW(cutValeur1);
                            }
                        }
                        else if (cutValeur1 == "there's an an empty event result action - to be reported to Tamsin" || cutValeur1 == "" || cutValeur1 == "-/" || cutValeur1 == "superScorpion2D")
                        {
                            // These target words need the skidbladnir materialized. Otherwise a
                            // red message is printed, with the translated skidbladnir name
                            // replacing the [X] placeholder, and false is returned.
                            if (!VarG.skidbladnir.IsMater())
                            {
                                MSG.AffSentence(MSG.GetWord("Base Layer") + "*******************************************\n" + MSG.GetWord("_noise").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.ScanExterieurDown, MSGcolor.red);
                                return false;
                            }
                            if (cutValeur1 == "Awake" || cutValeur1 == "' not found for subtitle: ")
                            {
                                scope._action.ResetCodeContent();
                                return false;
                            }
                            if (cutValeur1 == "stint" || cutValeur1 == "BitmapContent/Spritesheet/sps_cercleMainMenu")
                            {
                                if (VarG.skidbladnir.IsOnCentralTower())
                                {
                                    Tour tour = Tour.GetVmapTowerByID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
                                    scope._action.SetVirtCRD_secteurTour(tour.GetTerritoire().GetNom(), tour.GetDisplayableID_perSector(), setMsg: false);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("Asset for ") + "agenda_activitySlot_" + MSG.GetWord("crd").Replace(" | OS=", VarG.skidbladnir.GetTranslatedName()), OSTarget.ScanInt, MSGcolor.red);
                                }
                                return false;
                            }
                        }
                        else
                        {
                            if (cutValeur1 == " _playable.playableAsset in linkedPlayables not assigned" && cmdValues.Length == 3)
                            {
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.ScanExterieurDown)
                                {
                                    MSG.AffSentence("Waiting for items to be loaded", scope._action.osTarget, MSGcolor.blue);
                                }
                                else if (Tour.GetVmapTower() != null)
                                {
                                    scope._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), setMsg: true);
                                }
                                else
                                {
                                    MSG.AffMultiple("editFdCode", scope._action.osTarget, MSGcolor.green);
                                }
                                return true;
                            }
                            if (cutValeur1 == "teal" && cmdValues.Length == 6 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                return ExecuteSuperscanCommand(ProgramsF.GetA_SC<PrgSuperscan>(), "_InvertLum", ref scope);
                            }
                            // With four arguments and a matching second value, control passes to
                            // ExecuteScanCommand with the monoscan program, but only if that
                            // program is installed. The scope goes by ref, and the helper's result
                            // is returned as is.
                            if (cutValeur1 == "connexionInterface" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return ExecuteScanCommand(ProgramsF.GetA_SC<PrgMonoscan>(), "cicadabird", ref scope);
                            }
                            if (cutValeur1 == "_trueOrFakeBuildCode2" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return ExecuteScanCommand(ProgramsF.GetA_SC<PrgUltrascan>(), "pas assez d'énergie pour renforcer l'activation de la tour", ref scope);
                            }
                            // A four-argument target that none of the checks above recognised
                            // prints this yellow message and returns true.
                            MSG.AffMultiple("meduse", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                    }
                    else if (cutValeur2 != "impoScanInProgress" && Territoire.IsMapTowerTerritory(cutValeur1, false, false) && cmdValues.Length >= 2)
                    {
                        if (cmdValues.Length == 2)
                        {
                            MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            return false;
                        }
                        // A territory that CanBeTargetedForVirt rejects is refused before any
                        // coordinate value is used.
                        if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
                        {
                            MSG.AffMultiple(MSG.GetWord("Fireworks") + "william" + MSG.GetWord("GameScene"), OSTarget.ScanExterieurDown, MSGcolor.red);
                            return true;
                        }
                        // Eight arguments select a tower by number in the third value, accepted
                        // from 1 to 71 inclusive. Example: cutValeurX2 = 5 passes, and the tower
                        // is set from the string cutValeur2. With 72 the test fails, and since the
                        // count is not 7, the comma message below is printed and true returned.
                        if (cmdValues.Length == 8 & cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 71)
                        {
                            UnityEngine.Debug.Log("voicefalse");
                            scope._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, setMsg: false);
                        }
                        else if (cmdValues.Length == 7 & cutValeur2_isINT & cutValeur3_isINT)
                        {
                            UnityEngine.Debug.Log("SetVirtCRD_secteurTour: sectorName= ");
                            // Coordinates are set only when X and Z pass every bound in this
                            // condition. The Y value is always fixed at 499, and Z is cutValeurX3
                            // as parsed.
                            if (cutValeurX2 < 54 && cutValeurX2 > -161 && cutValeurX3 > -59 && cutValeurX3 < -35)
                            {
                                scope._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 499f, cutValeurX3, setMsg: true);
                            }
                            else
                            {
                                // This message is shown when any bound fails. Example: X = 10 with
                                // Z = -40 passes all four tests, but X = 10 with Z = -30 fails Z <
                                // -35 and lands here.
                                MSG.AffMultiple(MSG.GetWord(" it has been already called/played during this same second") + "clone_polymorphe" + MSG.GetWord("-"), OSTarget.ScanInt, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            // This catches counts from three upward other than 7 and 8, plus 7 or
                            // 8 without the required integers or with an out-of-range tower
                            // number.
                            MSG.Aff(",", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return true;
                        }
                    }
                }
                else if (Territoire.IsMapTowerTerritory(cutValeur0, false, true))
                {
                    // When the first value is not the coordinate word, a name that
                    // IsMapTowerTerritory accepts (called here with different flags than above)
                    // opens the scannerSect4 popup.
                    PopupManager.Open(TypePopup.scannerSect4, "navskid");
                }
                else
                {
                    MSG.Aff("navskid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                }
                // Paths in this group that have no return of their own end here with false. These
                // include a successful coordinate set and a warrior passed to AddLW.
                return false;
            }
            // In this sector display group, OnCmd_MinMax runs first. A revirt or virt in progress
            // then refuses the command, each with its own message and return value.
            if (cutDebut == " is outside the bounds of block CodeContent - total lines (" || cutDebut == "annexeCarteClose" || cutDebut == "ResetCountdown not yet supported for this type of item" || cutDebut == "obj_bridgeFactory_from_cathedral")
            {
                if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("UHDidle", OSTarget.ScanExterieurDown, MSGcolor.blue);
                    return false;
                }
                if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("manta", OSTarget.ScanInt, MSGcolor.magenta);
                    return true;
                }
                // With no arguments, an open program switches to the upper tab pattern built for
                // none. A closed program gets the monitor chart button forced and is started.
                if (cmdValues.Length == 0)
                {
                    if (scope._action.IsOpen(atStart: false))
                    {
                        scope._action.SetUpperTabType(scope._action.graph.upperTabManager.GetUpperTabTypePattern(UpperTabType.none, "Fx_ReseauWorldDestruction_Prefab", update: true), true);
                    }
                    else
                    {
                        scope._action.ForceChartBtnOpen(UpperTabType.monitor, "Asset for ");
                        scope._action.Execution(atStart: true, increment: true);
                    }
                    return true;
                }
                // Two arguments only act while the monitor tab is current. From any other tab, the
                // prompt history is reset instead.
                if (cmdValues.Length == 2)
                {
                    if (scope._action.graph.upperTabManager.GetCurrentType() != UpperTabType.monitor)
                    {
                        GestionnaireProcedures.InitEditFieldInteractivalPromptHistory();
                        return true;
                    }
                    if (Territoire.IsMapTowerTerritory(cutValeur0, true, false))
                    {
                        // Carthage stays unavailable until otherData.carthageDiscovered is set;
                        // before that a short message is printed. A targetable territory is
                        // displayed when the program is open, and a closed program is opened
                        // instead.
                        if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                        }
                        if (scope._action.IsOpen())
                        {
                            if (Territoire.GetByName(cutValeur0).CanBeTargetedForVirt())
                            {
                                scope._action.DisplaySector(Territoire.GetByName(cutValeur0));
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("VERY HIGH") + "IntroVideoScene" + MSG.GetWord(""), OSTarget.ScanExterieurDown, MSGcolor.red);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.Open();
                        }
                    }
                    else
                    {
                        MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                    }
                    return false;
                }
                // Any other count prints a grey message and returns false.
                MSG.Aff("fr", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return false;
            }
            else
            {
                // In this virtualization group the checks run in a fixed order: OnCmd_MinMax,
                // transferPtcModeVirtual, an activated virt procedure, revirt in progress, an
                // activated front revirt, and devirt in progress. This order decides which outcome
                // wins when several conditions hold at once.
                if (cutDebut == "crossbill" || cutDebut == ")")
                {
                    if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return true;
                    }
                    if (cutDebut == "AUDIO_EN" && VarG.gameMode != GameMode.virt)
                    {
                        PopupManager.Open(TypePopup.gotoOverride);
                        return false;
                    }
                    if (VarG.otherData.transferPtcModeVirtual)
                    {
                        scope._action.CompositeAnomaly(AnomalyString.favsPhoneNumTitle);
                        return true;
                    }
                    // An activated virt procedure is switched off with OnInteractOff, and the
                    // command itself is dropped with false.
                    if (GestionnaireProcedures.virt.IsActivated())
                    {
                        GestionnaireProcedures.virt.OnInteractOff();
                        return false;
                    }
                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.AffSentence("ReplikaGuide ", OSTarget.ScanInt, MSGcolor.grey);
                        return false;
                    }
                    if (GestionnaireProcedures.frontrevirt.IsActivated())
                    {
                        GestionnaireProcedures.frontrevirt.OnInteractOffWithZero();
                        return false;
                    }
                    // While any warrior is in devirt, this group refuses new commands with a blue
                    // message.
                    if (LyokoGuerrierUtils.IsThereInDevirt())
                    {
                        MSG.Aff_OnCurrent("drain skid empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko", MSGcolor.blue);
                        return false;
                    }
                    // With one argument, an open program selects the second upper tab (tabs[1]). A
                    // closed program is forced open on that tab and then started.
                    if (cmdValues.Length == 1)
                    {
                        if (scope._action.IsOpen(atStart: false))
                        {
                            scope._action.SetUpperTabType(scope._action.graph.upperTabManager.tabs[1], false);
                        }
                        else
                        {
                            scope._action.graph.SetForceTransTabOpen(scope._action.graph.upperTabManager.tabs[1]);
                            scope._action.Execution(atStart: true, increment: true);
                        }
                        return true;
                    }
                    if (cmdValues.Length == 7)
                    {
                        // Seven arguments require an open program. If it is closed, the transition
                        // procedure is closed and true is returned.
                        if (!scope._action.IsOpen(atStart: false))
                        {
                            GestionnaireProcedures.transition.Close();
                        }
                        else if (cutDebut == "passage" && cutValeur0 == "carthage")
                        {
                            foreach (CharacterBase item in VarG.scanliste)
                            {
                                if (LyokoGuerrier.GetByCharacter(item).IsHealthScan())
                                {
                                    scope._action.HScanToScan(LyokoGuerrier.GetByCharacter(item), true);
                                }
                            }
                        }
                        else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            if (cutDebut == "TODO 46X")
                            {
                                if (LyokoGuerrier.GetFromUnivLw(cutValeur0).storyLock_scan)
                                {
                                    BubbleThoughtManager.Aff(BubbleT.symbiOverloadBegin, "drongo", "\n[W1]confirmed - loading structure");
                                    return true;
                                }
                                scope._action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), false, false);
                            }
                            else if (cutDebut == "StringValue '")
                            {
                                if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
                                {
                                    BubbleThoughtManager.Aff(BubbleT.revirtSuccess, "jingleBattleFail", "Mouse Y");
                                    return false;
                                }
                                scope._action.HScanExecute(LyokoGuerrier.GetByName(cutValeur0), false, true);
                            }
                        }
                        else
                        {
                            // A first value that is not a known warrior gets this message.
                            MSG.Aff("coreTeleporter", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                        }
                        return true;
                    }
                    // Counts other than 1 and 7 print a blue message and return true.
                    MSG.Aff("_IgnoreTimescale", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return true;
                }
                // This devirtualization group is refused or redirected, in this order, by
                // OnCmd_MinMax, an activated virt procedure, the ptc virtual mode, a revirt in
                // progress and a scan in progress.
                if (cutDebut == "Physics.FetchResults")
                {
                    if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return true;
                    }
                    if (GestionnaireProcedures.virt.IsActivated())
                    {
                        GestionnaireProcedures.virt.OnInteractOff();
                        return false;
                    }
                    if (VarG.otherData.transferPtcModeVirtual)
                    {
                        scope._action.CompositeAnomaly(AnomalyString.ptcMute);
                        return true;
                    }
                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.AffMultiple("Pupitre RAZ_FromRestart Start", OSTarget.ScanExterieurDown, MSGcolor.yellow);
                        return true;
                    }
                    if (PrgTransition.scanInProgress)
                    {
                        MSG.AffSentence("gardien", OSTarget.ScanExterieurDown, MSGcolor.white);
                        return true;
                    }
                    // With one argument, an open program switches to the lyokowarrior tab. A
                    // closed program queues the none partition and starts with atStart and
                    // increment both false.
                    if (cmdValues.Length == 1)
                    {
                        if (scope._action.IsOpen())
                        {
                            scope._action.SetUpperTabType(scope._action.graph.upperTabManager.GetUpperTabTypePattern(UpperTabType.lyokowarrior, " / FromFENLEREN ", update: true), false);
                        }
                        else
                        {
                            scope._action.ImplorePartitionOnNextActivation(UpperTabType.none, "Open");
                            scope._action.Execution(atStart: false, increment: false);
                        }
                        return false;
                    }
                    // Six arguments act only on an open program. A closed program is opened
                    // instead. One reserved first value switches to the diff-virt tab and calls
                    // OnCmd_DiptychE with addToRevirt set.
                    if (cmdValues.Length == 6)
                    {
                        if (scope._action.IsOpen(atStart: false))
                        {
                            if (cutValeur0 == "-\n-")
                            {
                                scope._action.SetUpperTabType(scope._action.graph.upperTabManager.GetUpperTabTypePattern(UpperTabType.diffvirt, "shortcut4", update: true), false);
                                scope._action.OnCmd_DiptychE(addToRevirt: true);
                            }
                            else
                            {
                                // Any other first value is looked up with GetFromUnivLw. A null,
                                // unknown or unavailable warrior gets the yellow message.
                                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetFromUnivLw(cutValeur0);
                                if (lyokoGuerrier != null && lyokoGuerrier.isKnownFromSC && lyokoGuerrier.IsGameAvailable())
                                {
                                    // A warrior already waiting in revirtliste cannot also be
                                    // queued here. A pinned anomaly reports this and the command
                                    // ends with true.
                                    if (VarG.revirtliste.Contains(lyokoGuerrier.character))
                                    {
                                        PrgAnomaly.ThrowTemporaryPinnedAnomaly(AnomalyString.favsTitle, Pupitre.GetClosestOsType());
                                        return true;
                                    }
                                    // aelita needs the enhanced CD content while the earth-code
                                    // flag is set. When aelita is on the front, the related
                                    // tutorial is also offered.
                                    if (lyokoGuerrier.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ScanInt).graph.selectedType != CdContentType.enhancedRttp)
                                    {
                                        PrgAnomaly.ThrowTopError(AnomalyString.badCommand_title, Pupitre.GetClosestOsType());
                                        if (VarG.aelita.IsFront())
                                        {
                                            ReadmeOverlay.TryShowTuto(ReadmeCat.ptcLaptop);
                                        }
                                    }
                                    else if (lyokoGuerrier.dnaProtocols.adnState != 0 && lyokoGuerrier.IsFront())
                                    {
                                        // A front warrior whose dnaProtocols.adnState is non-zero
                                        // is refused with a pinned anomaly built from its
                                        // translated name.
                                        PrgAnomaly.ThrowTemporaryPinnedAnomaly(VarG.twoPointsIndispo + lyokoGuerrier.nomTraduit + "' playing so we skip it" + MSG.GetWord("EndAnimVirt Step Alternatif 2/2 OK"), " is supersmoked By  => ", OSTarget.ScanExterieurDown);
                                    }
                                    else if (!VarG.devirtliste.Contains(lyokoGuerrier.character))
                                    {
                                        // The devirtliste check keeps duplicates out, so repeating
                                        // the command for a listed warrior changes nothing. New
                                        // entries are marked MANUAL, with force NONE.
                                        lyokoGuerrier.AddToDevirtList(true, DevirtOriginType.MANUAL, DevirtForceType.NONE);
                                    }
                                }
                                else
                                {
                                    MSG.Aff("S", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.Open();
                        }
                        return false;
                    }
                    // Counts other than 1 and 6 print a magenta message and return false.
                    MSG.Aff("healthDestabilizeTarget needed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                    return false;
                }
                // Besides the progress flags, this revirtualization group refuses when more than
                // one character is in scanliste. For example, a count of 2 refuses, while 1 or 0
                // lets the command through.
                if (cutDebut == "index" || cutDebut == "vn {0} {1} {2}\n")
                {
                    if (scope._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    if (GestionnaireProcedures.virt.IsActivated())
                    {
                        GestionnaireProcedures.virt.OnInteractOffWithZero();
                        return false;
                    }
                    if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                    {
                        MSG.AffSentence("_noise", OSTarget.ScanExterieurDown, MSGcolor.grey);
                        return true;
                    }
                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.AffSentence("\ntype(virtual_structure), dimension(:), allocatable::virtual_structures", OSTarget.ScanExterieurDown, MSGcolor.white);
                        return true;
                    }
                    // With one argument, an open program switches to the monitor tab and runs
                    // ReVirtualiserOrRevirt. A closed program is forced open and started.
                    if (cmdValues.Length == 1)
                    {
                        if (scope._action.IsOpen())
                        {
                            scope._action.SetUpperTabType(scope._action.graph.upperTabManager.GetUpperTabTypePattern(UpperTabType.monitor, "aelita", update: true), true);
                            scope._action.ReVirtualiserOrRevirt();
                        }
                        else
                        {
                            scope._action.ForceChartBtnOpen(UpperTabType.none, "");
                            scope._action.Execution(atStart: false, increment: false);
                        }
                        return true;
                    }
                    // Eight arguments need the front revirt procedure activated and the program
                    // open. If it is not activated, OnInteractOff is called and false returned. If
                    // the program is closed, Close_Delayed is scheduled and true returned.
                    if (cmdValues.Length == 8)
                    {
                        if (!GestionnaireProcedures.frontrevirt.IsActivated())
                        {
                            GestionnaireProcedures.frontrevirt.OnInteractOff();
                            return false;
                        }
                        if (!scope._action.IsOpen())
                        {
                            GestionnaireProcedures.transition.Close_Delayed();
                            return true;
                        }
                        // One reserved word calls ReVirtualiser when revirtliste holds at least
                        // one entry. With an empty list, only a grey message is printed.
                        if (cutValeur0 == "archivesSearch")
                        {
                            if (VarG.revirtliste.Count > 0)
                            {
                                scope._action.SetUpperTabType(scope._action.graph.upperTabManager.GetUpperTabTypePattern(UpperTabType.lyokowarrior, "", update: false), false);
                                scope._action.ReVirtualiser();
                            }
                            else
                            {
                                MSG.Aff("quality", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                        }
                        else if (cutValeur0 == ">")
                        {
                            scope._action.DisplaySectorNoTp();
                        }
                        else
                        {
                            // Any other first value switches to the devirt tab pattern first, and
                            // then tries to add the named warrior to revirtliste.
                            scope._action.SetUpperTabType(scope._action.graph.upperTabManager.GetUpperTabTypePattern(UpperTabType.devirt, ")", update: true), false);
                            LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(cutValeur0);
                            if (lyokoGuerrier != null && lyokoGuerrier.isKnownFromSC && lyokoGuerrier.IsGameAvailable())
                            {
                                // The warrior must be on the front and must not already be in
                                // devirtliste. This mirrors the revirtliste check in the
                                // devirtualization group, so a character never sits in both lists
                                // through these commands.
                                if (!lyokoGuerrier.IsFront())
                                {
                                    PrgAnomaly.ThrowTopError(AnomalyString.outOfSync, Pupitre.GetClosestOsType());
                                    return false;
                                }
                                if (VarG.devirtliste.Contains(lyokoGuerrier.character))
                                {
                                    PrgAnomaly.ThrowTopError(AnomalyString.titleType_hasToSelectDOS3, Pupitre.GetClosestOs());
                                    return true;
                                }
                                // The warrior is let in only when its frontiereProfil reports
                                // isAdaptedToInsertInList. Otherwise ThrowPopupErrorAndZeroScout
                                // is called.
                                if (lyokoGuerrier.frontiereProfil.isAdaptedToInsertInList())
                                {
                                    if (!VarG.revirtliste.Contains(lyokoGuerrier.character))
                                    {
                                        // A warrior already in revirtliste is not added twice. On
                                        // a real add, the sound plays, the warrior is appended to
                                        // the none-type scan card at index 0, that card is
                                        // refreshed, and the transition background flag is updated
                                        // to match the list.
                                        VarG.revirtliste.Add(lyokoGuerrier.character);
                                        scope._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                        PrgCarteScann.GetByType(CarteScannType.none, 0).Append(LyokoGuerrier.GetByName(lyokoGuerrier.character.ToString()));
                                        PrgCarteScann.GetSpecific(CarteScannType.none, 0).Refresh();
                                        ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateFlag();
                                    }
                                }
                                else
                                {
                                    PrgAnomaly.ThrowPopupErrorAndZeroScout(AnomalyString.ptcMute, OSTarget.ScanExterieurDown);
                                }
                            }
                            else
                            {
                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                        }
                        return true;
                    }
                    // Counts other than 1 and 8 print this message and fall through to the final
                    // return true.
                    MSG.AffSentence("TestScene_RealPlayer", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                }
                else if (cutDebut == "" || cutDebut == "Shaders/Dissolve/SpriteColorDissolveBorderTextureDodge")
                {
                    // A revirt, virt or scan in progress refuses this group, each with its own
                    // message and return value.
                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.AffSentence("call Incorrect value", OSTarget.ScanExterieurDown, MSGcolor.green);
                        return true;
                    }
                    if (PrgTransition.virtInProgress)
                    {
                        MSG.AffSentence("PushFront", OSTarget.ScanInt, MSGcolor.blue);
                        return true;
                    }
                    if (PrgTransition.scanInProgress)
                    {
                        MSG.AffSentence("quitter", OSTarget.ScanExterieurDown, MSGcolor.green);
                        return false;
                    }
                    if (cmdValues.Length == 5)
                    {
                        // With five arguments, a known warrior that is virtualized, game available
                        // and not under behaviourIncoherence control gets
                        // dnaProtocols.OnAddToVirt. In the other cases, a magenta message built
                        // from its capitalised translated name is shown.
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            if (LyokoGuerrier.GetFromUnivLw(cutValeur0).IsVirt() && LyokoGuerrier.GetFromUnivLw(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.behaviourIncoherence)
                            {
                                LyokoGuerrier.GetFromUnivLw(cutValeur0).dnaProtocols.OnAddToVirt();
                            }
                            else
                            {
                                scope._action.AffMultiple(MSG.GetWord("").Replace("virt", LyokoGuerrier.GetFromUnivLw(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.magenta);
                            }
                        }
                        else
                        {
                            MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                        return true;
                    }
                    else
                    {
                        // Any count other than five prints a message and returns false.
                        MSG.AffMultiple("ascenseurGarage_ToPrimary", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return false;
                    }
                }
                else if (cutDebut == "\n" || cutDebut == ":")
                {
                    // This group is also refused while a revirt, virt or scan is in progress.
                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.AffMultiple("incorrectValue", OSTarget.ScanInt, MSGcolor.green);
                        return true;
                    }
                    if (PrgTransition.virtInProgress)
                    {
                        MSG.AffSentence("MenuAudio DISPLAY", OSTarget.ScanInt, MSGcolor.yellow);
                        return false;
                    }
                    if (PrgTransition.scanInProgress)
                    {
                        MSG.AffMultiple("ftTarget_", OSTarget.ScanExterieurDown, MSGcolor.yellow);
                        return true;
                    }
                    // With no arguments, a known warrior in the first value is passed to
                    // ExecuteFor on the PrgMemoireLG program of the ScanInt OS.
                    if (cmdValues.Length == 0)
                    {
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.ScanInt).ExecuteFor(LyokoGuerrier.GetFromUnivLw(cutValeur0), true);
                        }
                        else
                        {
                            MSG.AffSentence("StopHealthDestabilization for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }
                        return true;
                    }
                    // Any non-zero count prints a blue message and returns false.
                    MSG.AffSentence("_FadeCharacter", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return false;
                }
            }
            // Reached when a keyword passed the accepted set but matched no group, and after the
            // fall-through at the end of the revirtualization group.
            return true;
        }
    }
}
