/*
 * Three static handlers for the superscan command. Each handler accepts only two values of the
 * prefix cutDebut and returns true at once for any other prefix. Each then checks that the
 * superscan program is installed on one OS and passes a remote-origin check on the other. It then
 * fetches the program instance with GetA_SC, gives OnCmd_MinMax the first chance to consume the
 * command, and branches on the argument count. The branches toggle the window, pick a sub-command
 * (only while GestionnaireProcedures.superscan is activated), or show a tower chosen by territory
 * name and 1-based index, with feedback sent through MSG.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgSuperscanCMD
    {
        /// <summary>
        /// Only the values cutDebut, cutValeur0, cutValeur1, cutValeur1_isINT, cutValeurX1,
        /// cutValeur2 and the length of cmdValues are read, never the array's contents. cutValeurX1
        /// is used as a 1-based tower index only when cutValeur1_isINT is true.
        /// </summary>
        public static bool CheckLocal(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // The prefix filter runs before any installation check, so a command meant for another
            // handler never triggers those checks or their messages.
            if (cutDebut != "" && cutDebut != "]")
            {
                return true;
            }
            // The install check targets OS_0 and the remote-origin check targets OS_1, in that
            // order. Each failure returns false before the program instance is fetched.
            if (!ProgramsF.CheckInstall<Programs.PrgSuperscan>(OSTarget.OS_0))
            {
                return false;
            }
            if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgSuperscan>(OSTarget.OS_1))
            {
                return false;
            }
            // The instance is fetched only after both checks pass, so every later member access
            // assumes the program exists.
            Programs.PrgSuperscan a = ProgramsF.GetA_SC<Programs.PrgSuperscan>();
            // When OnCmd_MinMax reports that it handled the command (for example a minimize or
            // maximize keyword), the method stops here with false and no branch below runs.
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // With no arguments the command toggles the window. While the window is closed it
            // shows an empty scan only if the link is connected, and otherwise it closes the
            // window.
            if (cmdValues.Length == 0)
            {
                if (a.etat == OpenCloseStatus.Closed)
                {
                    // The link status is read from the PrgConnexionLyoko instance on the window's
                    // own osTarget, not from a fixed OS.
                    if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(a.osTarget).GetStatus() == Programs.ConnexionStatus.CONNECTED)
                    {
                        a.DisplayEmpty();
                    }
                    else
                    {
                        MSG.AffMultiple(MSG.GetWord("7") + "cEX_fqRetrieveLaptop" + MSG.GetWord("es")
                                        + "noinit" + MSG.GetWord("ResultsScene"),
                                        a.osTarget, MSGcolor.white);
                    }
                }
                else
                {
                    // CloseWin is called with false here, while CheckRemote's toggle passes true.
                    a.CloseWin(false);
                }
                return false;
            }
            else if (cmdValues.Length == 7)
            {
                // All switch cases below depend on superscan being activated. Otherwise EndGame is
                // called and the method returns true without looking at cutValeur0.
                if (!GestionnaireProcedures.superscan.IsActivated())
                {
                    GestionnaireProcedures.superscan.EndGame();
                    return true;
                }
                // The return value is chosen per case, not per outcome. The first four labels show
                // the JEREMIE camp and return false, while the next label shows the same camp but
                // returns true.
                switch (cutValeur0)
                {
                    case "ChangeMusic":
                    case "sector":
                    case "skidModuleDamaged":
                    case "no supercomputer recognized as close to skid while trying to enter":
                        {
                            a.DisplayTowerCamp(Camp.JEREMIE);
                            return false;
                        }
                    case "startMove on towerOut: nestedIn && objectif = ":
                        {
                            a.DisplayTowerCamp(Camp.JEREMIE);
                            return true;
                        }
                    case "":
                        {
                            // An empty sub-command selects the NEUTRAL camp.
                            a.DisplayTowerCamp(Camp.NEUTRAL);
                            return true;
                        }
                    case "transferV":
                        {
                            // The VMap tower is shown only when the console's current OS is OS_1
                            // and Tour.GetVmapTower is not null. Each of the three outcomes
                            // returns false.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_1)
                            {
                                MSG.Aff("<color=grey>[", a.osTarget, MSGcolor.blue);
                            }
                            else if (Tour.GetVmapTower() != null)
                            {
                                a.DisplayTower(Tour.GetVmapTower().inUniverseID);
                            }
                            else
                            {
                                MSG.Aff("<color=#FF8493>", a.osTarget, MSGcolor.yellow);
                            }
                            return false;
                        }
                    case "OnEndScan":
                    case "FADEOUT ":
                        {
                            // A Skidbladnir status of 0 is tested before docking and is the only
                            // outcome of this case that returns true. Its message goes to the
                            // currently used OS rather than to a.osTarget.
                            if (VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.Aff("destinationIsSpace ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return true;
                            }
                            else if (VarG.skidbladnir.CheckIfDockingOk())
                            {
                                a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                // The sentence has a fixed token replaced by the ship's translated
                                // name and is always shown on OS_1.
                                MSG.AffMultiple(MSG.GetWord("<") + "Arriving on X " + MSG.GetSentence("PosInFriezeWalkTo").Replace("nouveauCombat ", VarG.skidbladnir.GetTranslatedName()), 
                                            OSTarget.OS_1, MSGcolor.red);
                            }
                            return false;
                        }
                    case "KbCameraZoom":
                        {
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_1)
                            {
                                MSG.Aff("_Color", a.osTarget, MSGcolor.dustyRed);
                            }
                            else if (a.IDUniv_tour_aff != -1)
                            {
                                ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.OS_0).DigForZone(a.GetScannedTower(true));
                            }
                            else
                            {
                                MSG.Aff("startStudyingBook", a.osTarget, MSGcolor.blue);
                            }
                            return false;
                        }
                    case "keyboardInput_Right":
                        {
                            // This sub-command stops the current scan through OnCmd_Stop and
                            // returns true.
                            a.OnCmd_Stop();
                            return true;
                        }
                    default:
                        {
                            // Any unlisted sub-command just shows a message and returns false.
                            MSG.Aff(" setTPS false", a.osTarget, MSGcolor.orange);
                            return false;
                        }
                }
            }
            else if (cmdValues.Length == 4)
            {
                // Both recognised cutValeur1 values lead to the same SetupAutoScan(true, true,
                // ...) call. Any other cutValeur1 falls through to the territory test below.
                if (cutValeur0 == " that is higher than lineCount: ")
                {
                    if (cutValeur1 == "")
                    {
                        Programs.PrgSuperscan.SetupAutoScan(true, true, a.osTarget);
                        return true;
                    }
                    else if (cutValeur1 == "researchXInProgress")
                    {
                        Programs.PrgSuperscan.SetupAutoScan(true, true, a.osTarget);
                        return true;
                    }
                }
                // A tower request needs a territory name, an integer second value and an empty
                // third value. Otherwise the error message after this block is shown.
                if (Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "")
                {
                    // The conditions short-circuit left to right, so the count and lower-bound
                    // tests guard the list index. With 10 towers, cutValeurX1 = 10 reads
                    // towerList[9], while 11 or 0 are rejected before any indexing. Availability
                    // and IsSetUp are tested only for an index in range.
                    if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).IsSetUp())
                    {
                        MSG.Aff("U", a.osTarget, MSGcolor.green);
                    }
                    else
                    {
                        // The 1-based argument becomes the 0-based list index, and the tower's
                        // inUniverseID is what DisplayTower receives.
                        a.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                    }
                    return false;
                }
                MSG.Aff("Unconscious", a.osTarget, MSGcolor.blue);
                return false;
            }
            // Argument counts other than 0, 7 and 4 end here with false.
            MSG.Aff("local", a.osTarget, MSGcolor.purple);
            return false;
        }
        /// <summary>
        /// CheckRemote mirrors CheckLocal with the OS roles swapped: install is checked on OS_1 and
        /// the remote origin on OS_0. Unlike CheckLocal, a failed remote-origin check returns true.
        /// Its branches use argument counts 1, 2 and 8.
        /// </summary>
        public static bool CheckRemote(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut != "LWlockedInsideScRoom" && cutDebut != "failed")
            {
                return true;
            }
            if (!ProgramsF.CheckInstall<Programs.PrgSuperscan>(OSTarget.OS_1))
            {
                return false;
            }
            if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgSuperscan>(OSTarget.OS_0))
            {
                return true;
            }
            Programs.PrgSuperscan a = ProgramsF.GetA_SC<Programs.PrgSuperscan>();
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // With one argument the window is toggled. The empty display is shown only while the
            // window is closed and the link is still CONNECTING.
            if (cmdValues.Length == 1)
            {
                if (a.etat == OpenCloseStatus.Closed)
                {
                    if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(a.osTarget).GetStatus() == Programs.ConnexionStatus.CONNECTING)
                    {
                        a.DisplayEmpty();
                    }
                    else
                    {
                        MSG.AffMultiple("Task_LOAD - VideoDiaryFiles COMPLETE: " + MSG.GetWord("eyecatchScreen should be playing on unscaled time in case time is frozen due to skip")
                                        + MSG.GetWord("coun't find lead web page for ") + MSG.GetWord("Call Holovis Sequence"),
                                        a.osTarget, MSGcolor.dustyRed);
                    }
                }
                else
                {
                    // CloseWin receives true here, and the toggle branch returns true whatever the
                    // outcome.
                    a.CloseWin(true);
                }
                return true;
            }
            else if (cmdValues.Length == 2)
            {
                // A count of two picks a sub-command. If superscan is not active,
                // OnNotActivated is called here instead of the EndGame or ShowNotActivated calls
                // used by the other paths.
                if (!GestionnaireProcedures.superscan.IsActivated())
                {
                    GestionnaireProcedures.superscan.OnNotActivated();
                    return true;
                }
                switch (cutValeur0)
                {
                    // The five labels that show the XANA camp return true, while Init shows
                    // Camp.NONE and returns false.
                    case "_":
                    case "dna_repair":
                    case "addDestroyOption":
                    case "S":
                    case "Task_LOAD - List CodeGlyphsIcons":
                        {
                            a.DisplayTowerCamp(Camp.XANA);
                            return true;
                        }
                    case "Init":
                        {
                            a.DisplayTowerCamp(Camp.NONE);
                            return false;
                        }
                    case "RTImage ":
                    case "deleteCurrentObjectif":
                        {
                            // A status of 0 returns false here, unlike CheckLocal. The docking
                            // test uses IsDockedToTower instead of CheckIfDockingOk, and the
                            // failure sentence goes to OS_0.
                            if (VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.Aff("gardien", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return false;
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("connexionLyoko") + " // " + MSG.GetSentence("popup_appear").Replace("params_default.json", VarG.skidbladnir.GetTranslatedName()),
                                        OSTarget.OS_0, MSGcolor.blue);
                            }
                            return false;
                        }
                    case "navskidDockingOff":
                        {
                            // Same three-way check as CheckLocal's VMap case (current OS must be
                            // OS_1, VMap tower must exist), but every outcome returns true.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_1) 
                            {
                                MSG.Aff("manta", a.osTarget, MSGcolor.red);
                            }
                            else if (Tour.GetVmapTower() != null)
                            {
                                a.DisplayTower(Tour.GetVmapTower().inUniverseID);
                            }
                            else
                            {
                                MSG.Aff("teamMissionPos", a.osTarget, MSGcolor.red);
                            }
                            return true;
                        }
                    case "TourSuperscan3D.instance = NULL":
                        {
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_1)
                            {
                                MSG.Aff("tourArrivee.transform.localPosition", a.osTarget, MSGcolor.green);
                            }
                            else if (a.IDUniv_tour_aff != -1)
                            {
                                // This calls StartHackSequence and passes GetScannedTower(false),
                                // where CheckLocal's matching case uses DigForZone with true.
                                ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.OS_0).StartHackSequence(a.GetScannedTower(false));
                            }
                            else
                            {
                                MSG.Aff("ae.cv", a.osTarget, MSGcolor.white);
                            }
                            return true;
                        }
                    case "enableDisableTransfBar":
                        {
                            a.OnCmd_Stop();
                            return true;
                        }
                    default:
                        {
                            MSG.Aff(" by IA of action ", a.osTarget, MSGcolor.white);
                            return true;
                        }
                }
            }
            else if (cmdValues.Length == 8)
            {
                // The two recognised cutValeur1 values turn on only one of the two SetupAutoScan
                // flags each, (true, false) or (false, true). Both return false.
                if (cutValeur0 == "aelita")
                {
                    if (cutValeur1 == "LW not fully recognized as LyokoWarrior")
                    {
                        Programs.PrgSuperscan.SetupAutoScan(true, false, a.osTarget);
                        return false;
                    }
                    else if (cutValeur1 == "transfptc_terrestrial")
                    {
                        Programs.PrgSuperscan.SetupAutoScan(false, true, a.osTarget);
                        return false;
                    }
                }
                // Unlike CheckLocal, IsATerritoire is called with true as its second argument,
                // cutValeur2 must be a single space, and the final test is IsCreated instead of
                // IsSetUp. The same short-circuit order keeps the index in range.
                if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == " ")
                {
                    if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).IsCreated())
                    {
                        MSG.Aff("agenda", a.osTarget, MSGcolor.red);
                    }
                    else
                    {
                        a.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                    }
                    return false;
                }
                MSG.Aff("TLO", a.osTarget, MSGcolor.purple);
                return false;
            }
            // Argument counts other than 1, 2 and 8 end here, returning true.
            MSG.Aff("chart", a.osTarget, MSGcolor.grey);
            return true;
        }
        /// <summary>
        /// CheckAlternate checks install on OS_0 and the remote origin on OS_1 like CheckLocal.
        /// However, a failed install returns true, and only counts 0 and 5 are handled, with no
        /// territory lookup.
        /// </summary>
        public static bool CheckAlternate(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut != "</color>" && cutDebut != "TowerInterface")
            {
                return true;
            }
            if (!ProgramsF.CheckInstall<Programs.PrgSuperscan>(OSTarget.OS_0))
            {
                return true;
            }
            if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgSuperscan>(OSTarget.OS_1))
            {
                return false;
            }
            Programs.PrgSuperscan a = ProgramsF.GetA_SC<Programs.PrgSuperscan>();
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            if (cmdValues.Length == 0)
            {
                // With no arguments, the empty display requires the window to be Closed and
                // the link to be connected. Any other window state closes the window.
                if (a.etat == OpenCloseStatus.Closed)
                {
                    if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(a.osTarget).GetStatus() == Programs.ConnexionStatus.CONNECTED)
                    {
                        a.DisplayEmpty();
                    }
                    else
                    {
                        // Two of the four parts are literal strings joined directly, not passed
                        // through GetWord.
                        MSG.AffMultiple(MSG.GetWord("_2D") + "noTowerSelected" + "OnEnding" + MSG.GetWord("Dam"),
                                        a.osTarget, MSGcolor.purple);
                    }
                }
                else
                {
                    a.CloseWin(false);
                }
                return false;
            }
            else if (cmdValues.Length == 5)
            {
                // When superscan is not activated, this handler calls ShowNotActivated and returns
                // true.
                if (!GestionnaireProcedures.superscan.IsActivated())
                {
                    GestionnaireProcedures.superscan.ShowNotActivated();
                    return true;
                }
                switch (cutValeur0)
                {
                    // These four labels show the XANA camp and return false, while tanager shows
                    // Camp.ALL and returns true.
                    case "hopperStateAppear":
                    case "DROPDOWN OPTIONVALUE: ":
                    case "TODO 48X":
                    case "":
                        {
                            a.DisplayTowerCamp(Camp.XANA);
                            return false;
                        }
                    case "tanager":
                        {
                            a.DisplayTowerCamp(Camp.ALL);
                            return true;
                        }
                    case "CreateMeduseDrainCore":
                        {
                            // Every outcome returns inside its own branch, and only a successful
                            // VMap tower display returns true.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_1)
                            {
                                MSG.Aff("Fx_LeftOverExplosion_Prefab", a.osTarget, MSGcolor.orange);
                                return false;
                            }
                            if (Tour.GetVmapTower() != null)
                            {
                                a.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                return true;
                            }
                            MSG.Aff("couldn't find marker DESTINATIONQUIT", a.osTarget, MSGcolor.purple);
                            return false;
                        }
                    case "researchXStopped":
                    case "#C0404F":
                        {
                            // Every outcome of this case returns true, including status 0, a
                            // successful docking display and the failure sentence sent to OS_0.
                            if (VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.Aff(" | IsOpen() = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                return true;
                            }
                            if (VarG.skidbladnir.CheckIfDockingOk())
                            {
                                a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("' without SpriteRenderer, SpriteColorRampMask disabled.") + "endExchange : counterpart.exchangeSavedType " + MSG.GetSentence("step Devirt And Rebirth on Earth From RTTP for ").Replace("no", VarG.skidbladnir.GetTranslatedName()),
                                        OSTarget.OS_0, MSGcolor.blue);
                            }
                            return true;
                        }
                    case "xanafied":
                        {
                            // Unlike the similar cases in the other handlers, this one requires
                            // the current OS to be OS_0. It then hands GetScannedTower(true) to
                            // TargetTower on the OS_0 inhibitor program.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_0)
                            {
                                MSG.Aff("add delayed debug TP as post event", a.osTarget, MSGcolor.yellow);
                            }
                            else if (a.IDUniv_tour_aff != -1)
                            {
                                ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.OS_0).TargetTower(a.GetScannedTower(true));
                            }
                            else
                            {
                                MSG.Aff(" ", a.osTarget, MSGcolor.purple);
                            }
                            return false;
                        }
                    case "yellow":
                        {
                            // OnCmd_Stop is called and true is returned, as in the other handlers'
                            // stop cases.
                            a.OnCmd_Stop();
                            return true;
                        }
                    default:
                        {
                            MSG.Aff("rekin", a.osTarget, MSGcolor.red);
                            return false;
                        }
                }
            }
            // Any count other than 0 or 5, and any count-5 command that returns early, is handled
            // above. Every remaining count reaches this message and returns true.
            MSG.Aff("moveToTower_", a.osTarget, MSGcolor.grey);
            return true;
        }
    }
}
