/*
 * Three static command handlers for PrgMonoscan. Each one is keyed on a different value of
 * cutDebut and is otherwise built the same way. A handler first checks that the program is
 * installed on the Server and passes a remote-origin check. It then gets the PrgMonoscan instance
 * from ProgramsF.GetA_SC and gives OnCmd_MinMax the first chance to take the command. After that,
 * the argument count picks the branch: no arguments toggle the window, and other counts lead to a
 * switch on cutValeur0 or to a form that takes a territory, a tower number and a keyword. Results
 * are reported through MSG on prg.osTarget or on the console in use, and every return in the file
 * is a literal true or false.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgMonoscanCMD
    {
        /// <summary>
        /// Acts only when cutDebut equals its key. Any other key skips the region and reaches the
        /// final return false. cutValeur0, cutValeur1_isINT, cutValeurX1 and cutValeur2 are read
        /// only in the later branches, and cutValeurX1 is used as a tower number only after
        /// cutValeur1_isINT has been checked.
        /// </summary>
        public static bool Cmd_Monoscan(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT,
                                            int cutValeurX1, string cutValeur2)
        {
            #region Monoscan
            if (cutDebut == "angleMonteChargeUnderCat")
            {
                // Installation is checked against OSTarget.Server. If it fails, control goes to
                // the else below, which returns true and shows no message from this method.
                if (ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.Server))
                {
                    // If the remote-origin check against the Server fails, the instance is never
                    // fetched and the block ends in return false.
                    if (ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.Server))
                    {
                        // Every branch below calls this PrgMonoscan instance for its window,
                        // search, graph and display calls.
                        PrgMonoscan prg = ProgramsF.GetA_SC<PrgMonoscan>();
                        #region multiple indicators
                        // OnCmd_MinMax receives the first token and the argument count before any
                        // other test. When it returns true, the method returns true at once and
                        // none of the count-based branches run.
                        if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }

                        // A bare command toggles the window. When it is closed, it either shows
                        // an empty view if the link is connected, or reports the error. In any
                        // other state it closes the window.
                        if (cmdValues.Length == 0)
                        {
                            if (prg.etat == OpenCloseStatus.Closed)
                            {
                                // The link program is looked up by prg.osTarget, so the CONNECTED
                                // test follows the OS the program targets rather than a fixed
                                // console.
                                if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prg.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
                                {
                                    prg.DisplayEmpty();
                                }
                                else
                                {
                                    // The error text joins a translated word with the results of
                                    // three MSG helpers and is shown in red on prg.osTarget. The
                                    // window stays closed.
                                    MSG.__BB_OBFUSCATOR_32(MSG.GetWord("<color=yellow>Contenu introuvable</color>") + "" + ")"
                                     + MSG.__BB_OBFUSCATOR_11("Fx_TowerRegen_Prefab") + MSG.__BB_OBFUSCATOR_43(" got throw himself into sea order"), prg.osTarget, MSGcolor.red);
                                }
                            }
                            else
                            {
                                // CloseWin gets false here. Cmd_ScanTower passes true at the same
                                // spot.
                                prg.CloseWin(false);
                            }
                            // The open, error and close outcomes of the bare command all return
                            // false.
                            return false;
                        }

                        #endregion
                        #region $argvo
                        // One argument means a subcommand named by cutValeur0. The switch runs
                        // only if the window is open.
                        if (cmdValues.Length == 1)
                        {
                            // When IsOpen(false) fails, the switch is skipped and control reaches
                            // the GestionnaireProcedures call after it.
                            if (prg.IsOpen(false))
                            {
                                switch (cutValeur0)
                                {
                                    #region inside ifs multiple conditions
                                    case "FenlerenGoesWhite_01":
                                    case "VolumeMaster":
                                    case "fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)":
                                    case " </color>":
                                        if (StoryConstantList.__BB_OBFUSCATOR_45(StoryConstantType.jeremyTowerActivLocked).__BB_OBFUSCATOR_18())
                                        {
                                            // This message goes to the console currently in use,
                                            // reported by Pupitre.GetCurrentlyUsedOS, not to
                                            // prg.osTarget.
                                            MSG.__BB_OBFUSCATOR_17("FxNoVirtanmEnd",
                                                IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orchid);
                                            return true;
                                        }
                                        else
                                        {
                                            prg.__BB_OBFUSCATOR_58(Camp.JEREMIE, false);
                                            return false;
                                        }
                                    #endregion
                                    // The order is reversed from the case above. When the constant
                                    // test holds, the program call (Camp.SINGLE_LYOKO, true) runs
                                    // and true is returned. When it fails, a blue message is shown
                                    // and false is returned.
                                    case "dnaBeingExchanged":
                                        if (StoryConstantList.__BB_OBFUSCATOR_84(StoryConstantType.jeremyIsOnDupleFullTransfer).__BB_OBFUSCATOR_59())
                                        {
                                            prg.__BB_OBFUSCATOR_28(Camp.SINGLE_LYOKO, true);
                                            return true;
                                        }
                                        else
                                        {
                                            MSG.Aff("fix opening selection", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            return false;
                                        }
                                    // No state is tested here. The program call gets Camp.XANA and
                                    // false, and the case returns true.
                                    case "HideDateInput ":
                                        prg.__BB_OBFUSCATOR_58(Camp.XANA, false);
                                        return true;
                                    // Valid only when the console in use is the Server. From any
                                    // other console a message is shown and false is returned.
                                    case "carthageSensorsBigger":
                                        if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Server)
                                        {
                                            // GetVmapTower is called a second time for the
                                            // display, so the null check assumes both calls return
                                            // the same tower. The cast to Generic_PrgTowerscan
                                            // reaches the DisplayTower form that takes the tower's
                                            // inUniverseID instead of a tower object.
                                            if (VirtualWorld.Tour.GetVmapTower() != null)
                                            {
                                                ((Generic_PrgTowerscan)prg).DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                            }
                                            else
                                            {
                                                // With no vmap tower, a grey message is shown on
                                                // prg.osTarget and the case still returns true.
                                                MSG.__BB_OBFUSCATOR_17(" | NULL", prg.osTarget, MSGcolor.grey);
                                            }
                                            return true;
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_90("params_defaultEdited", prg.osTarget, MSGcolor.mediumorchid);
                                            return false;
                                        }
                                    // The call goes through prg.graph, so graph must not be null
                                    // when this label is reached.
                                    case " new X percentage for index ":
                                        prg.graph.__BB_OBFUSCATOR_18();
                                        return true;
                                    // Two labels share the Skidbladnir branch. A BREAKED vehicle
                                    // ends it with false. Otherwise the tower shown is the one
                                    // reachable from the vehicle's linked guide.
                                    case "bridge":
                                    case " ":
                                        #region client sockets
                                        if (VarG.skidbladnir.GetStatus() != VirtualBuild.BuildStatus.BREAKED)
                                        {
                                            if (VarG.skidbladnir.IsDockedToTower())
                                            {
                                                // Docked case. The tower is looked up by
                                                // linkedLGuide.univID_accessibleTower (null and
                                                // false as the other arguments) and displayed with
                                                // false and Camp.POLYLOCK.
                                                prg.DisplayTower(VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.POLYLOCK);
                                            }
                                            else
                                            {
                                                // Not docked. The [X] placeholder in the sentence is
                                                // replaced by the vehicle's translated name, and the
                                                // text is sent to OSTarget.Client1 whatever console
                                                // is in use. This path still returns true.
                                                MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("") + "accestour" + MSG.GetSentence("minla").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.Client1, MSGcolor.blue);
                                            }

                                        }
                                        else
                                        {
                                            // A broken vehicle is the only outcome of this case
                                            // that returns false.
                                            MSG.__BB_OBFUSCATOR_17("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            return false;
                                        }

                                        // Reached after both the docked and the not-docked
                                        // outcomes.
                                        return true;
                                    #endregion

                                    case "green_1":
                                        if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Client1)
                                        {
                                            #region inhibi
                                            // GetScannedTower is read twice. A null result means
                                            // no tower is held, and a grey message is shown
                                            // instead of the hand-off.
                                            if (prg.GetScannedTower() != null)
                                            {
                                                ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Server).__BB_OBFUSCATOR_53(prg.GetScannedTower());
                                            }
                                            else
                                            {
                                                MSG.__BB_OBFUSCATOR_17("Unity", prg.osTarget, MSGcolor.grey);
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            // Other consoles get a red message. All outcomes of
                                            // this case return true.
                                            MSG.__BB_OBFUSCATOR_90("fix opening selection", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        }

                                        return true;
                                    // Calls OnCmd_Stop on the program and returns false.
                                    case "diaryaelita":
                                        prg.OnCmd_Stop();
                                        return false;
                                    // An unknown subcommand gets a grey message on prg.osTarget
                                    // and returns true.
                                    default:
                                        MSG.Aff("tried to save data on a slot with index == -1", prg.osTarget, MSGcolor.grey);
                                        return true;
                                }
                            }

                            // Reached only when there is exactly one argument and IsOpen(false)
                            // failed. The call is made and true is returned.
                            GestionnaireProcedures.__BB_OBFUSCATOR_72();
                            return true;
                        }
                        // Six arguments select the territory form. All three tests must pass:
                        // cutValeur0 names a territory (IsATerritoire with true, true), the
                        // integer flag is set, and cutValeur2 equals this handler's keyword.
                        if (cmdValues.Length == 6)
                        {
                            if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "DeadPosTransitoire")
                            {
                                if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0
                                    && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_64()
                                    && Territoire.GetByName(cutValeur0).IsCreated())
                                {
                                    // Shows the chosen tower, passing true and Camp.ALL.
                                    prg.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], true, Camp.ALL);
                                }
                                else
                                {
                                    // Every failed tower test leads to this one message. The
                                    // branch returns false whether or not a tower was shown.
                                    MSG.Aff("found _callType :", prg.osTarget, MSGcolor.mediumorchid);
                                }
                                return false;
                            }
                            else
                            {
                                // A name that is not a territory, a non-integer number or a
                                // different keyword produces an orange message and returns true.
                                MSG.__BB_OBFUSCATOR_17("exe", prg.osTarget, MSGcolor.orange);
                                return true;
                            }
                        }

                        // Any argument count other than 0, 1 or 6 ends here with an orange message
                        // and false.
                        MSG.Aff("sps_telephoneMvoices_empty", prg.osTarget, MSGcolor.orange);
                        return false;
                        #endregion
                    }

                    // Remote-origin check failed.
                    return false;
                }
                else
                {
                    // Not installed, so true is returned, the opposite of the result for an
                    // unmatched key.
                    return true;
                }
            }
            #endregion
            // cutDebut did not match, so nothing runs.
            return false;
        }

        /// <summary>
        /// Inputs mean the same as in Cmd_Monoscan, and both the install and the remote-origin
        /// checks target OSTarget.Server. Where Cmd_Monoscan passes false to CloseWin and IsOpen,
        /// this handler passes true.
        /// </summary>
        public static bool Cmd_ScanTower(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT,
                                            int cutValeurX1, string cutValeur2)
        {
            #region PrgScanTower.SfxRealworld
            // Same layout as Cmd_Monoscan, but the territory form is keyed on a length of 1.
            // Unmatched tokens return true here, not false.
            if (cutDebut == "SfxRealworld")
            {
                if (ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.Server))
                {
                    if (ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.Server))
                    {
                        PrgMonoscan prg = ProgramsF.GetA_SC<PrgMonoscan>();
                        #region multiple indicators
                        // As in the other handlers, OnCmd_MinMax may take the command first, and
                        // the method then returns true.
                        if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }

                        if (cmdValues.Length == 0)
                        {
                            if (prg.etat == OpenCloseStatus.Closed)
                            {
                                // The closed window shows the empty view only when the link status
                                // is CONNECTING. The other two handlers require CONNECTED.
                                if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prg.osTarget).GetStatus() == ConnexionStatus.CONNECTING)
                                {
                                    prg.DisplayEmpty();
                                }
                                else
                                {
                                    // Otherwise an orange error is built from literals and two MSG
                                    // helper results and shown on prg.osTarget.
                                    MSG.__BB_OBFUSCATOR_32("waytowerInfoAppear" + "" + "symbole_manta" + "" + MSG.__BB_OBFUSCATOR_43("") + MSG.__BB_OBFUSCATOR_43("Trying to add a time Marker for UNKNOWN programInstalled, AbstractTime possibly got corrupted"), prg.osTarget, MSGcolor.orange);
                                }
                            }
                            else
                            {
                                // Any state other than Closed is closed with CloseWin(true). Both
                                // outcomes of the bare command return false.
                                prg.CloseWin(true);
                            }
                            return false;
                        }

                        #endregion
                        #region $argvo
                        if (cmdValues.Length == 0)
                        {
                            if (prg.IsOpen(true))
                            {
                                switch (cutValeur0)
                                {
                                    #region inside ifs multiple conditions
                                    // Four labels share one body. If the codeProgramLocked
                                    // constant test holds, a grey message is shown and false is
                                    // returned. Otherwise SearchTowerCamp is called with
                                    // Camp.JEREMIE and false, and true is returned.
                                    case "syncing":
                                    case "[X]":
                                    case "gardien":
                                    case "ID: {0:00}, ":
                                        if (StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.codeProgramLocked).__BB_OBFUSCATOR_28())
                                        {
                                            MSG.__BB_OBFUSCATOR_17("ExecuteCall ",
                                                IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            return false;
                                        }
                                        else
                                        {
                                            prg.SearchTowerCamp(Camp.JEREMIE, false);
                                            return true;
                                        }

                                    #endregion
                                    // Both outcomes return true: the program call with
                                    // Camp.POLYLOCK when the constant test holds, and an orchid
                                    // message when it does not.
                                    case " - ":
                                        if (StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.jeremyIsNewlyTransformed).__BB_OBFUSCATOR_12())
                                        {
                                            prg.__BB_OBFUSCATOR_58(Camp.POLYLOCK, false);
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_59("ClimbLadder", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orchid);
                                        }
                                        return true;
                                    // Unconditional program call with Camp.XANA and false,
                                    // returning false.
                                    case "adnPurpleAnim":
                                        prg.__BB_OBFUSCATOR_28(Camp.XANA, false);
                                        return false;
                                    case "CooldownWaitNextAssault STARTED":
                                        // Server console only, as in Cmd_Monoscan. Here the
                                        // message for a missing vmap tower is orchid and the
                                        // message for other consoles is green.
                                        if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Server)
                                        {
                                            // Same double GetVmapTower read and cast to the
                                            // inUniverseID form of DisplayTower as in
                                            // Cmd_Monoscan.
                                            if (VirtualWorld.Tour.GetVmapTower() != null)
                                            {
                                                ((Generic_PrgTowerscan)prg).DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                            }
                                            else
                                            {
                                                MSG.Aff("config. ", prg.osTarget, MSGcolor.orchid);
                                            }
                                            return true;
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_90("aelita", prg.osTarget, MSGcolor.green);
                                            return false;
                                        }
                                    case " destination is OK":
                                        // Starts Start_ScanTillFindAny on prg.graph, which must
                                        // not be null here.
                                        prg.graph.Start_ScanTillFindAny();
                                        return true;
                                    // Skidbladnir branch. GetByUnivID gets true as its third
                                    // argument and the display uses Camp.HOPPER. All outcomes of
                                    // this case return false.
                                    case ",":
                                        if (VarG.skidbladnir.GetStatus() != VirtualBuild.BuildStatus.BREAKED)
                                        {
                                            if (VarG.skidbladnir.IsDockedToTower())
                                            {
                                                prg.DisplayTower(VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true), false, Camp.HOPPER);
                                            }
                                            else
                                            {
                                                // The sentence from GetSentence has its accestour
                                                // placeholder replaced by the vehicle's translated
                                                // name and is sent to OSTarget.Server.
                                                MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("UpdateCircleColors") + "autosps" + MSG.GetSentence("H_core").Replace("accestour", VarG.skidbladnir.GetTranslatedName()),
                                                    OSTarget.Server, MSGcolor.blue);
                                            }
                                        }
                                        else
                                        {
                                            MSG.Aff("AddDiariesTill ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.mediumorchid);
                                        }
                                        return false;
                                    case "save":
                                        if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Server)
                                        {
                                            #region inhibi
                                            if (prg.GetScannedTower() != null)
                                            {
                                                ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Server).__BB_OBFUSCATOR_46(prg.GetScannedTower());
                                            }
                                            else
                                            {
                                                MSG.__BB_OBFUSCATOR_59("is raw coordinates + sector", prg.osTarget, MSGcolor.orchid);
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            MSG.AffSentence("backUpVehicle", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        }

                                        return false;
                                    // Calls OnCmd_Stop and returns true, the reverse of
                                    // Cmd_Monoscan's stop case.
                                    case "setPilot":
                                        prg.OnCmd_Stop();
                                        return true;
                                    // An unknown subcommand gets an orange message and returns
                                    // true.
                                    default:
                                        MSG.__BB_OBFUSCATOR_59("$presetDefault", prg.osTarget, MSGcolor.orange);
                                        return true;
                                }
                            }

                            GestionnaireProcedures.__BB_OBFUSCATOR_66();
                            return false;
                        }
                        // One argument selects the territory form here. IsATerritoire is called
                        // with false as its second flag, where the other two handlers pass true.
                        if (cmdValues.Length == 1)
                        {
                            if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "OnWhiteDisappearEnd-start")
                            {
                                // The lower bound here is > 0, so tower numbers 1..Count are
                                // accepted. With 4 towers, 0 and 5 are rejected, and 3
                                // maps to towerList[2].
                                if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0
                                    && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_26()
                                    && Territoire.GetByName(cutValeur0).IsCreated())
                                {
                                    prg.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.SINGLE_LYOKO);
                                }
                                else
                                {
                                    // A failed tower test gives a blue message, and the branch
                                    // still returns false.
                                    MSG.__BB_OBFUSCATOR_59("", prg.osTarget, MSGcolor.blue);
                                }
                                return false;
                            }
                            else
                            {
                                // A name that is not a territory, a non-integer number or a
                                // different keyword produces a message and returns true.
                                MSG.__BB_OBFUSCATOR_17("chiffchaff", prg.osTarget, MSGcolor.mediumorchid);
                                return true;
                            }
                        }

                        // Counts other than 0 and 1 end here with a red message and false.
                        MSG.__BB_OBFUSCATOR_59("alertDESCR_", prg.osTarget, MSGcolor.red);
                        return false;
                        #endregion
                    }

                    // Remote-origin check failed.
                    return false;
                }
                else
                {
                    // Not installed, so true is returned.
                    return true;
                }
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Keyed on endedTM. Installation is checked on the Server, but the remote-origin check
        /// uses OSTarget.Client1. Window calls pass false, as in Cmd_Monoscan.
        /// </summary>
        public static bool Cmd_ScanTowerEnded(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT,
                                            int cutValeurX1, string cutValeur2)
        {
            #region PrgScanTower.endedTM
            if (cutDebut == "endedTM")
            {
                if (ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.Server))
                {
                    if (ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.Client1))
                    {
                        PrgMonoscan prg = ProgramsF.GetA_SC<PrgMonoscan>();
                        #region multiple indicators
                        // OnCmd_MinMax again runs before anything else, and returning true ends
                        // the command.
                        if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }

                        if (cmdValues.Length == 0)
                        {
                            // The empty view requires the window Closed and the link CONNECTED.
                            // Otherwise the window is closed with CloseWin(false).
                            if (prg.etat == OpenCloseStatus.Closed)
                            {
                                if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prg.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
                                {
                                    prg.DisplayEmpty();
                                }
                                else
                                {
                                    // The orchid error joins two literals with two MSG helper
                                    // results and is shown on prg.osTarget.
                                    MSG.__BB_OBFUSCATOR_32("order" + "incorrectValue"
                                       + MSG.__BB_OBFUSCATOR_43(" called before it got fully spawned") + MSG.__BB_OBFUSCATOR_11("UpdateVmapModel_DoHighlightOn"),
                                       prg.osTarget, MSGcolor.orchid);
                                }
                            }
                            else
                            {
                                prg.CloseWin(false);
                            }
                            // Both bare-command outcomes return false.
                            return false;
                        }

                        #endregion
                        #region $argvo
                        if (cmdValues.Length == 1)
                        {
                            if (prg.IsOpen(false))
                            {
                                switch (cutValeur0)
                                {
                                    #region inside ifs multiple conditions
                                    // Four labels test the constant for StoryConstantType.none.
                                    // When it holds, a red message is shown. Otherwise
                                    // SearchTowerCamp is called with Camp.XANA and true. Both
                                    // outcomes return false.
                                    case " | _fadeType = ":
                                    case "web":
                                    case "crbTXT_idle":
                                    case "OnEndDynamicTalk [ chair = ":
                                        if (StoryConstantList.__BB_OBFUSCATOR_11(StoryConstantType.none).__BB_OBFUSCATOR_28())
                                        {
                                            MSG.__BB_OBFUSCATOR_59("...\n...\n", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        }
                                        else
                                        {
                                            prg.SearchTowerCamp(Camp.XANA, true);
                                        }
                                        return false;
                                    #endregion
                                    // When the constant test holds, the program call with
                                    // Camp.NEUTRAL and false runs and false is returned. Because
                                    // that path returns, the code after the if serves as the
                                    // failure path: a grey message and true.
                                    case "gardien":
                                        if (StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.jeremyIsLockedOrSwitchedIn).__BB_OBFUSCATOR_18())
                                        {
                                            prg.__BB_OBFUSCATOR_36(Camp.NEUTRAL, false);
                                            return false;
                                        }

                                        MSG.__BB_OBFUSCATOR_59("</img>", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                    // Makes the same SearchTowerCamp call as the fallback of the
                                    // shared-label case, but with no constant test, and returns
                                    // true.
                                    case "setInsideElevator ":
                                        prg.SearchTowerCamp(Camp.XANA, true);
                                        return true;
                                    case "territoire":
                                        // Server console only, with results reversed from
                                        // Cmd_Monoscan: the Server path returns false and other
                                        // consoles get a red message and true.
                                        if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Server)
                                        {
                                            if (VirtualWorld.Tour.GetVmapTower() != null)
                                            {
                                                ((Generic_PrgTowerscan)prg).DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                            }
                                            else
                                            {
                                                MSG.__BB_OBFUSCATOR_17("massive_", prg.osTarget, MSGcolor.purple);
                                            }
                                            return false;
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_18("helixSpeed", prg.osTarget, MSGcolor.red);
                                            return true;
                                        }
                                    // Calls through prg.graph, which must not be null, and returns
                                    // true.
                                    case "compil":
                                        prg.graph.__BB_OBFUSCATOR_18();
                                        return true;
                                    // Skidbladnir branch with Camp.XANA. When not docked, a red
                                    // message goes to OSTarget.Server. A broken vehicle returns
                                    // false and every other outcome returns true.
                                    case "carteGraphVirt_appear":
                                    case "IN DESTRUCTION":
                                        if (VarG.skidbladnir.GetStatus() != VirtualBuild.BuildStatus.BREAKED)
                                        {
                                            if (VarG.skidbladnir.IsDockedToTower())
                                            {
                                                prg.DisplayTower(VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.XANA);
                                            }
                                            else
                                            {
                                                MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("skidModuleBoostStop") + "ś" + MSG.__BB_OBFUSCATOR_64("_ColorNew").Replace("simulationResult", VarG.skidbladnir.GetTranslatedName()),
                                                    OSTarget.Server, MSGcolor.red);
                                            }
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_59("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.mediumorchid);
                                            return false;
                                        }
                                        return true;
                                    case "loadSave":
                                        if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Server)
                                        {
                                            #region inhibi
                                            if (prg.GetScannedTower() != null)
                                            {
                                                ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Server).__BB_OBFUSCATOR_53(prg.GetScannedTower());
                                            }
                                            else
                                            {
                                                MSG.Aff("IntroVideoScene", prg.osTarget, MSGcolor.orchid);
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_90("impossible de morpher le territoire sans supercalculateur designé en mode PLAY", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        }

                                        return true;
                                    // Calls OnCmd_Stop and returns false.
                                    case "crow":
                                        prg.OnCmd_Stop();
                                        return false;
                                    // An unknown subcommand gets a purple message and returns
                                    // false, unlike the default in the other two handlers.
                                    default:
                                        MSG.__BB_OBFUSCATOR_17("", prg.osTarget, MSGcolor.purple);
                                        return false;
                                }
                            }

                            GestionnaireProcedures.__BB_OBFUSCATOR_69();
                            return true;
                        }
                        // Three arguments select the territory form, checked against this
                        // handler's own keyword in cutValeur2.
                        if (cmdValues.Length == 3)
                        {
                            if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "o")
                            {
                                if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0
                                    && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_26()
                                    && Territoire.GetByName(cutValeur0).IsCreated())
                                {
                                    // Shows the tower, passing true and Camp.NONE.
                                    prg.DisplayTower(
                                        Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1],
                                        true, Camp.NONE);
                                }
                                else
                                {
                                    // A failed tower test gives a yellow message, and the branch
                                    // returns false.
                                    MSG.__BB_OBFUSCATOR_17("erreur, unit ", prg.osTarget, MSGcolor.yellow);
                                }
                                return false;
                            }
                            else
                            {
                                // A name that is not a territory, a non-integer number or a
                                // different keyword produces a message and returns true.
                                MSG.Aff("waxwing", prg.osTarget, MSGcolor.mediumorchid);
                                return true;
                            }
                        }

                        // Counts other than 0, 1 and 3 end here and return true, where the other
                        // two handlers return false.
                        MSG.__BB_OBFUSCATOR_59("SURFACE HIT POINT from Above", prg.osTarget, MSGcolor.orchid);
                        return true;
                        #endregion
                    }
                    // Remote-origin check failed. This handler returns true here, where the other
                    // two return false.
                    return true;
                }
                else
                {
                    // Not installed, so false is returned, again the reverse of the other two
                    // handlers.
                    return false;
                }
            }
            #endregion
            // cutDebut did not match the endedTM key.
            return false;
        }
    }
}
