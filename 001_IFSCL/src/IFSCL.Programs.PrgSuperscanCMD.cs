/*
 * Handles a console command for the superscan program once its leading token matches one of two
 * literals. It first requires the program to be installed on the LYWRP target and to pass the
 * remote-origin check against LYOKO, then fetches the shared program instance and lets its min/max
 * handler see the command first. The argument count then picks the branch: none acts on the
 * window, one selects a display or action by literal keyword, eight drives auto-scan or a
 * territory tower lookup, and any other count prints a grey message. Each branch returns its bool
 * directly, and a non-matching leading token returns true with no side effects.
 */
using UnityEngine;
using Universe = IFSCL.RealWorld.Pupitre;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    
    public partial class PrgSuperscanCMD
    {
        public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "ADNstate_supersmoke" || cutDebut == "PhoneIdle")
            {
                // A missing install on LYWRP stops here with false, before any instance is
                // fetched.
                if (!ProgramsF.CheckInstall<Programs.PrgSuperscan>(OSTarget.LYWRP))
                {
                    return false;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgSuperscan>(OSTarget.LYOKO)) //On simplifie "l'état valide "normal" d'un scanner VS" = Boot sur sa propre machine
                {
                    return true;
                }

                // Every branch below works on this one instance, and messages go to its osTarget.
                Programs.PrgSuperscan A_scanVS = ProgramsF.GetA_SC<Programs.PrgSuperscan>();

                // When OnCmd_MinMax returns true for the first value and the count, no count
                // branch runs and false is returned.
                if (A_scanVS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }

                //start args : []
                if (cmdValues.Length == 0)
                {
                    // With no arguments, a closed window is refreshed, and in any other state the
                    // window is closed without the flag.
                    if (A_scanVS.etat == OpenCloseStatus.Closed)
                    {
                        //Si unknown : interface vide affiché
                        if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(A_scanVS.osTarget).GetStatus() == Programs.ConnexionStatus.NOT_CONNECTED)
                        {
                            // The connection status is read for the scanner's own OS target; only
                            // NOT_CONNECTED gives the empty interface, and every other status
                            // prints the composed, partly upper-cased message.
                            A_scanVS.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord("shortwing").ToUpper()
                                + "notebook"
                                + MSG.GetSentence("_FadeFresnel_Shadows").ToUpper()
                                + "couldn't find puzzleSequence in the scene"
                                + MSG.GetWord("en-US").ToUpper(), A_scanVS.osTarget, MSGcolor.white);
                        }
                        
                    }
                    else
                    {
                        A_scanVS.CloseWin(false);
                    }

                    // Both window outcomes return true.
                    return true;
                }
                //end

                //start args1
                if (cmdValues.Length == 1)
                {
                    // Every single-argument keyword, including the default case, needs the
                    // superscan procedure activated; otherwise its not-initialized message is
                    // shown and false is returned.
                    if (!GestionnaireProcedures.superscan.IsActivated())
                    {
                        GestionnaireProcedures.superscan.Msg_pas_init();

                        return false;
                    }

                    switch (cutValeur0)
                    {
                        // These four literals and the separate case below all display the XANA
                        // camp and return false.
                        case "<mark=#FFFFFF20><color=#DDE3E5>":
                        case "PV inferior to 0":
                        case " sw* pRHSValue, themeValue iconId(":
                        case "no random undiscovered SC has been found":
                            A_scanVS.DisplayTowerCamp(global::Camp.XANA);
                            return false;
                        // The only keyword that displays the NEUTRE camp.
                        case "carthage":
                            A_scanVS.DisplayTowerCamp(global::Camp.NEUTRE);
                            return false;
                        case "\n<color=#A7BCC6>":
                            A_scanVS.DisplayTowerCamp(global::Camp.XANA);
                            return false;
                        // A tower is displayed only when the current OS is LYWRP and a vmap tower
                        // exists; a missing tower gives a red message and any other OS a blue
                        // sentence, and all three paths return true.
                        case "ms":
                            if (Universe.GetCurrentlyUsedOS() == OSTarget.LYWRP)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    A_scanVS.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return true;
                                }
                                MSG.AffMultiple("cbVertanim", A_scanVS.osTarget, MSGcolor.red);
                                return true;
                            }
                            MSG.AffSentence("", A_scanVS.osTarget, MSGcolor.blue);
                            return true;
                        // Two literals share this path, which depends on the Skidbladnir state
                        // read from VarG.
                        case "[COMMON_FS_DL_ERROR]":
                        case "foreach":
                            // A NONE status prints a yellow message and returns true, skipping the
                            // tower checks.
                            if (VarG.skidbladnir.GetStatus() == SkidbladnirStatus.NONE)
                            {
                                MSG.AffMultiple("", Universe.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return true;
                            }
                            // A linked Skidbladnir shows its accessible tower; an unlinked one
                            // gets a message with its translated name substituted into the
                            // sentence, and both paths return false.
                            if (VarG.skidbladnir.IsLinkedToTower())
                            {
                                A_scanVS.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("knocked out in open elevator, teleporting to inside structure to avoid ally LW being stuck inside")
                                    + "IFSCL.Programs.Prg"
                                    + MSG.GetSentence("TextDiaryFile assets failed to load.").Replace("mcardParent = ", VarG.skidbladnir.GetTranslatedName()), OSTarget.LYWRP, MSGcolor.blue);
                            }
                            return false;
                        case "[OOM] JNI call not allowed from current thread":
                            // Setting the inhibitor target is allowed only while LYOKO is the
                            // current OS.
                            if (Universe.GetCurrentlyUsedOS() == OSTarget.LYOKO)
                            {
                                // An IDUniv_tour_aff of -1 is treated as no displayed tower, so a
                                // white sentence is shown instead of setting a target.
                                if (A_scanVS.IDUniv_tour_aff != -1)
                                {
                                    ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.LYWRP).SetTargetTower(A_scanVS.GetScannedTower(true));
                                }
                                else
                                {
                                    MSG.AffSentence("value not handled on txt file recording, type of ", A_scanVS.osTarget, MSGcolor.white);
                                }
                                return true;
                            }
                            MSG.Aff("Closest Pupitre is UNKNOWN", A_scanVS.osTarget, MSGcolor.purple);
                            return true;
                        case "DP_":
                            // Stopping is delegated to the instance and always returns true.
                            A_scanVS.OnCmd_Stop();
                            return true;
                        default:
                            // Any other single value prints a green message and returns true.
                            MSG.Aff("searchLoop ended: ", A_scanVS.osTarget, MSGcolor.green);
                            return true;
                    }
                }
                //end

                //start args8
                if (cmdValues.Length == 8)
                {
                    // Only these two literal pairs touch auto-scan; any other second value falls
                    // through to the territory check.
                    if (cutValeur0 == "trying to energyze ")
                    {
                        if (cutValeur1 == "sbCharge_devirt")
                        {
                            Programs.PrgSuperscan.SetupAutoScan(true, false, A_scanVS.osTarget);
                            return false;
                        }
                        if (cutValeur1 == "adnBlueAnim")
                        {
                            Programs.PrgSuperscan.DisableAutoScan(false, false, A_scanVS.osTarget);
                            return true;
                        }
                    }

                    // The lookup needs an existing territory, a second value parsed as an integer
                    // and a fixed literal as the third value.
                    if (Territoire.Exists(cutValeur0, true, true) & cutValeur1_isINT && cutValeur2 == "Received notification of type {0} at time {1}")
                    {
                        // cutValeurX1 is a 1-based tower number: the range 1..Count is tested
                        // before the list is indexed, and the short-circuit || reads
                        // towerList[cutValeurX1 - 1] only when in range. With 4 towers, 4 reads
                        // index 3, while 0 or 5 prints the orange sentence. The tower must also be
                        // accessible and the territory created.
                        if (cutValeurX1 > Territoire.GetByNameLoose(cutValeur0).towerList.Count
                                || cutValeurX1 < 1
                                || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAccessible()
                                || !Territoire.GetByNameLoose(cutValeur0).IsCreated())
                        {
                            MSG.AffSentence("wrybill", A_scanVS.osTarget, MSGcolor.orange);
                        }
                        else
                        {
                            A_scanVS.DisplayTower(Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        }
                        return false;
                    }

                    // Eight arguments matching neither pattern print a purple message.
                    MSG.Aff("DisableTowerParticles", A_scanVS.osTarget, MSGcolor.purple);
                    return false;
                }
                //end

                //start args+
                MSG.AffMultiple("RTCam_", A_scanVS.osTarget, MSGcolor.grey);
                // Reached for counts of 2 through 7 and above 8.
                return true;
                //end
            }

            // A leading token matching neither literal leaves everything untouched.
            return true;
        }
    }

}
