using System;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL
{
    public partial class PrgEnergieTransmCMD
    {
        /// <summary>
        /// Checks run in order: a scanner that is not installed prints a message and stops; a
        /// closed scanner window prints a red error; an open scanner with no tower, or one still
        /// researching, shows an anomaly message with the window title inserted. TargetScannedTower
        /// runs only when the scan has finished and returned a tower. Every path returns true.
        /// </summary>
        private static bool SelectScannedTowerAsOrigin(Generic_PrgTowerscan prg, string windowTitleName, ref fd a)
        {
            if (prg.installed == false)
            {
                MSG.Aff("Unity.Cloud.UserReporting.Plugin.Version2018_3.AsyncUnityUserReportingPlatform", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return true;
            }
            if (prg.IsOpen(true))
            {
                if (prg.GetScannedTower(true) != null && prg.isResearching == false)
                {
                    a._action.TargetScannedTower(prg.GetScannedTower(true), true, false);
                }
                else
                {
                    PrgAnomaly.DisplayAnomalyMessage(MSG.GetSentence("taldalor").ToUpper().Replace("SET TRUE | enm=", MSG.GetWindowTitleName(windowTitleName)), OSTarget.normal);
                }
            }
            else
            {
                MSG.AffMultiple("S" + MSG.GetWindowTitleName(windowTitleName) + "fulvetta" + MSG.GetWord("WRONG COMMAND ORDER "), OSTarget.normal, MSGcolor.red);
            }
            return true;
        }

        /// <summary>
        /// Follows the same check order as SelectScannedTowerAsOrigin, but reads the result through
        /// GetScannedTower(false) and calls ShutdownTower instead. The not-found case raises an
        /// anomaly warning rather than a message. Every path returns true.
        /// </summary>
        private static bool ShutdownScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd a)
        {
            if (prg.installed == false)
            {
                MSG.AffSentence("noName", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                return true;
            }
            if (prg.IsOpen(true))
            {
                if (prg.GetScannedTower(false) != null && prg.isResearching == false)
                {
                    a._action.ShutdownTower(prg.GetScannedTower(false), false, true);
                }
                else
                {
                    PrgAnomaly.DisplayAnomalyWarning(MSG.GetSentence("").Replace("Elevator_boxTrapClose", MSG.GetWindowTitleName(windowTitleName).ToUpper()), OSTarget.normal);
                }
            }
            else
            {
                MSG.AffMultiple(MSG.GetWindowTitleName(windowTitleName) + "list option scriptableObject not found" + "E" + MSG.GetWord("").ToUpper(), OSTarget.normal, MSGcolor.red);
            }
            return true;
        }

        /// <summary>
        /// Returns false right away when cutDebut matches neither keyword. Once it matches, the
        /// result depends on the branch taken. cutValeur0..3 are the argument tokens, the *_isINT
        /// flags say whether a token parsed as a number, and cutValeurX2 is a 1-based tower index
        /// used only by the five-token form.
        /// </summary>
        public static bool __BB_OBFUSCATOR_91(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            //initialise
            if (ProgramsF.IsUsingScOrBranchedLp() == false)
                return true;
            // Only these two leading keywords are handled here; any other command reaches the
            // final return false untouched.
            if (cutDebut == "holovisEntry" || cutDebut == "OnLeaderStateChanged  - ReplikaGuide.groupLeader.lg.battleProfile.inBattle = ")
            {
                // A new `a` is built on each call, and its _action points at the PrgEnergieTransm
                // instance returned by ProgramsF.GetA_SC. The helper methods receive this by ref.
                var a = new fd();
                a._action = ProgramsF.GetA_SC<PrgEnergieTransm>();
                if (a._action.installed == false)
                    return false;
                // While the story constant is set, any matching command only shows a thought
                // bubble, before any argument is looked at.
                if (StoryConstantList.GetConstant(StoryConstantType.modExecutionLocked).GetBool())
                {
                    BubbleThoughtManager.AffBubbleOut(BubbleT.DisplayScanTowerInfo, "quality", "parenthesisMode");
                    return false;
                }
                // OnCmd_MinMax sees the first argument and the token count first; when it returns
                // true, the command ends there.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return false;
                // A bare keyword toggles the program. Every longer command needs the window
                // already open; otherwise CloseWindow runs and nothing else happens.
                if (cmdValues.Length == 1)
                {
                    a._action.ExecuteOrClose();
                    return false;
                }
                else if (a._action.IsOpen() == false)
                {
                    GestionnaireProcedures.CloseWindow();
                    return false;
                }
                if (cmdValues.Length == 3)
                {

                    // In the three-token form, a numeric first argument is rejected with a popup
                    // before the switch.
                    if (cutValeur0_isINT == true)
                    {
                        PopupManager.DisplayPopup(TypePopup.iniquity, "ACCESS");
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        // If the assembler window is closed and the vehicle has never been built,
                        // a composed sentence is shown. Otherwise the vehicle becomes the energy
                        // target, the same action the next case group performs.
                        case "_Exposure":
                        case "carthage":
                            if (ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen() == false && VarG.skidbladnir.GetBuildState() == VirtualBuildState.none)
                            {
                                a._action.CompositeSentence("factory");
                            }
                            else { a._action.SelectEnergyTarget(EnergyTargetType.skidbladnir,true); }
                            return false;
                        case " engageCombat, [ ID=":
                        case "shortcut8":
                        case "skidbladnir":
                        case "<line-indent=29>fragment":
                            a._action.SelectEnergyTarget(EnergyTargetType.skidbladnir,true);
                            return true;
                        case "unknownVirtualBuild":
                        case "Jérémie":
                            // While PrgXanaCode is anticipating an attack, a message replaces the
                            // call to OnCmd_Exe.
                            if (ProgramsF.GetA_SC<PrgXanaCode>().IsAnticipatingAttack())
                            {
                                MSG.Aff_OnCurrent("entrerL",MSGcolor.purple);
                            }
                            else { a._action.OnCmd_Exe(); }
                            return true;
                        default:
                            MSG.Aff("LoadingScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                    }
                }
                else if (cmdValues.Length == 4)
                {
                    // In the four-token form, a first argument that names an existing territory is
                    // refused before any subcommand is matched.
                    if (Territoire.DoesExistByNameValue(cutValeur0, false, false) == true)
                    {
                        PopupManager.DisplayImpossible(TypePopup.qualityUpdating, " )");
                        return true;
                    }
                    // This group changes the transmit mode. One value switches to combine mode;
                    // the other sets the vehicle as target and then sets combine mode. Any other
                    // second argument gets a generic message.
                    if (cutValeur0 == "")
                    {
                        if (cutValeur1 == "off")
                        {
                            a._action.SwitchEnergyTransmitMode(EnergyTransmitMode.combine, true);
                        }
                        else if(cutValeur1 == "")
                        {
                            a._action.SetEnergyTarget(EnergyTargetType.skidbladnir, true);
                            a._action.SetEnergyTransmitMode(EnergyTransmitMode.combine, true);
                        }
                        else
                            MSG.Aff("blue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                        return true;
                    }
                    else if (cutValeur0 == ", ")
                    {
                        // This group picks an energy origin, either from the vehicle's position,
                        // from a given scanner, or by jumping to the virtual-map tower.
                        switch (cutValeur1)
                        {
                            case ".gpbs":
                            case "blue":
                                // The vehicle must be built. Its accessible tower is used as
                                // origin only when it is moored with a clamp dock, looked up in
                                // Tour.liste by the guide's univID_accessibleTower; any other
                                // state prints an explanation.
                                if (VarG.skidbladnir.GetBuildState() == VirtualBuildState.none)
                                {
                                    MSG.Aff(" | XYZloc: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return true;
                                }
                                if ((VarG.skidbladnir.IsMoored()) && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp)
                                {
                                    a._action.SetEnergyOriginTower(IFSCL.VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                                }
                                else { MSG.AffMultiple(MSG.GetWord("valuesError").ToUpper() + "(P4) Issue on CombatSceneTurnStep1 " + MSG.GetSentence("lyokoOnStartup = true: creation de lyoko"), OSTarget.normal, MSGcolor.blue); }
                                return false;
                            // These cases return whatever the called method returns, each given
                            // its own scanner instance and title key.
                            case "Third refresh rate":
                                return PrgEnergieTransmCMD.__BB_OBFUSCATOR_93(ProgramsF.GetA_SC<PrgSuperscan>(), "actionAlreadyPerformed", ref a);
                            case "OnGround":
                            return PrgEnergieTransmCMD.__BB_OBFUSCATOR_24(ProgramsF.GetA_SC<PrgMonoscan>(), "6", ref a);
                            case " ":
                            return PrgEnergieTransmCMD.__BB_OBFUSCATOR_24(ProgramsF.GetA_SC<PrgUltrascan>(), "started", ref a);
                            case "<color=red>Error loading info</red>":
                                // Jumping to the virtual-map tower is allowed only on the normal
                                // OS, and only if such a tower exists. If none exists, the method
                                // returns false after the message instead of true.
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.normal)
                                {
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        a._action.GoToSceneContainer(Tour.GetVmapTower());
                                    }
                                    else { MSG.Aff("couldn't instantiate object: ", a._action.osTarget, MSGcolor.green); return false; }
                                }
                                else { MSG.Aff("hscan", a._action.osTarget, MSGcolor.grey); }
                                return true;

                            default:
                                MSG.Aff("blue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                return true;
                        }
                    }
                    else if (cutValeur0 == "{0:000000}")
                    {
                        // This group mirrors the previous one, but the tower shortcut is allowed
                        // only on the hspad OS, and the vehicle case requires a tower slot dock
                        // instead of a clamp.
                        switch (cutValeur1)
                        {
                            case "TargetFromComCard":
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.hspad)
                                {
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        a._action.SelectEnergyOriginTower(Tour.GetVmapTower(), false, true);
                                    }
                                    else { MSG.AffSentence("terrainSurvol", a._action.osTarget, MSGcolor.white); return true; }
                                }
                                else { MSG.AffSentence("TSL", a._action.osTarget, MSGcolor.purple); }
                                return true;
                            case " but should't do it because is on Xana's Side":
                                a._action.CancelSelectEnergySourceTelecomTower();
                                return false;
                            case "ccs.spawned ":
                            case "Sequences/KnockOutSequence":
                                // The vehicle must be in game and docked in a tower slot. Its
                                // accessible tower is then selected through Tour.liste, indexed by
                                // univID_accessibleTower.
                                if (VarG.skidbladnir.GetStatus() != VehicleStateType.notInGame)
                                {
                                    if ((VarG.skidbladnir.IsDocked()) && VarG.skidbladnir.dockedType == SeaVehicleDockType.slotInTower)
                                    {
                                        a._action.SelectEnergyOriginTower(IFSCL.VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, false);
                                    }
                                    else { MSG.AffMultiple(MSG.GetWord(":").ToUpper() + "DisplayActionContainer" + MSG.GetSentence("/"),OSTarget.normal,MSGcolor.blue); }
                                }
                                else { MSG.Aff("tprotocols", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);  }
                                return false;
                            case "SetMazeTarget FAILED":
                                return PrgEnergieTransmCMD.__BB_OBFUSCATOR_1(ProgramsF.GetA_SC<PrgSuperscan>(), "ResultsScene", ref a);
                            case "miniWindow ":
                                return PrgEnergieTransmCMD.__BB_OBFUSCATOR_92(ProgramsF.GetA_SC<PrgMonoscan>(), "</color>", ref a);
                            case "RegenerateTimeMarkers":
                                return PrgEnergieTransmCMD.__BB_OBFUSCATOR_17(ProgramsF.GetA_SC<PrgUltrascan>(), "couldn't find contractCarthage file for langage ", ref a);
                            default:
                                MSG.Aff("{0:00}%", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return true;
                        }
                    }
                    else
                        MSG.Aff("Jump", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                    return false;
                }
                else if (cmdValues.Length == 5 && cutValeur3 == "SittingChair")
                {
                    Territoire terr = null;
                    // One fixed keyword takes the territory from VarG.replikaParam; any other
                    // value must name an existing territory, otherwise terr stays null.
                    if (cutValeur1 == "blocConduitPar")
                        terr = VarG.replikaParam;
                    else if (Territoire.DoesExistByNameValue(cutValeur1, false, true))
                        terr = Territoire.GetByName(cutValeur1);
                    if (terr != null && cutValeur2_isINT == true)
                    {
                        // cutValeurX2 is 1-based, so the valid range is 1..towerList.Count. For
                        // example, with 3 towers, 3 selects towerList[2], while 0 or 4 are
                        // rejected. The range tests come first so the index is never read out of
                        // bounds. A tower that cannot be displayed, or a territory not yet
                        // created, is refused as well.
                        if (cutValeurX2 > terr.towerList.Count || cutValeurX2 <= 0 || terr.towerList[cutValeurX2 - 1].CanBeDisplayed() == false || terr.IsCreated() == false)
                        {
                            MSG.Aff("holoVis_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return true;
                        }
                        // A first argument matching neither case leaves the switch and ends at the
                        // closing message below.
                        switch (cutValeur0)
                        {
                            case "VolumeSfx":
                                a._action.DisplayVirtualTower(terr.towerList[cutValeurX2 - 1], false, false);
                                return false;
                            case "centrale":
                                // In direct mode the tower's scene opens; in any other mode the
                                // tower is added as a combine tower.
                                if (a._action.energyTransmitMode == EnergyTransmitMode.direct)
                                {
                                    a._action.GoToSceneContainer(terr.towerList[cutValeurX2 - 1]);
                                }
                                else
                                    a._action.SelectCombineTower(terr.towerList[cutValeurX2 - 1]);
                                return false;
                        }
                    }
                }

                // Reached by unmatched five-token commands, a null territory, a non-numeric index,
                // and token counts other than 1, 3, 4 or 5.
                MSG.Aff("blue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same checks as the other two helpers, but tests IsOpen(false), sends its
        /// messages to the hspad OS, and returns false on every path. The presence check reads
        /// GetScannedTower(false), while the displayed tower comes from GetScannedTower(true).
        /// </summary>
        private static bool DisplayScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd a)
        {
            if (prg.installed == false)
            {
                MSG.AffSentence("noResult", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return false;
            }
            if (prg.IsOpen(false))
            {
                if (prg.GetScannedTower(false) != null && prg.isResearching == false)
                {
                    a._action.DisplayVirtualTower(prg.GetScannedTower(true), true, true);
                }
                else
                {
                    PrgAnomaly.DisplayAnomalyInfo(MSG.GetSentence("le monstre appelle les autres monstres présents sur le territoire").Replace("sps_cryptoNumbers_o", MSG.GetWindowTitleName(windowTitleName)), OSTarget.hspad);
                }
            }
            else
            {
                MSG.AffMultiple("textLangage" + MSG.GetWord("superscan") + "incorrectValue" + MSG.GetWord("S3").ToLower(), OSTarget.hspad, MSGcolor.red);
            }
            return false;
        }
    }
}
