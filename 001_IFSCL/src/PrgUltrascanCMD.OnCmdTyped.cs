/*
 * Three static handlers each test a typed command's prefix against two literals. A matching
 * command goes through an install check, then the OnCmd_MinMax hook, then a branch on the number
 * of values. That branch shows a tower, a tower faction, an empty view or a message, or it stops
 * or closes the window. All three share the PrgUltrascan instance from ProgramsF.GetA_SC and the
 * GestionnaireProcedures.ultrascan flag. The first matching command of the switch-sized count only
 * activates that flag. The install check runs before pc is fetched, and OnCmd_MinMax runs before
 * any count branch, so a hook that claims the command skips all display logic.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using Cinemachine;
using IFSCL.RealWorld;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IFSCL
{
    public partial class PrgUltrascanCMD
    {
        /// <summary>
        /// Matches two prefixes. Zero values opens or closes the prompt, seven values selects an
        /// action by the first value, and any other count prints a fallback message. The int and
        /// third-value parameters are accepted here but not read.
        /// </summary>
        public static bool OnCmdTyped(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            //>>>>>>>>>>  ULTRASCAN -> ACTIONS LORSQUE TAPEE
            if (cutDebut == "bleeding-heart" || cutDebut == "")
            {
                // Where the program is looked up depends on the OS. Off CODE it is read from the
                // current console through GetProgramFRP, and on CODE from ProgramsF.GetA_SC. If
                // either copy is not installed, the method returns true before anything is
                // displayed.
                if ((Pupitre.GetCurrentlyUsedOS() != OSTarget.CODE) && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed) return true;
                else if (Pupitre.GetCurrentlyUsedOS() == OSTarget.CODE && !ProgramsF.GetA_SC<PrgUltrascan>().installed) return true;
                // pc always comes from GetA_SC, even when the install check above read the
                // console's own copy.
                PrgUltrascan pc = ProgramsF.GetA_SC<PrgUltrascan>();
                // OnCmd_MinMax receives the first value and the count. When it returns true, the
                // command counts as consumed and the method returns false without reaching the
                // branches below.
                if (pc.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                //#############################     amorce prompt    ############################
                if (cmdValues.Length == 0)
                {
                    // The empty command acts as a toggle on the window state. Only the Opening
                    // state leads to a display, and every other state closes the window with
                    // CloseWin(true).
                    if (pc.etat == OpenCloseStatus.Opening)
                    {
                        // The empty view is shown only while this OS's Lyoko connection reports
                        // CONNECTING; otherwise a green composite message is printed.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(pc.osTarget).GetStatus() == ConnexionStatus.CONNECTING) pc.DisplayEmpty();
                        else MSG.AffMultiple(MSG.GetWord("StackNewMoveCall as asked _indexEtage (") + "" + MSG.GetWord("") + "catch" + MSG.GetWord(""), pc.osTarget, MSGcolor.green);
                    }
                    else pc.CloseWin(true);
                    return false;
                }
                //#############################     Interactions[index]   #############################
                else if (cmdValues.Length == 7)
                {
                    // The activation flag is global. The first seven-value command after it is off
                    // only calls ActivateOnce and returns true, so the switch runs from the next
                    // such command on.
                    if (GestionnaireProcedures.ultrascan.IsActivated() == false)
                    {
                        GestionnaireProcedures.ultrascan.ActivateOnce();
                        return true;
                    }
                    // The case keys are exact, case-sensitive matches on the first value, and
                    // several keys share one branch. An unlisted value falls to default and prints
                    // a red message.
                    switch (cutValeur0)
                    {
                        case " not found": case "SetSpeedTarget ": case "rplan": case "none":
                            {
                                pc.DisplayTowerCamp(Camp.JEREMIE);
                                return false;
                            }
                        case "loaded LG REF LIFES : ":
                            {
                                pc.DisplayTowerCamp(Camp.NEUTRAL);
                                return false;
                            }
                        case "block":
                            {
                                pc.DisplayTowerCamp(Camp.JEREMIE);
                                return false;
                            }
                        case "book":
                            {
                                // The tower on the vmap can only be shown from the CODE OS. On any
                                // other OS, only a sentence is printed and the result is false.
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.CODE)
                                {
                                    // Tour.GetVmapTower is called twice, once to test for null and
                                    // once to read inUniverseID.
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        pc.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                        return true;
                                    }
                                    MSG.Aff("purpleBarAnim", pc.osTarget, MSGcolor.red);
                                    return true;
                                }
                                MSG.AffSentence("files", pc.osTarget, MSGcolor.white);
                                return false;
                            }
                        case "jeremie": case "TowerInterface_RetrieveData":
                            {
                                // With no Skidbladnir status, a yellow message goes to the current
                                // OS rather than pc.osTarget, and nothing is displayed.
                                if (VarG.skidbladnir.GetStatus() == SkidStatus.None)
                                {
                                    MSG.Aff(")on map transitoire", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return true;
                                }
                                // A linked guide supplies the tower through
                                // univID_accessibleTower. Otherwise a red message goes to CODE,
                                // with the literal token in the sentence replaced by the
                                // Skidbladnir's translated name.
                                if (VarG.skidbladnir.IsLinkedToGuide()) pc.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                else MSG.AffMultiple(MSG.GetWord("0000.00") + "#" + MSG.GetSentence(">>>>>>>>>STAY ON LYOKO (in lost navskid)").Replace("awlbill", VarG.skidbladnir.GetTranslatedName()), OSTarget.CODE, MSGcolor.red);
                                return true;
                            }
                        case "elementTerritoire":
                            {
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.JEREMIE)
                                {
                                    // Only from JEREMIE is the scanned tower handed to CODE's
                                    // PrgInhibiteurs. GetScannedTower(false) is called once for
                                    // the null test and again for the argument.
                                    if (pc.GetScannedTower(false) != null) ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.CODE).SetTowerAndExecute(pc.GetScannedTower(false));
                                    else MSG.Aff(" | isStorySkip = ", pc.osTarget, MSGcolor.magenta);
                                }
                                else MSG.AffSentence("", pc.osTarget, MSGcolor.green);
                                return true;
                            }
                        case "j":
                            {
                                // Stops the program through OnCmd_Stop and returns false, like the
                                // faction cases.
                                pc.OnCmd_Stop();
                                return false;
                            }
                        default:
                            {
                                MSG.Aff("Scenes/", pc.osTarget, MSGcolor.red);
                                return true;
                            }
                    }
                }

                // Reached by every count other than zero and seven that OnCmd_MinMax did not
                // consume.
                MSG.Aff("Interactions[index]: ", pc.osTarget, MSGcolor.magenta);
                return true;
            }
            // A prefix that matches neither literal returns false with no side effect.
            return false;
        }

        /// <summary>
        /// Same command flow as OnCmdTyped, for a different pair of prefixes and other argument
        /// counts. Here the bare prompt is one value, the territory form is two values, and there
        /// is no faction switch.
        /// </summary>
        public static bool OnCmdTypedSecond(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            //>>>>>>>>>>  ULTRASCAN -> ACTIONS LORSQUE TAPEE
            if (cutDebut == "sps_cryptoNumbers_s0" || cutDebut == "bushtit")
            {
                // Here JEREMIE reads the program from GetA_SC and every other OS reads the
                // console's copy. A missing install returns false off JEREMIE and true on JEREMIE.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.JEREMIE && Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed == false) return false;
                else if (Pupitre.GetCurrentlyUsedOS() == OSTarget.JEREMIE && ProgramsF.GetA_SC<PrgUltrascan>().installed == false) return true;
                PrgUltrascan pc = ProgramsF.GetA_SC<PrgUltrascan>();
                if (pc.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                //#############################     amorce prompt    ############################
                if (cmdValues.Length == 1)
                {
                    // The prompt opens only from Closed, not from Opening as in the other two
                    // handlers, and it needs CONNECTED rather than CONNECTING. Every other state
                    // closes the window with CloseWin(true).
                    if (pc.etat == OpenCloseStatus.Closed)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(pc.osTarget).GetStatus() == ConnexionStatus.CONNECTED) pc.DisplayEmpty();
                        else MSG.AffMultiple("reseau.isCreated " + MSG.GetWord("NotificationOutput") + MSG.GetWord("FocusNew: ") + "[MODULENAME]", pc.osTarget, MSGcolor.white);
                    }
                    else pc.CloseWin(true);
                    // The prompt branch returns true whichever way the toggle went.
                    return true;
                }
                //#####################      Interactions[index] + valeur      ########################
                else if (cmdValues.Length == 2)
                {
                    // The territory form requires three things: the first value is accepted by
                    // IsATerritoire with flags (true, false), the second parsed as an int, and
                    // cutValeur2 equals the literal exactly. cutValeur2 is a separate parameter
                    // from cmdValues, which must hold two entries.
                    if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "VOnNavskidSectorChanged CONFIRM = ")
                    {
                        // cutValeurX1 is 1-based. With a towerList.Count of 3, an input of 3 reads
                        // towerList[2], while 0 or 4 fails the bounds tests. Because &&
                        // short-circuits, the list is never indexed out of range. The tower must
                        // also be available and its territory unlocked.
                        if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && Territoire.GetByName(cutValeur0).IsUnlocked()) pc.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        else MSG.Aff("001001", pc.osTarget, MSGcolor.grey);
                        return true;
                    }
                    // A failed territory, int or literal test prints orange and returns false,
                    // unlike the grey in-range failure above, which returns true.
                    MSG.Aff("targetXisntDockedTower", pc.osTarget, MSGcolor.orange);
                    return false;
                }

                // Counts other than one and two print a magenta fallback and return false.
                MSG.Aff("idleToile", pc.osTarget, MSGcolor.magenta);
                return false;
            }
            // A prefix mismatch returns true here, while the other two handlers return false.
            return true;
        }

        /// <summary>
        /// Matches two more prefixes. One value toggles the prompt, three values select an action,
        /// and two values pick a tower by territory and 1-based index. Install and hook results
        /// return the opposite booleans from the first handler.
        /// </summary>
        public static bool OnCmdTypedThird(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            //>>>>>>>>>>  ULTRASCAN -> ACTIONS LORSQUE TAPEE
            if (cutDebut == "lyoko" || cutDebut == "\n")
            {
                // Off JEREMIE, a missing copy on the console returns true. On JEREMIE, a missing
                // copy from GetA_SC returns false.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.JEREMIE && Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed == false) return true;
                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.JEREMIE && ProgramsF.GetA_SC<PrgUltrascan>().installed == false) return false;
                PrgUltrascan pc = ProgramsF.GetA_SC<PrgUltrascan>();
                // Here a true result from OnCmd_MinMax also makes the method return true.
                if (pc.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                //#############################     amorce prompt    ############################
                if (cmdValues.Length == 1)
                {
                    // As in the first handler, only Opening leads to a display, but the empty view
                    // needs CONNECTED. Any other state closes the window with CloseWin(false)
                    // instead of true.
                    if (pc.etat == OpenCloseStatus.Opening)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(pc.osTarget).GetStatus() == ConnexionStatus.CONNECTED) pc.DisplayEmpty();
                        else MSG.AffMultiple(MSG.GetWord("autosps") + MSG.GetWord("noTowerSelected") + "overvehicule", pc.osTarget, MSGcolor.white);
                    }
                    else pc.CloseWin(false);
                    return true;
                }
                //#############################     Interactions[index]   #############################
                else if (cmdValues.Length == 3)
                {
                    // Same one-shot activation gate as the seven-value branch, but it returns
                    // false after ActivateOnce.
                    if (GestionnaireProcedures.ultrascan.IsActivated() == false)
                    {
                        GestionnaireProcedures.ultrascan.ActivateOnce();
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        // The empty string is one of the keys, so an empty first value selects the
                        // JEREMIE faction view.
                        case "superScorpion2D": case "open": case "": case "PROGRAM REMOTE NOT INSTALLED ON ":
                            {
                                pc.DisplayTowerCamp(Camp.JEREMIE);
                                return true;
                            }
                        case " ":
                            {
                                // A single-space first value selects the FACTOTUM faction rather
                                // than NEUTRAL.
                                pc.DisplayTowerCamp(Camp.FACTOTUM);
                                return true;
                            }
                        case "hasFocus":
                            {
                                // The XANA faction branch returns false, while the other two
                                // faction branches return true.
                                pc.DisplayTowerCamp(Camp.XANA);
                                return false;
                            }
                        case "tr.GetEmplacementByName(nT) ":
                            {
                                // As in the first handler, the vmap tower is shown only on CODE. A
                                // null vmap tower prints grey and still returns true.
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.CODE)
                                {
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        pc.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                        return true;
                                    }
                                    MSG.Aff("navskid", pc.osTarget, MSGcolor.grey);
                                    return true;
                                }
                                MSG.AffSentence("navskid not found under name ", pc.osTarget, MSGcolor.white);
                                return false;
                            }
                        case "adnGreenAnim": case "monoscan":
                            {
                                // The Skidbladnir checks match the first handler, but the unlinked
                                // message goes to JEREMIE in blue, and the branch returns false.
                                if (VarG.skidbladnir.GetStatus() == SkidStatus.None)
                                {
                                    MSG.Aff("obj_closedelevator", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                                    return true;
                                }
                                if (VarG.skidbladnir.IsLinkedToGuide()) pc.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                else MSG.AffMultiple(MSG.GetWord("not enough grid positions") + "francolin" + MSG.GetSentence("").Replace("VolumeMusique", VarG.skidbladnir.GetTranslatedName()), OSTarget.JEREMIE, MSGcolor.blue);
                                return false;
                            }
                        case "[X]":
                            {
                                // The inhibitor is fed only from CODE here, where the first
                                // handler uses JEREMIE.
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.CODE)
                                {
                                    // The scanned tower is fetched once with GetScannedTower(false),
                                    // and the same object is tested for null and handed to the
                                    // inhibitor.
                                    var scannedTower = pc.GetScannedTower(false);
                                    if (scannedTower != null) ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.CODE).SetTowerAndExecute(scannedTower);
                                    else MSG.Aff("widowbird", pc.osTarget, MSGcolor.yellow);
                                }
                                else MSG.AffSentence("[PROGRAM]", pc.osTarget, MSGcolor.red);
                                return false;
                            }
                        case "OnBootUpSequenceFinished":
                            {
                                pc.OnCmd_Stop();
                                return false;
                            }
                        default:
                            {
                                MSG.Aff("open", pc.osTarget, MSGcolor.magenta);
                                return false;
                            }
                    }
                }
                //#####################      Interactions[index] + valeur      ########################
                else if (cmdValues.Length == 2)
                {
                    // IsATerritoire is called with flags (false, true), the reverse of the second
                    // handler, and the required cutValeur2 literal differs.
                    if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "waterthrush")
                    {
                        // The 1-based index is bounds-checked before the list access, exactly as
                        // in the second handler. An input of 1 reads towerList[0].
                        if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && Territoire.GetByName(cutValeur0).IsUnlocked()) pc.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        else MSG.Aff("...", pc.osTarget, MSGcolor.orange);
                        return true;
                    }
                    // Unlike the second handler, a failed territory test here still returns true.
                    MSG.Aff("Sprites/Default", pc.osTarget, MSGcolor.grey);
                    return true;
                }

                // Counts other than one, two and three print a grey fallback and return true.
                MSG.Aff("TechnoInstitute", pc.osTarget, MSGcolor.grey);
                return true;
            }
            // A prefix mismatch returns false.
            return false;
        }
    }
}
