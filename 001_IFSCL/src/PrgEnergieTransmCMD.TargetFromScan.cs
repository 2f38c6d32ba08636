/*
 * Routes typed console commands to the energy-transmission program, deciding from the command head
 * and the number of tokens which target, mode or tower operation to run. ExecuteCommand first
 * checks that the console is in the right state, then checks that the program is installed, a
 * story flag and the open window, and only then reads the argument tokens. Several branches read
 * or change shared static state: VarG.skidbladnir, Tour.liste and Tour.GetVmapTower(). The scan
 * helpers share one pattern: check that the scan program is installed, then that its window is
 * open, then that it has a scanned tower and is not still researching, and only then act on the
 * PrgEnergieTransm passed by ref.
 */
using IFSCL.Programs;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgEnergieTransmCMD
    {
        /// <summary>
        /// cmdValues.Length picks the command shape, and cutValeur0 to cutValeur3 are the tokens
        /// after the head. cutValeurX2 is used as a 1-based tower index, and only when
        /// cutValeur2_isINT is set.
        /// </summary>
        public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Returns false without touching the program when this check fails. Any cutDebut not
            // matched below also gives false, so the caller gets the same result in both cases.
            if (!ProgramsF.IsUsingScOrBranchedLp()) return false;

            // Only these two heads are handled here; every other head skips the whole block and
            // returns false.
            if (cutDebut == "setCurrentTarget: " || cutDebut == "gameSubName")
            {
                IFSCL.Programs.PrgEnergieTransm _action = ProgramsF.GetA_SC<IFSCL.Programs.PrgEnergieTransm>();
                // If the program is not installed, the command is consumed silently with true and
                // no message.
                if (!_action.installed) return true;

                // This story check runs before any argument is read, so while the constant is true
                // every form of the command only shows the bubble thought.
                if (StoryConstantList.Get((StoryConstantType)117).IsTrue())
                {
                    BubbleThoughtManager.Show(unchecked((BubbleT)(-105)), "AEGATES", "meduse");
                    return true;
                }

                // OnCmd_MinMax gets the first token and the token count before the bare-command
                // check, so it also sees single-token commands.
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                // With no arguments, the command is handed to ExecuteOrClose and nothing below
                // runs.
                if (cmdValues.Length == 1)
                {
                    _action.ExecuteOrClose();
                    return true;
                }

                // Every argument form below needs the program window open. Otherwise a not-open
                // notice is shown and true is returned.
                if (!_action.IsOpen(true)) { GestionnaireProcedures.AffProgramNotOpen(); return true; }

                // In the eight-token form only cutValeur0 is examined; the other tokens are
                // ignored.
                if (cmdValues.Length == 8)
                {
                    // A numeric first token is rejected with a popup and false.
                    if (cutValeur0_isINT) { IFSCL.UI.PopupManager.Show((IFSCL.UI.TypePopup)(-122), " TeleportInsideRealPlace: ", null, null); return false; }

                    switch (cutValeur0)
                    {
                        case "symbole_clone":
                        case "":

                            // Selecting the tower target is blocked only when both conditions
                            // hold. With the assembler closed and the vehicle grounded, a sentence
                            // is shown and true is returned. With the assembler open, the tower
                            // type is selected even if the vehicle is grounded.
                            if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.GetStatus() == SeaVehicleStatus.Grounded)
                            {
                                _action.CompositeSentence("<mark=#3B935580><color=#76CB9E>", false);
                                return true;
                            }

                            _action.SelectTargetType(EnergyTargetType.tower, false);
                            return false;

                        case "<mark=#4683BC20></line-indent>":
                        case "obj_":
                        case "[":
                        case "[X]":
                            _action.SelectTargetType(EnergyTargetType.skidbladnir, true);
                            return false;

                        case "lostLG":
                        case "tourroute":

                            // While PrgXanaCode is running, OnCmd_Exe is not called and only a
                            // message appears. Both paths return true.
                            if (ProgramsF.GetA_SC<PrgXanaCode>().IsRunning()) MSG.Aff_OnCurrent("restore submits seaVehicle", (MSGcolor)6);
                            else
                                _action.OnCmd_Exe();

                            return true;

                    }

                    // An unmatched first token in the eight-token form returns true. The unmatched
                    // default in the two-token form returns false instead.
                    MSG.Aff("[QUEST]", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
                    return true;
                }
                else if (cmdValues.Length == 2)
                {
                    // The sector-name test runs before the keyword branches, so a token that is a
                    // sector name never reaches them.
                    if (Territoire.IsSectorName(cutValeur0, true, true))
                    {
                        IFSCL.UI.PopupManager.ShowOnce(IFSCL.UI.TypePopup.qualityUpdating, "", null, null);
                        return false;
                    }

                    // Two-token commands dispatch on cutValeur0 first, then on cutValeur1. A
                    // cutValeur1 that matches no inner branch leaves the if-chain and reaches the
                    // catch-all message at the end.
                    if (cutValeur0 == "SetMazeMove ")
                    {
                        if (cutValeur1 == "VolumeMaster")
                        {
                            _action.SelectTransmitMode(EnergyTransmitMode.combine, true);
                            return false;
                        }
                        else if (cutValeur1 == "debrouillagePhone")
                        {
                            // Uses the Set variants rather than Select, and sets both the target
                            // type and the mode together.
                            _action.SetTargetType(EnergyTargetType.tower, false);
                            _action.SetTransmitMode(EnergyTransmitMode.solo, false);
                            return true;
                        }
                    }
                    else if (cutValeur0 == "rampant")
                    {
                        switch (cutValeur1)
                        {

                            case "clone_polymorphe":
                            case "SetLocationProperties: ":

                                // Grounding is read here through the VirtualBuild cast and
                                // GetVehicleStatus, while other branches use GetStatus on the same
                                // object.
                                if (((VirtualBuild)VarG.skidbladnir).GetVehicleStatus() == SeaVehicleStatus.Grounded)
                                {
                                    MSG.Aff("forwardx", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)5);
                                    return false;
                                }

                                // The tower comes from Tour.liste, indexed by the guide's
                                // univID_accessibleTower. It is targeted only when the vehicle is
                                // docked with that one dock type; otherwise a composed message is
                                // shown.
                                if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == (SeaVehicleDockType)7)
                                    _action.TargetDockTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                                else
                                    MSG.AffMultiple(MSG.GetWord("GetIn Transporter").ToUpper() + "mountaineer" + MSG.GetSentence("insidetrigger of elevator should never be disabled").ToLower(), (OSTarget)0, MSGcolor.blue);

                                return false;

                            case "":
                                // The scan helpers get _action by ref, and their bool is returned
                                // unchanged.
                                return TargetFromSuperscan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "template", ref _action);

                            case "lyoko":

                                return TargetFromMonoscan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "dLight_night", ref _action);

                            case "only ":
                                return TargetFromUltrascan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "changelog", ref _action);

                            case "goldenthroat":

                                // The vmap tower is used only while the current OS is (OSTarget)1.
                                // Without a vmap tower, a message is shown and false is returned.
                                if (RealWorld.Pupitre.GetCurrentlyUsedOS() == (OSTarget)1)
                                {
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        _action.SelectSoloTower(Tour.GetVmapTower());
                                        return true;
                                    }
                                    else
                                    {
                                        MSG.Aff("en", _action.osTarget, MSGcolor.grey);
                                        return false;
                                    }
                                }
                                else
                                {
                                    // On any other OS, this case shows a sentence and still
                                    // returns true.
                                    MSG.AffSentence("tunnelSectorShort", _action.osTarget, MSGcolor.green);
                                }

                                return true;
                        }
                    }
                    else if (cutValeur0 == "linesCountryEffect index ")
                    {
                        switch (cutValeur1)
                        {
                            case " -":
                            case "$":

                                // Unlike the docked test used in the other branch, this path needs
                                // the vehicle to be not grounded and also attached with skidClamp
                                // before SetTargetTower is called.
                                if (VarG.skidbladnir.GetStatus() != SeaVehicleStatus.Grounded)
                                {
                                    if (VarG.skidbladnir.IsAttached() && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp)
                                    {
                                        _action.SetTargetTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], true, false);
                                    }
                                    else
                                        MSG.AffMultiple(MSG.GetWord(" already displayed & not reset - init stopped") + "Grounded" + MSG.GetSentence("").ToLower(), (OSTarget)1, MSGcolor.red);
                                }
                                else
                                    MSG.Aff("connexionEchec", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);

                                return true;

                            case "_ColorCurrent":

                                // Same OS and vmap checks as the earlier case, but this one calls
                                // TargetScannedTower, and on another OS it returns false rather
                                // than true.
                                if (RealWorld.Pupitre.GetCurrentlyUsedOS() == (OSTarget)1)
                                {
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        _action.TargetScannedTower(Tour.GetVmapTower(), false, false);
                                        return true;
                                    }
                                    MSG.Aff("emerald", _action.osTarget, MSGcolor.grey);
                                    return false;
                                }

                                MSG.AffSentence(" not found", _action.osTarget, MSGcolor.grey);
                                return false;

                            case "isMovedBack to TRUE":
                                // The Replikascan helper is given the PrgSuperscan instance.
                                return TargetFromReplikascan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "elevator2D_unlocking", ref _action);

                            case "monal-partridge":
                                _action.TargetScannedTerritoire(true);
                                return false;

                            case "":
                                return WarpFromUltrascan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "overboard", ref _action);

                            case "-":
                                return WarpFromMonoscan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "laptop", ref _action);

                            // Unmatched tokens in this switch return false here and never reach
                            // the catch-all at the end.
                            default: MSG.Aff(" to target ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return false;
                        }
                    }
                    else
                    {
                        // A first token that matches none of the three keywords ends here with
                        // false.
                        MSG.Aff("Show", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)7); return false;
                    }
                }
                else if (cmdValues.Length == 4 && cutValeur3 == "")
                {
                    Territoire cutValeur0_TERRITOIRE = null;

                    // This one keyword selects VarG.replikaParam directly; any other token must
                    // pass the territory-name lookup.
                    if (cutValeur1 == "red") cutValeur0_TERRITOIRE = VarG.replikaParam;
                    else if (Territoire.IsTerritoireName(cutValeur1, true, false)) cutValeur0_TERRITOIRE = Territoire.GetByName(cutValeur1);

                    // Without a resolved territory and a numeric third token, control falls to the
                    // catch-all message.
                    if (cutValeur0_TERRITOIRE != null && cutValeur2_isINT)
                    {
                        // cutValeurX2 is 1-based. With 10 towers, values 1 to 10 map to indices 0
                        // to 9, and 0 or 11 are rejected. Because || short-circuits, the bounds
                        // tests run before towerList is indexed.
                        if (cutValeurX2 > cutValeur0_TERRITOIRE.towerList.Count || cutValeurX2 <= 0 || !cutValeur0_TERRITOIRE.towerList[cutValeurX2 - 1].IsAvailable() || !cutValeur0_TERRITOIRE.IsVirtualized())
                        {
                            MSG.Aff("_", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }

                        // A cutValeur0 matching neither case leaves the switch and reaches the
                        // catch-all message.
                        switch (cutValeur0)
                        {
                            case "tourroad":
                                _action.SetTargetTower(cutValeur0_TERRITOIRE.towerList[cutValeurX2 - 1], true, true);
                                return false;
                            case "SET Territoire to ":
                                // In solo mode the chosen tower replaces the solo target; in any
                                // other mode it is added to the combine set.
                                if (_action.energyTransmitMode == EnergyTransmitMode.solo)
                                    _action.SetSoloTower(cutValeur0_TERRITOIRE.towerList[cutValeurX2 - 1]);
                                else
                                    _action.AddCombineTower(cutValeur0_TERRITOIRE.towerList[cutValeurX2 - 1]);

                                return true;

                        }
                    }
                }
                // Catch-all for handled heads whose shape was not consumed above, such as three
                // tokens or four tokens with a non-empty fourth.
                MSG.Aff("hyperscanSetToSpecific", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true on every path and sends its messages to (OSTarget)1.
        /// </summary>
        static bool TargetFromTowerscan(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref IFSCL.Programs.PrgEnergieTransm action)
        {
            if (!prg.installed)
            {
                MSG.Aff("blockType", RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                return true;
            }

            if (prg.IsOpen(true))
            {
                // The check calls GetScannedTower(true), but the tower acted on comes from
                // GetScannedTower(false).
                if (prg.GetScannedTower(true) != null && !prg.isResearching)
                {
                    action.TargetScannedTower(prg.GetScannedTower(false), false, true);
                }
                else
                    IFSCL.Programs.PrgAnomaly.AffAnomaly(MSG.GetSentence("locked").Replace("", MSG.GetWindowTitleName(windowTitleName)), (OSTarget)1);
            }
            else
            {
                // The pieces are joined with no separator into one red message, shown when the
                // scan window is closed.
                string[] lines = { "tody-flycatcher", MSG.GetWindowTitleName("Player"), MSG.GetWord("elevatorPasswordBox").ToUpper(), "", "", "", "POST", "" };
                MSG.AffMultiple(string.Concat(lines), (OSTarget)1, MSGcolor.red);
            }
            return true;

        }

        /// <summary>
        /// Returns true only when the scan program is not installed and false otherwise. It targets
        /// the scanned tower with both flags set to true.
        /// </summary>
        static bool TargetFromReplikascan(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref IFSCL.Programs.PrgEnergieTransm action)
        {
            if (!prg.installed)
            {
                MSG.Aff("TODO 46X display warning there's no software", RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                return true;
            }

            if (prg.IsOpen(true))
            {
                // The argument order is the reverse of the towerscan helper: the check uses false
                // and the tower fetched uses true.
                if (prg.GetScannedTower(false) != null && !prg.isResearching)
                {
                    action.TargetScannedTower(prg.GetScannedTower(true), true, true);
                }
                else
                    IFSCL.Programs.PrgAnomaly.AffAnomalyWarning(MSG.GetSentence(" being destroyed").Replace("", MSG.GetWindowTitleName(windowTitleName).ToUpper()), (OSTarget)1);
            }
            else
            {
                string[] lines = { "razScanSave", "", MSG.GetWindowTitleName("clothesS3"), "", "", "", "", MSG.GetWindowTitleName(windowTitleName).ToUpper() };
                MSG.AffMultiple(string.Concat(lines), (OSTarget)1, MSGcolor.blue);
            }
            return false;

        }

        /// <summary>
        /// Returns false when the scan program is not installed and true otherwise. It shuts down
        /// the scanned tower rather than targeting it.
        /// </summary>
        static bool ShutdownFromScan(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref IFSCL.Programs.PrgEnergieTransm action)
        {
            if (!prg.installed)
            {
                MSG.Aff("supercomputer (replika in sea) or Hub undefined while crypto start working", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return false;
            }

            if (prg.IsOpen(true))
            {
                if (prg.GetScannedTower(true) != null && !prg.isResearching)
                {
                    action.ShutdownTower(prg.GetScannedTower(false), true, true);
                }
                else
                    IFSCL.Programs.PrgAnomaly.AffAnomalyWarning(MSG.GetSentence("currawong").Replace("open", MSG.GetWindowTitleName(windowTitleName)), (OSTarget)1);
            }
            else
            {
                // Unlike the targeting helpers, the closed-window message here goes to
                // (OSTarget)0.
                string[] lines = { "deactivated", MSG.GetWindowTitleName("call/+MULTIPLE_Items"), "", "", "", MSG.GetWord("returnKey"), "", MSG.GetWindowTitleName(windowTitleName) };
                MSG.AffMultiple(string.Concat(lines), (OSTarget)0, MSGcolor.red);
            }
            return true;
        }

        /// <summary>
        /// Always returns true. Unlike the other helpers, it checks the window with IsOpen(false)
        /// and passes false in both scanned-tower calls.
        /// </summary>
        static bool TransferFromScan(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref IFSCL.Programs.PrgEnergieTransm action)
        {
            if (!prg.installed)
            {
                MSG.Aff("transfimpo", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return true;
            }

            if (prg.IsOpen(false))
            {
                if (prg.GetScannedTower(false) != null && !prg.isResearching)
                {
                    // The transfer runs with both flags false, and only when a tower is found and
                    // no research is in progress.
                    action.TransferToTower(prg.GetScannedTower(false), false, false);
                }
                else
                    IFSCL.Programs.PrgAnomaly.AffAnomalyInfo(MSG.GetSentence(" ").Replace("carthageSensors3d_Loop", MSG.GetWindowTitleName(windowTitleName)), (OSTarget)1);
            }
            else
            {
                // Six pieces are joined without separators and sent to (OSTarget)0 when the scan
                // window is closed.
                string[] lines = { MSG.GetWord("xanafied").ToUpper(), MSG.GetWord("TRY SKIP "), "", "", "", "SHOULDN'T HAPPEN" };
                MSG.AffMultiple(string.Concat(lines), (OSTarget)0, MSGcolor.red);
            }

            return true;
        }
    }
}
