/*
 * Parses a pre-split console command and, when its head word matches, drives the
 * energy-transmission program obtained through ProgramsF.GetA_SC<PrgEnergieTransm>(). The two
 * public handlers share one shape: gate on ProgramsF.IsUsingScOrBranchedLp() and cutDebut, check
 * the program is installed and not story-locked, let OnCmd_MinMax and the one-word form act first,
 * require the window open, then branch on cmdValues.Length and on cutValeur0 and cutValeur1.
 * Targets come from Tour.liste, the vmap tower, a territory's towerList or, through helpers, a
 * tower-scan program's scanned tower. The fd value is passed by ref so helpers act on its _action.
 */
using UnityEngine;

namespace IFSCL
{

    public partial class PrgEnergieTransmCMD
    {
        /// <summary>
        /// Handles the command whose head is either of the two strings tested below; cmdValues is
        /// the whole split command, cutValeur0 to cutValeur3 are its argument words and the _isINT
        /// flags go with them. cutValeurX2 is used as a 1-based tower index, and only when
        /// cutValeur2_isINT is set. Returns true when the outer gates fail, false when the program
        /// is not installed, and a value chosen per branch otherwise.
        /// </summary>
        public static bool __BB_OBFUSCATOR_59(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Outside the state reported by IsUsingScOrBranchedLp, or with any other head word,
            // nothing runs and control falls to the final return true.
            if (ProgramsF.IsUsingScOrBranchedLp())
            {
                if (cutDebut == "FadeOutMusicGroup" || cutDebut == " setDNAState : " )
                {
                    PrgEnergieTransmCMD.fd action;
                    // The program instance lives in the _action field of a local fd so that the
                    // scan helpers can receive it by ref.
                    action._action = ProgramsF.GetA_SC<IFSCL.Programs.PrgEnergieTransm>();
                    // An uninstalled program leaves the command unhandled here and the method
                    // returns false.
                    if (action._action.installed)
                    {
                        if (StoryConstantList.__BB_OBFUSCATOR_84(StoryConstantType.playerInspirationLocked).__BB_OBFUSCATOR_28())
                        {
                            BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT._01_space, "Y", " SetActive False from buffer");
                            return true;
                        }
                        // A true result from OnCmd_MinMax ends handling before every other branch,
                        // so its argument forms take precedence over all those below.
                        if (action._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }
                        // A single-word command goes to ExecuteOrClose and returns false; every
                        // form with arguments is checked against IsOpen(true) next.
                        if (cmdValues.Length == 1)
                        {
                            action._action.ExecuteOrClose();
                            return false;
                        }
                        if (!action._action.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_17();
                            return false;
                        }
                        // Four words: cutValeur0 selects the action, and every path in this branch
                        // returns, so a four-word command never reaches the closing message at the
                        // end.
                        if (cmdValues.Length == 4)
                        {
                            // A numeric first argument is answered with an impossibleAction popup
                            // before the switch is tried.
                            if (cutValeur0_isINT)
                            {
                                IFSCL.UI.PopupManager.DisplayImpossible(IFSCL.UI.TypePopup.impossibleAction, "needsRevision_Earth", null, null);
                                return true;
                            }
                            switch (cutValeur0)
                            {
                                case "frontPageCurved":
                                case "PLAYERNAME":
                                    {
                                        if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
                                        {
                                            action._action.CompositeSentence("TestScene_AnyLOC", false);
                                            return true;
                                        }
                                        else
                                        {
                                            action._action.__BB_OBFUSCATOR_79(IFSCL.Programs.EnergyTargetType.tower, false);
                                        }
                                        return false;
                                    }
                                case "mech2D":
                                case "1":
                                case "QualityLevel":
                                case " / fromConfirm=":
                                    action._action.__BB_OBFUSCATOR_83(IFSCL.Programs.EnergyTargetType.skidbladnir, true);
                                    return true;
                                case "restaurer":
                                case "LOC_":
                                    if (ProgramsF.GetA_SC<IFSCL.Programs.PrgXanaCode>().__BB_OBFUSCATOR_64())
                                    {
                                        MSG.__BB_OBFUSCATOR_106("allocate", MSGcolor.white);
                                    }
                                    else
                                    {
                                        action._action.OnCmd_Exe();
                                    }
                                    return true;
                                default:
                                    // Any other first argument prints a grey message on the OS in
                                    // current use and returns true.
                                    MSG.__BB_OBFUSCATOR_59("\nhasDrainCoreAtkOnce = ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return true;
                            }
                        }
                        else if (cmdValues.Length == 7)
                        {
                            // Seven words: a first argument accepted as a territory is answered
                            // with the territoireSelected popup and false before any other test.
                            if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, true))
                            {
                                IFSCL.UI.PopupManager.__BB_OBFUSCATOR_17(IFSCL.UI.TypePopup.territoireSelected, "</color>", null, null);
                                return false;
                            }
                            // Only two second-argument values are acted on here; any other falls
                            // out of this block, past the three-word test, to the closing message.
                            if (cutValeur0 == "cEX_fqGoToScanners")
                            {
                                if (cutValeur1 == "Player-prev.log")
                                {
                                    action._action.__BB_OBFUSCATOR_14(IFSCL.Programs.EnergyTransmitMode.solo, true);
                                    return false;
                                }
                                if (cutValeur1 == "ShowOverlay AgendaDisplay - ")
                                {
                                    // The skidbladnir target is set first, then the same solo-mode
                                    // call as the branch above, and this path returns true instead
                                    // of false.
                                    action._action.__BB_OBFUSCATOR_64(IFSCL.Programs.EnergyTargetType.skidbladnir, false);
                                    action._action.__BB_OBFUSCATOR_14(IFSCL.Programs.EnergyTransmitMode.solo, true);
                                    return true;
                                }
                            }
                            else
                            {
                                if (cutValeur0 == "skidOnHold")
                                {
                                    // cutValeur1 picks where the tower comes from: the docked
                                    // skidbladnir, one of three scan programs, or the vmap; a
                                    // value matching no case falls through to the closing message.
                                    switch (cutValeur1)
                                    {
                                        case "retourGENERAL_energieNeeder":
                                        case "UTF-8":
                                            {
                                                if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
                                                {
                                                    MSG.Aff("e ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                    return false;
                                                }
                                                else if (VarG.skidbladnir.__BB_OBFUSCATOR_34() && VarG.skidbladnir.dockedType == IFSCL.VirtualWorld.SeaVehicleDockType.skidClamp)
                                                {
                                                    // The tower is read from Tour.liste at the guide's
                                                    // univID_accessibleTower, so that ID has to be a
                                                    // valid index into the list; this path returns true.
                                                    action._action.SelectSoloTower(IFSCL.VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                                                }
                                                else
                                                {
                                                    // Any other skidbladnir state shows a combined red
                                                    // message on the carthage OS, and the case still
                                                    // returns true.
                                                    MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("VolumeMusicGroup_Contextual") + ">>>>>>>RemoveTarget " + MSG.__BB_OBFUSCATOR_64("RedToGreen"), OSTarget.carthage, MSGcolor.red);
                                                }
                                                return true;
                                            }

                                        case "odd":
                                            // Hands the Superscan program, a title key and the fd
                                            // by ref to TargetScannedTower and returns its result;
                                            // the Monoscan and Ultrascan cases below use other
                                            // helpers with the same argument shape.
                                            return PrgEnergieTransmCMD.TargetScannedTower(ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>(), "commandslist", ref action);
                                        case "keyboardInput_Left":
                                            return PrgEnergieTransmCMD.__BB_OBFUSCATOR_63(ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>(), "CALLSTEP, we have cutscene '", ref action);
                                        case "failedOperation":
                                            return PrgEnergieTransmCMD.__BB_OBFUSCATOR_43(ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>(), "Pupitre RAZ_FromRestart End", ref action);
                                        case "cannot find REF ":

                                            // The vmap route is open only on the carthage OS;
                                            // other OSes get a red sentence on the program's
                                            // osTarget and true.
                                            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.carthage)
                                            {
                                                MSG.AffSentence("_SpeedXY", action._action.osTarget, MSGcolor.red);
                                                return true;
                                            }
                                            else if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null)
                                            {
                                                // GetVmapTower is called twice, once for the null
                                                // test and once for the argument; this path returns
                                                // false.
                                                action._action.__BB_OBFUSCATOR_48(IFSCL.VirtualWorld.Tour.GetVmapTower());
                                            }
                                            else
                                            {
                                                // No vmap tower: a yellow message on the program's
                                                // osTarget and false.
                                                MSG.__BB_OBFUSCATOR_59("DROPDOWN VALUE: ", action._action.osTarget, MSGcolor.yellow);
                                            }
                                            return false;
                                    }

                                }
                                else if (cutValeur0 == "impoRevirtInProgress")
                                {
                                    // The second seven-word family; cutValeur1 again selects the
                                    // tower source, and unmatched values reach the default
                                    // message.
                                    switch (cutValeur1)
                                    {
                                        case "sps_AelitaPapers_canada":
                                        case "":
                                            {
                                                // A GetStatus of zero gives a blue message;
                                                // otherwise IsDocked together with the skidClamp
                                                // dock type gates the call to ShutdownTower. Every
                                                // outcome of this case returns false.
                                                if (VarG.skidbladnir.GetStatus() != 0)
                                                {
                                                    if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == IFSCL.VirtualWorld.SeaVehicleDockType.skidClamp)
                                                    {
                                                        action._action.ShutdownTower(IFSCL.VirtualWorld.Tour.liste[VarG.skidbladnir.__BB_OBFUSCATOR_32().univID_accessibleTower], false, true);
                                                    }
                                                    else
                                                    {
                                                        MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("virtualBuilder_Started") + "softwareBlock" + MSG.GetSentence(">"), OSTarget.player, MSGcolor.blue);
                                                    }
                                                }
                                                else
                                                {
                                                    MSG.__BB_OBFUSCATOR_17("ImpoSkidLwInSea", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                }
                                                return false;
                                            }

                                        case " ":
                                            {
                                                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.carthage)
                                                {
                                                    MSG.__BB_OBFUSCATOR_90("tvPresentationBigSubject", action._action.osTarget, MSGcolor.white);
                                                }
                                                else if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null)
                                                {
                                                    action._action.__BB_OBFUSCATOR_50(IFSCL.VirtualWorld.Tour.GetVmapTower(), true, true);
                                                    return false;
                                                }
                                                else
                                                {
                                                    MSG.__BB_OBFUSCATOR_17(" AND ", action._action.osTarget, MSGcolor.purple);
                                                }
                                                return true;
                                            }

                                        case "F":
                                            // ShutdownAll(true) needs no target and returns true.
                                            action._action.ShutdownAll(true);
                                            return true;
                                        case "[X]":
                                            // Scan-based cases again delegate to helpers taking
                                            // the scan program, a title text and the fd by ref,
                                            // returning the helper's result.
                                            return PrgEnergieTransmCMD.__BB_OBFUSCATOR_97(ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>(), "Première tour utilisée lors de la première virt direct au pif non retrouvée (carthage ou détruite)", ref action);
                                        case "emergentCodeAnm":
                                            return PrgEnergieTransmCMD.__BB_OBFUSCATOR_19(ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>(), " ", ref action);
                                        case "ultrascan":
                                            return PrgEnergieTransmCMD.__BB_OBFUSCATOR_98(ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>(), "carthage countdown to reopen ADDED", ref action);
                                        default:
                                            // An unrecognised second argument gets a cyan message
                                            // and true.
                                            MSG.Aff(") ( portes de ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                            return true;
                                    }

                                }
                                else
                                {
                                    // A seven-word command whose first argument names none of the
                                    // three families prints a message and returns false without
                                    // reaching the three-word test.
                                    MSG.Aff("potdecolle", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                    return false;
                                }

                            }

                        }

