/*
 * Three static handlers route typed console commands to the tower-scan program PrgUltrascan. Each
 * handler acts only when cutDebut equals one of its two keywords, and only if the scan program is
 * installed for the current OS. It then fetches the program through ProgramsF.GetA_SC and lets
 * OnCmd_MinMax handle the command first. After that it branches on how many tokens cmdValues
 * holds: close or empty-scan, a keyword switch on cutValeur0, or a region-and-index tower lookup.
 * Output goes through MSG, usually to the program's osTarget, and the handlers read shared state
 * from RealWorld.Pupitre, GestionnaireProcedures.ultrascan, VarG.skidbladnir, Tour and Territoire.
 */
using System;
using UnityEngine;
using Camp = global::Camp;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using Object = UnityEngine.Object;

namespace IFSCL
{
    public partial class PrgUltrascanCMD
    {
        /// <summary>
        /// Accepts one-, four- and six-token forms. cutValeur1_isINT, cutValeurX1 and cutValeur2
        /// are read only in the six-token branch. Any other token count prints a message and
        /// returns true, and a non-matching cutDebut also returns true.
        /// </summary>
        public static bool OnCmdCrd(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "crd" || cutDebut == "an object component of a virtual world already exists and is called ")
            {
                // The two install checks test different program instances. When the active OS is
                // not the virtual desktop, the virtual OS copy must be installed. On the virtual
                // desktop, the copy from GetA_SC must also be installed. Either miss ends the
                // command before any output.
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.VirtualDesktop && !RealWorld.Pupitre.GetVirtualOS().GetProgramFRP<PrgUltrascan>().installed) return true;
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.VirtualDesktop && !ProgramsF.GetA_SC<PrgUltrascan>().installed) return true;
                #region ultrascan
                // Whichever install check passed, every later call goes to the instance returned
                // by GetA_SC, including when the current OS is not the virtual desktop.
                var refPrgUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();
                // OnCmd_MinMax sees cutValeur0 and the token count before any other branch. When
                // it returns true, the handler returns false and nothing else runs.
                if (refPrgUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                
                // With a single token, the only case that shows scan output is a window in
                // IN_OPENING. Any other window state closes the window through CloseWin(true).
                if (cmdValues.Length == 1)
                {
                    if (refPrgUltrascan.etat == OpenCloseStatus.IN_OPENING)
                    {
                        // Connection status comes from the PrgConnexionLyoko on the same OS as the
                        // scan program. CONNECTING gives an empty scan, and every other status
                        // prints a composed message instead.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(refPrgUltrascan.osTarget).GetConnexionStatus() == ConnexionStatus.CONNECTING)
                            refPrgUltrascan.DisplayEmpty();
                        else MSG.AffMultiple(MSG.GetWord("TriggerNoResult FALSE") + MSG.GetWord("") + "BitmapContent/Spritesheet/sps_cryptoNumbers", refPrgUltrascan.osTarget, MSGcolor.white);
                    }
                    else refPrgUltrascan.CloseWin(true);
                    // All three outcomes of the one-token form return false.
                    return false;
                }
                else if (cmdValues.Length == 4)
                {
                    // Activation is checked before cutValeur0 is inspected. A four-token command
                    // made while the procedure is inactive shows DisplayRefusal and returns true,
                    // even for an unknown keyword.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.DisplayRefusal();                    
                        return true;
                    }

                    // The camp cases differ only in their return value. The four grouped tokens
                    // show the JEREMIE camp and return false, while the two single-token cases
                    // below return true.
                    switch (cutValeur0)
                    {
                        case "\n":
                        case "AUDIO: Started":
                        case "FADEIN ":
                        case " \t\n\r\u0008\u000C":
                            refPrgUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return false;
                        // One token selects the XANA camp, and the next token selects JEREMIE
                        // again but with a true result.
                        case "kookaburra":
                            refPrgUltrascan.DisplayTowerCamp(Camp.XANA);
                            return true;
                        case "sector":
                            refPrgUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return true;
                        // Runs only on the real desktop; from any other OS it prints a sentence
                        // and stops. Tour.GetVmapTower is called twice, once to test for null and
                        // once to read inUniverseID.
                        case "!!! ERROR refPrgCarteScan is NULL !!!":
                        {
                            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.RealDesktop)
                            {
                                MSG.AffSentence("pulsationLoop", refPrgUltrascan.osTarget, MSGcolor.blue);
                                return true;
                            }
                            if (Tour.GetVmapTower() != null)
                                refPrgUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                            else MSG.Aff("Unity", refPrgUltrascan.osTarget, MSGcolor.yellow);
                            return true;
                        }
                        // Both tokens share the skidbladnir branch. A LOCKED status prints to the
                        // current OS rather than osTarget and returns true. Otherwise the handler
                        // returns false, whether the docked tower was shown or not.
                        case "RightShift":
                        case ": ":
                        {
                            if (VarG.skidbladnir.GetStatus() == SkidStatus.LOCKED)
                            {
                                MSG.Aff("name", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                return true;
                            }
                            // When the ship is not docked, the message is always sent to the
                            // virtual desktop, with the ship's translated name replacing a
                            // placeholder in the looked-up sentence.
                            if (VarG.skidbladnir.IsDockedToTower())
                                refPrgUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            else
                                MSG.AffMultiple(MSG.GetWord("OnDestroy localisateurCRD") + "loc" + MSG.GetSentence("FutureBase").Replace(" | enabled = ", VarG.skidbladnir.GetTranslatedName()), OSTarget.VirtualDesktop, MSGcolor.blue);

                            return false;
                        }
                        // Runs only on the real desktop. GetScannedTower(false) decides whether a
                        // tower exists, but the value handed to the real-desktop PrgInhibiteurs is
                        // read again with GetScannedTower(true).
                        case "a":
                        {
                            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.RealDesktop)
                            {
                                MSG.Aff("add delayed debug TP as post event", refPrgUltrascan.osTarget, MSGcolor.yellow);
                                return true;
                            }
                            if (refPrgUltrascan.GetScannedTower(false) != null)
                                ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.RealDesktop).SetTowerAndExecute(refPrgUltrascan.GetScannedTower(true));
                            else MSG.Aff("taldalor", refPrgUltrascan.osTarget, MSGcolor.orange);
                            return true;
                        }
                        // Stops the current scan through OnCmd_Stop and returns true.
                        case "update SupercalculateurHUB y generation value":
                            refPrgUltrascan.OnCmd_Stop();
                            return true;
                        // Any unlisted keyword prints a message and returns false.
                        default:
                        {
                            MSG.Aff("generatingConv", refPrgUltrascan.osTarget, MSGcolor.orange);
                            return false;
                        }
                    }
                }
                else if (cmdValues.Length == 6)
                {
                    // Three conditions must all hold: IsATerritoire accepts cutValeur0 with flags
                    // (true, false), the second token parsed as an int, and the third token equals
                    // the literal. Any failure falls through to the message after this block.
                    if (Territoire.IsATerritoire(cutValeur0, true, false) &&
                        cutValeur1_isINT &&
                        cutValeur2 == "ON REPAIR ")
                    {
                        // The index is 1-based and indexed as towerList[cutValeurX1 - 1]. The
                        // upper bound check runs first, and the `||` short-circuit keeps the list
                        // access in range. Because `< 1` is rejected, index 0 is refused. For
                        // example, with 5 towers only 1..5 reach the list. The tower must also be
                        // usable and the region revealed.
                        if (cutValeurX1 > Territoire.LookupByName(cutValeur0).towerList.Count || 
                            cutValeurX1 < 1 || 
                            !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsUsable() ||
                            !Territoire.LookupByName(cutValeur0).IsRevealed())
                            MSG.Aff("AfterSceneLoad ENDED in ", refPrgUltrascan.osTarget, MSGcolor.cyan);
                        else refPrgUltrascan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        // The six-token form returns true whether the tower was shown or refused.
                        return true;
                    }
                    
                    // Reached when the region, number or third-token test fails; returns false.
                    MSG.Aff("reducImpo", refPrgUltrascan.osTarget, MSGcolor.green);
                    return false;
                }
                else MSG.Aff("cannot find displayable to Hide", refPrgUltrascan.osTarget, MSGcolor.white);
                #endregion
                // Reached after the wrong-count message; returns true.
                return true;
            }

            return true;
        }

        /// <summary>
        /// Same layout as OnCmdCrd, but for zero and three tokens. A mismatched cutDebut returns
        /// true, while a wrong token count returns false.
        /// </summary>
        public static bool OnCmdLocate(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "[X]" || cutDebut == "Assets/Scenes/LOC_CathedralDamaged.unity")
            {
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.VirtualDesktop && !RealWorld.Pupitre.GetVirtualOS().GetProgramFRP<PrgUltrascan>().installed) return true;
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.VirtualDesktop && !ProgramsF.GetA_SC<PrgUltrascan>().installed) return true;
                #region ultrascan
                var refPrgUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();
                if (refPrgUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                
                // The zero-token form only acts on a window in IN_CLOSING. There, NOT_CONNECTED
                // gives an empty scan, and any other status prints a grey message. Other window
                // states close the window with CloseWin(false).
                if (cmdValues.Length == 0)
                {
                    if (refPrgUltrascan.etat == OpenCloseStatus.IN_CLOSING)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(refPrgUltrascan.osTarget).GetConnexionStatus() == ConnexionStatus.NOT_CONNECTED)
                            refPrgUltrascan.DisplayEmpty();
                        else MSG.AffMultiple(MSG.GetWord("\n") + "deactivated" + MSG.GetWord("tente de monter sur "), 
                                refPrgUltrascan.osTarget, MSGcolor.grey);
                    }
                    else refPrgUltrascan.CloseWin(false);
                    return false;
                }
                else if (cmdValues.Length == 3)
                {
                    // The inactive procedure is reported through DisplayLocked here, not
                    // DisplayRefusal, and the handler returns true.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.DisplayLocked();     
                        return true;
                    }

                    // The grouped tokens show the JEREMIE camp and return true. The next two cases
                    // show ALL and XANA and return false.
                    switch (cutValeur0)
                    {
                        case " taux actuel : ":
                        case "this ":
                        case " ":
                        case "ae.france":
                        {
                            refPrgUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return true;
                        }
                        case "":
                            refPrgUltrascan.DisplayTowerCamp(Camp.ALL);
                            return false;
                        case "navskidS":
                            refPrgUltrascan.DisplayTowerCamp(Camp.XANA);
                            return false;
                        // Real desktop only, as in OnCmdCrd. Here it returns false after a tower
                        // is shown or the null-tower message is printed.
                        case "co shouldn't be null":
                        {
                            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.RealDesktop)
                            {
                                MSG.Aff("FindFromAdrift", refPrgUltrascan.osTarget, MSGcolor.green);
                                return true;
                            }
                            if (Tour.GetVmapTower() != null)
                                refPrgUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                            else MSG.Aff(Static._var_1123_, refPrgUltrascan.osTarget, MSGcolor.orange);
                            return false;
                        }
                        // The keywords come from Static constants. The ship test uses
                        // GetBuildStatus and IsDocked, not GetStatus and IsDockedToTower. A locked
                        // ship returns false, and every other path returns true.
                        case Static._var_1126_:
                        case Static._var_1127_:
                        {
                            if (VarG.skidbladnir.GetBuildStatus() == SkidStatus.LOCKED)
                            {
                                MSG.Aff("force door cooldown skipped", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return false;
                            }
                            if (VarG.skidbladnir.IsDocked())
                                refPrgUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            else
                                MSG.AffMultiple(MSG.GetWord(" ") + "FutureBase" + MSG.GetSentence("LoadInventoryPreviews - additionalGainItem ").Replace("Shaders/Dissolve/SpriteColorDissolveBorderColorSolid", VarG.skidbladnir.GetTranslatedName()), OSTarget.VirtualDesktop, MSGcolor.blue);

                            return true;
                        }
                        // Unlike the matching case in OnCmdCrd, GetScannedTower(true) is used both
                        // for the null test and for the value passed to SetTowerAndExecute.
                        case "[B]":
                        {
                            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.RealDesktop)
                            {
                                MSG.AffSentence(" ", refPrgUltrascan.osTarget, MSGcolor.white);
                                return true;
                            }
                            if (refPrgUltrascan.GetScannedTower(true) != null)
                                ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.RealDesktop).SetTowerAndExecute(refPrgUltrascan.GetScannedTower(true));
                            else MSG.Aff("Ch", refPrgUltrascan.osTarget, MSGcolor.green);
                            return true;
                        }
                        // Stops the scan and returns true.
                        case "W":
                            refPrgUltrascan.OnCmd_Stop();
                            return true;
                        // Unknown keywords print a message and return false.
                        default:
                        {
                            MSG.Aff(" (", refPrgUltrascan.osTarget, MSGcolor.yellow);
                            return false;
                        }
                    }
                }
                else MSG.Aff("F_Com_", refPrgUltrascan.osTarget, MSGcolor.white);

                #endregion
                // Reached after every non-returning branch, including the wrong-count message;
                // returns false.
                return false;
            }

            // A non-matching cutDebut returns true.
            return true;
        }

        /// <summary>
        /// Accepts one-, five- and seven-token forms. A non-matching cutDebut returns false, and
        /// most inner branches also return false.
        /// </summary>
        public static bool OnCmdSearch(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "search" || cutDebut == "central")
            {
                // These install checks are keyed on the real desktop rather than the virtual one.
                // A missing copy returns true off the real desktop but false on it.
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.RealDesktop && !RealWorld.Pupitre.GetVirtualOS().GetProgramFRP<PrgUltrascan>().installed) return true;
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.RealDesktop && !ProgramsF.GetA_SC<PrgUltrascan>().installed) return false;
                #region ultrascan
                var refPrgUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();
                // As in the other handlers, a true result from OnCmd_MinMax ends the command with
                // false.
                if (refPrgUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                
                if (cmdValues.Length == 1)
                {
                    // Only a MINIMIZED window shows a scan on the bare command. An empty scan
                    // appears only while CONNECTED.
                    if (refPrgUltrascan.etat == OpenCloseStatus.MINIMIZED)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(refPrgUltrascan.osTarget).GetConnexionStatus() == ConnexionStatus.CONNECTED)
                            refPrgUltrascan.DisplayEmpty();
                        else MSG.AffMultiple("<line-indent=29>matrixinfinite</line-indent>\n" + MSG.GetWord("Lock") + MSG.GetWord("[X]") + "SeekToAttackEnd started", 
                                refPrgUltrascan.osTarget, MSGcolor.white);
                    }
                    else refPrgUltrascan.CloseWin(true);
                    // The one-token form returns true whether it displayed, printed or closed the
                    // window.
                    return true;
                }
                else if (cmdValues.Length == 5)
                {
                    // Inactive procedure: DisplayUnavailable is shown and the handler returns
                    // false.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.DisplayUnavailable();                    
                        return false;
                    }
                    
                    // Every case returns false except the single token that selects JEREMIE.
                    switch (cutValeur0)
                    {
                        case " | useCutscenePlayer = ":
                        case " ":
                        case "SetTpsHoveredObject ":
                        case "":
                        {
                            refPrgUltrascan.DisplayTowerCamp(Camp.XANA);
                            return false;
                        }
                        // This handler has the only case that shows the NEUTRAL camp.
                        case "add ":
                            refPrgUltrascan.DisplayTowerCamp(Camp.NEUTRAL);
                            return false;
                        case "dipper":
                            refPrgUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return true;
                        // Unlike the other tower-by-map cases, this one requires the virtual
                        // desktop, and every path returns false.
                        case "EmbarquementCircle_Occupied":
                        {
                            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.VirtualDesktop)
                            {
                                MSG.Aff("forest", refPrgUltrascan.osTarget, MSGcolor.grey);
                                return false;
                            }
                            if (Tour.GetVmapTower() != null)
                                refPrgUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                            else MSG.Aff("skidWaitForEnergyInput", refPrgUltrascan.osTarget, MSGcolor.yellow);
                            return false;
                        }
                        // Same ship logic as OnCmdLocate, except that every path, including the
                        // locked one, returns false.
                        case "elementsTerritoire_replika":
                        case "TEMP":
                        {
                            if (VarG.skidbladnir.GetBuildStatus() == SkidStatus.LOCKED)
                            {
                                MSG.Aff("web", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return false;
                            }
                            if (VarG.skidbladnir.IsDocked())
                                refPrgUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            else
                                MSG.AffMultiple(MSG.GetWord("SaveConflictPrefab") + "snowfinch" + MSG.GetSentence("codeblockSelection").Replace("herb", VarG.skidbladnir.GetTranslatedName()), OSTarget.VirtualDesktop, MSGcolor.blue);

                            return false;
                        }
                        // Real desktop only. The tower from GetScannedTower(false) is passed to
                        // SetTower, not SetTowerAndExecute.
                        case "Call Holovis Sequence":
                        {
                            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.RealDesktop)
                            {
                                MSG.Aff("MUSIC_CONTEXTUAL_", refPrgUltrascan.osTarget, MSGcolor.cyan);
                                return false;
                            }
                            if (refPrgUltrascan.GetScannedTower(false) != null)
                                ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.RealDesktop).SetTower(refPrgUltrascan.GetScannedTower(false));
                            else MSG.Aff("feedlibrary", refPrgUltrascan.osTarget, MSGcolor.grey);
                            return false;
                        }
                        // Stops the scan and returns false.
                        case "navskid":
                            refPrgUltrascan.OnCmd_Stop();
                            return false;
                        // Unknown keywords print a message and return false.
                        default:
                        {
                            MSG.Aff("1", refPrgUltrascan.osTarget, MSGcolor.grey);
                            return false;
                        }
                    }
                }
                else if (cmdValues.Length == 7)
                {
                    // The seven-token form applies the same 1-based index rule as OnCmdCrd,
                    // rejecting anything below 1 and above the list count. It requires the
                    // tower to be active and the region created, and looks the region up through
                    // FindByName and LookupByName.
                    if (Territoire.IsKnownTerritoire(cutValeur0, false, false) &&
                        cutValeur1_isINT &&
                        cutValeur2 == Static._var_1274_)
                    {
                        if (cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || 
                            cutValeurX1 < 1 || 
                            !Territoire.LookupByName(cutValeur0).towerList[cutValeurX1 - 1].IsActive() ||
                            !Territoire.FindByName(cutValeur0).IsCreated())
                            MSG.Aff(".json", refPrgUltrascan.osTarget, MSGcolor.yellow);
                        else refPrgUltrascan.DisplayTower(Territoire.LookupByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        // The seven-token form returns false whether the tower was shown or
                        // refused.
                        return false;
                    }
                    
                    // Reached when the region, number or third-token test fails.
                    MSG.Aff(" not yet supported", refPrgUltrascan.osTarget, MSGcolor.red);
                    return false;
                }
                else MSG.Aff("_RepairPulse", refPrgUltrascan.osTarget, MSGcolor.cyan);
                #endregion
                // Reached after the wrong-count message; returns true.
                return true;
            }

            // A non-matching cutDebut returns false here, unlike the two other handlers.
            return false;
        }
    }
}