                        // Reached by any form not already returned from above; it acts only for a
                        // three-word command whose cutValeur3 equals the tested word.
                        if (cmdValues.Length == 3 && cutValeur3 == "navskidVmap_Appear")
                        {
                            IFSCL.VirtualWorld.Territoire territoire = null;
                            if (cutValeur1 == "")
                            {
                                territoire = VarG.replikaParam;
                            }
                            else if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur1, false, true))
                            {
                                territoire = IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur1);
                            }
                            if (territoire != null && cutValeur2_isINT)
                            {
                                if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 < 1 || !territoire.towerList[cutValeurX2 - 1].__BB_OBFUSCATOR_26() || !territoire.__BB_OBFUSCATOR_71())
                                {
                                    MSG.Aff("embarquement", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return true;
                                }
                                // cutValeurX2 is 1-based, hence the minus one on each lookup; a
                                // cutValeur0 matching no case leaves the switch and reaches the
                                // closing message.
                                switch (cutValeur0)
                                {
                                    case "line-height":
                                        action._action.__BB_OBFUSCATOR_89(territoire.towerList[cutValeurX2 - 1], false, true);
                                        return false;
                                    case "diarykawa":
                                        {
                                            if (action._action.energyTransmitMode == IFSCL.Programs.EnergyTransmitMode.solo)
                                            {
                                                action._action.__BB_OBFUSCATOR_25(territoire.towerList[cutValeurX2 - 1]);
                                            }
                                            else
                                            {
                                                action._action.__BB_OBFUSCATOR_96(territoire.towerList[cutValeurX2 - 1]);
                                            }
                                            return true;
                                        }

                                }

                            }

                        }

                        // Every form not handled above ends here with a yellow message and true.
                        MSG.__BB_OBFUSCATOR_59("murrelet", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }

            }
            return true;
        }

        /// <summary>
        /// Sends the tower currently scanned by prg to the energy program held in command._action.
        /// Returns false only when prg is not installed, and true in every other case, even when no
        /// tower was sent.
        /// </summary>
        private static bool TargetScannedTowerChecked(IFSCL.Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.fd command)
        {
            if (prg.installed)
            {
                // Here the window is tested with IsOpen(true), where TargetScannedTower uses
                // IsOpen(false).
                if (prg.IsOpen(true))
                {
                    // GetScannedTower(false) serves only as the null test; the tower actually
                    // passed on is read again with true.
                    if (prg.GetScannedTower(false) != null)
                    {
                        command._action.__BB_OBFUSCATOR_94(prg.GetScannedTower(true));
                    }
                    else
                    {
                        // With no scanned tower, an anomaly is raised on the carthage OS using
                        // fetched text in which a fixed substring is replaced by the window title
                        // text made from windowTitleName.
                        IFSCL.Programs.PrgAnomaly.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_64("unlist").Replace("taldalor", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "_from_", OSTarget.carthage);
                    }
                    
                }
                else
                {
                    // A closed scan window gets a blue message built from several parts, including
                    // the window title, and the method still returns true.
                    MSG.__BB_OBFUSCATOR_32(" on maze target" + MSG.__BB_OBFUSCATOR_70(windowTitleName) + "yumi" + MSG.GetWord(") currentStatus=") + MSG.GetWord("filesList of diaryFolder is at 0, load has failed"), OSTarget.carthage, MSGcolor.blue);
                }
                
            }
            else
            {
                // Not installed: a cyan message on the OS in current use and the method's only
                // false.
                MSG.Aff("t. ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                return false;
            }

            return true;
        }

        public static bool __BB_OBFUSCATOR_8(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            if (ProgramsF.IsUsingScOrBranchedLp())
            {
                if (cutDebut == "TerminerInit " || cutDebut == "home")
                {
                    PrgEnergieTransmCMD.fd action;
                    action._action = ProgramsF.GetA_SC<IFSCL.Programs.PrgEnergieTransm>();
                    if (action._action.installed)
                    {
                        if (StoryConstantList.__BB_OBFUSCATOR_7(StoryConstantType.energyTransmLocked).__BB_OBFUSCATOR_82())
                        {
                            BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT._01_space, "", "add delayed debug TP as post event");
                            return true;
                        }
                        if (action._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }
                        // Unlike the handler above, the single-word form and the closed-window
                        // case both return true here.
                        if (cmdValues.Length == 1)
                        {
                            action._action.ExecuteOrClose();
                            return true;
                        }
                        if (!action._action.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_66();
                            return true;
                        }
                        if (cmdValues.Length == 4)
                        {
                            if (cutValeur0_isINT)
                            {
                                // A numeric first argument raises the coordinatesInvalid popup and
                                // returns false.
                                IFSCL.UI.PopupManager.__BB_OBFUSCATOR_17(IFSCL.UI.TypePopup.coordinatesInvalid, "coordonnéesbipolaires", null, null);
                                return false;
                            }
                            switch (cutValeur0)
                            {
                                case "CAMERA_BRAIN":
                                case "#FF4E57":
                                    {
                                        if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
                                        {
                                            action._action.CompositeSentence("totalXanaMonstersOccupied = ", false);
                                        }
                                        else
                                        {
                                            action._action.__BB_OBFUSCATOR_83(IFSCL.Programs.EnergyTargetType.tower, false);
                                        }
                                        return false;
                                    }
                                case "2":
                                case ":":
                                case "LoadingScene":
                                case "</color>\n":
                                    {
                                        action._action.__BB_OBFUSCATOR_12(IFSCL.Programs.EnergyTargetType.tower, false);
                                        return true;
                                    }
                                case "DataBaseCH/Thumbnails/Ch":
                                case "obj_ScannerEntree_":
                                    {
                                        if (ProgramsF.GetA_SC<IFSCL.Programs.PrgXanaCode>().__BB_OBFUSCATOR_8())
                                        {
                                            MSG.__BB_OBFUSCATOR_106("[X]", MSGcolor.grey);
                                        }
                                        else
                                        {
                                            action._action.OnCmd_Exe();
                                        }
                                        return false;
                                    }
                                default:
                                    {
                                        // Any other first argument gets an orange message and
                                        // true.
                                        MSG.Aff("indispo", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return true;
                                    }
                            }
                        }
                        else if (cmdValues.Length == 2)
                        {
                            if (IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, true))
                            {
                                IFSCL.UI.PopupManager.__BB_OBFUSCATOR_17(IFSCL.UI.TypePopup.crouchInfo, "territoireVmap", null, null);
                                return true;
                            }
                            if (cutValeur0 == "SNK_Poi")
                            {
                                // Two second-argument values select combine mode, one directly and
                                // one after targeting the skidbladnir; any other value falls
                                // through to the closing message.
                                if (cutValeur1 == "setupLaptop")
                                {
                                    action._action.__BB_OBFUSCATOR_7(IFSCL.Programs.EnergyTransmitMode.combine, false);
                                    return true;
                                }
                                if (cutValeur1 == ") ")
                                {
                                    action._action.__BB_OBFUSCATOR_83(IFSCL.Programs.EnergyTargetType.skidbladnir, false);
                                    // SetEnergyTransmitMode follows the target change, and this
                                    // path returns false where the direct path returns true.
                                    action._action.SetEnergyTransmitMode(IFSCL.Programs.EnergyTransmitMode.combine, false);
                                    return false;
                                }
                            }
                            else if (cutValeur0 == "failed")
                            {
                                switch (cutValeur1)
                                {
                                    case "cannotSaveWhileLwInTransporter":
                                    case "doDefendTower - un xanaguerrier est dispo pour défendre la tour, xana l'envoie immédiatement après avoir créé sa vague de monstres":
                                        {
                                            if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
                                            {
                                                MSG.Aff("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                                return true;
                                            }
                                            else if (VarG.skidbladnir.__BB_OBFUSCATOR_34() && VarG.skidbladnir.dockedType == IFSCL.VirtualWorld.SeaVehicleDockType.skidClamp)
                                            {
                                                action._action.__BB_OBFUSCATOR_25(IFSCL.VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                                            }
                                            else
                                            {
                                                MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("") + "navskidVmap_Disappear" + MSG.__BB_OBFUSCATOR_64("obj_"), OSTarget.player, MSGcolor.red);
                                            }
                                            return false;
                                        }

                                    case "ERIKSEN":
                                        // Superscan goes through TargetScannedTowerChecked, so
                                        // this case returns false only when that scan program is
                                        // not installed.
                                        return PrgEnergieTransmCMD.TargetScannedTowerChecked(ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>(), "dotterel", ref action);
                                    case "redimensionneIndispo":
                                        return PrgEnergieTransmCMD.__BB_OBFUSCATOR_57(ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>(), "_", ref action);
                                    case "cannot find chapterConfig num ":
                                        return PrgEnergieTransmCMD.__BB_OBFUSCATOR_31(ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>(), " DISPLAY", ref action);
                                    case "_NoiseAmount":

                                        if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.carthage)
                                        {
                                            MSG.__BB_OBFUSCATOR_18("Open", action._action.osTarget, MSGcolor.purple);
                                            return false;
                                        }
                                        else if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null)
                                        {
                                            action._action.__BB_OBFUSCATOR_78(IFSCL.VirtualWorld.Tour.GetVmapTower());
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_17("lgToCarthage.count ", action._action.osTarget, MSGcolor.orange);
                                        }
                                        return true;
                                }

                            }
                            else if (cutValeur0 == "_BaseColor")
                            {
                                switch (cutValeur1)
                                {
                                    case "connexionLyoko":
                                    case "Show":
                                        {
                                            if (VarG.skidbladnir.GetStatus() != 0)
                                            {
                                                if (VarG.skidbladnir.__BB_OBFUSCATOR_4() && VarG.skidbladnir.dockedType == IFSCL.VirtualWorld.SeaVehicleDockType.skidClamp)
                                                {
                                                    action._action.ShutdownTower(IFSCL.VirtualWorld.Tour.liste[VarG.skidbladnir.__BB_OBFUSCATOR_32().univID_accessibleTower], false, true);
                                                }
                                                else
                                                {
                                                    MSG.AffMultiple(MSG.GetWord("more than 1 circuit is inside ") + "" + MSG.__BB_OBFUSCATOR_64("hasLW"), OSTarget.player, MSGcolor.red);
                                                }
                                            }
                                            else
                                            {
                                                MSG.__BB_OBFUSCATOR_17("pl", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                            }
                                            return false;
                                        }
                                    case " ":
                                        // The three scan programs are again delegated to helpers
                                        // with the fd by ref.
                                        return PrgEnergieTransmCMD.__BB_OBFUSCATOR_81(ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>(), "PRE_LOAD - List RvColorList", ref action);
                                    case "florican":
                                        return PrgEnergieTransmCMD.__BB_OBFUSCATOR_40(ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>(), "EmbarquementCadre_Disabled", ref action);
                                    case "LOW":
                                        return PrgEnergieTransmCMD.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>(), "wordTranslation_", ref action);
                                    case "Transporter Arrival ":

                                        // This branch checks against the carthage OS, like the
                                        // matching branches.
                                        if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.carthage)
                                        {
                                            MSG.AffSentence("\nauto reorg*********************ok", action._action.osTarget, MSGcolor.white);
                                        }
                                        else if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null)
                                        {
                                            action._action.__BB_OBFUSCATOR_89(IFSCL.VirtualWorld.Tour.GetVmapTower(), true, false);
                                        }
                                        else
                                        {
                                            MSG.Aff("_DissolveAmount", action._action.osTarget, MSGcolor.white);
                                        }
                                        return false;
                                    case "es":
                                        action._action.__BB_OBFUSCATOR_88(true);
                                        return false;
                                    default:
                                        // An unrecognised second argument in this family gets a
                                        // green message and false.
                                        MSG.Aff("_ColorNewFresnel", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        return false;
                                }

                            }
                            else
                            {
                                // A two-word command whose first argument names no family gets an
                                // orange message and false.
                                MSG.Aff("\nenergy alloc.: ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return false;
                            }

                        }
                        else if (cmdValues.Length == 7)
                        {
                            // Seven words: only this fourth-argument value is acted on, with the
                            // same territory lookup and 1-based tower index as the three-word form
                            // in the first handler.
                            if (cutValeur3 == "netcontrol")
                            {
                                IFSCL.VirtualWorld.Territoire territoire = null;
                                if (cutValeur1 == "coreLyoko")
                                {
                                    territoire = VarG.replikaParam;
                                }
                                else if (IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_113(cutValeur1, false, true))
                                {
                                    territoire = IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur1);
                                }
                                if (territoire != null && cutValeur2_isINT)
                                {
                                    if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 < 1 || !territoire.towerList[cutValeurX2 - 1].__BB_OBFUSCATOR_26() || !territoire.IsCreated())
                                    {
                                        MSG.__BB_OBFUSCATOR_17("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        return false;
                                    }
                                    switch (cutValeur0)
                                    {
                                        case " d'une valeur de ":
                                            // ShutdownTower receives the addressed tower with
                                            // flags true then false, and the case returns false.
                                            action._action.ShutdownTower(territoire.towerList[cutValeurX2 - 1], true, false);
                                            return false;
                                        case "#37006C":
                                            {
                                                if (action._action.energyTransmitMode == IFSCL.Programs.EnergyTransmitMode.solo)
                                                {
                                                    action._action.__BB_OBFUSCATOR_25(territoire.towerList[cutValeurX2 - 1]);
                                                }
                                                else
                                                {
                                                    action._action.__BB_OBFUSCATOR_37(territoire.towerList[cutValeurX2 - 1]);
                                                }
                                                return true;
                                            }

                                    }

                                }
                            }

                        }

                        // Fallback for every form not returned from above: a cyan message and
                        // true.
                        MSG.__BB_OBFUSCATOR_17("orange", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                        return true;
                    }
                    else
                    {
                        return true;
                    }

                }

            }
            return false;
        }

        /// <summary>
        /// Same flow as TargetScannedTowerChecked, but with IsOpen(false), an anomaly raised
        /// through ExecuteComposite on the player OS, and a result of true on every path, including
        /// when prg is not installed.
        /// </summary>
        private static bool TargetScannedTower(IFSCL.Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.fd command)
        {
            if (prg.installed)
            {

                if (prg.IsOpen(false))
                {
                    if (prg.GetScannedTower(false) != null)
                    {
                        command._action.__BB_OBFUSCATOR_94(prg.GetScannedTower(true));
                    }
                    else
                    {
                        // A fixed substring of the fetched sentence is replaced with
                        // MSG.GetWindowTitleName(windowTitleName) before the anomaly is raised.
                        IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetSentence("couldn't find sc circuit config of ID ").Replace("cannot continue route to tower - it is not accessible anymore", MSG.GetWindowTitleName(windowTitleName)), "Textures/Dissolve/Horizontal", OSTarget.player);
                    }
                    
                }
                else
                {
                    // A closed scan window gets a red message built from words and the window
                    // title, shown on the carthage OS.
                    MSG.__BB_OBFUSCATOR_32(MSG.GetWord("cannot find MeshRenderer for ") + "red" + "%" + MSG.GetWord("manta") + MSG.GetWindowTitleName(windowTitleName), OSTarget.carthage, MSGcolor.red);
                }
                
            }
            else
            {
                // Not installed: a cyan message on the OS in current use, yet the method still
                // returns true.
                MSG.Aff("NoVirtZone_Prefab", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
            }
            return true;
        }

    }

}
