/*
 * Handles the "ultrascan" console command, including its "ultrascann" misspelling, and routes it
 * to the ultrascan program that belongs to the SC console. It returns false when the command is
 * something else or the program is not installed on the console in use, so another command check
 * can try it. Otherwise it branches on the token count. One token opens or closes the window, two
 * pick a camp, a special target, inhibitor launch or stop, and three pick a territory tower by
 * number. Feedback messages go to the program's target OS.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;
using UnityEngine.UI;
namespace IFSCL
{
    public partial class PrgUltrascanCMD
    {


        public static bool CheckCMD(String[] cmdValues, String cutDebut, String cutValeur0, bool cutValeur1_isINT, int cutValeurX1, String cutValeur2)
        {
            if (cutDebut == ("ultrascan") || cutDebut == ("ultrascann"))
            {
                // On a remote console the install flag is read from that console's own copy of the
                // program. On the SC console it is read from the SC copy.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC && !Pupitre.GetCurrentlyUsed().GetProgramFRP<Programs.PrgUltrascan>().installed)
                {
                    return false;
                }
                else if (Pupitre.GetCurrentlyUsedOS() == OSTarget.SC && !ProgramsF.GetA_SC<Programs.PrgUltrascan>().installed)
                {
                    return false;
                }



                // Whichever console passed the install check, the SC instance is the one that is
                // driven from here on.
                Programs.PrgUltrascan us = ProgramsF.GetA_SC<Programs.PrgUltrascan>();

                // If this call reports that it consumed the argument, the command counts as
                // handled and nothing below runs.
                if (us.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

                if (cmdValues.Length == 1)
                {
                    if (us.etat == OpenCloseStatus.Closed)
                    {
                        // Opening an empty display needs the Lyoko connection on the program's OS
                        // to be CONNECTED; otherwise an unavailable message is shown.
                        if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(us.osTarget).GetStatus() == Programs.ConnexionStatus.CONNECTED)
                        {
                            us.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple((MSG.GetWord("indispo") + " " + MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("noinit")), us.osTarget, MSGcolor.grey);
                        }
                    }
                    else
                    {
                        us.CloseWin(false);
                    }
                    return true;
                }
                else if (cmdValues.Length == 2)
                {
                    // All two-token forms need the ultrascan procedure to be activated first.
                    // Without it the procedure prints its own notice and the command still counts
                    // as handled.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.Msg_pas_init(); return true;
                    }


                    switch (cutValeur0)
                    {
                        // These accented and plain spellings all select the same camp.
                        case "jérèmie": case "jérémie": case "jeremie": case "jeremy":
                            us.DisplayTowerCamp(Camp.JEREMIE);
                            return true;

                        case "taldalor":
                            us.DisplayTowerCamp(Camp.HOPPER);
                            return true;
                        case "xana":
                            us.DisplayTowerCamp(Camp.XANA);
                            return true;
                        case "tmap":
                            // The vmap tower target works only from the SC console itself, and
                            // remote consoles get a notice. When no vmap tower is set, a no-tower
                            // message is shown.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
                            {
                                MSG.AffSentence("notAvailableViaRemote", us.osTarget, MSGcolor.grey);
                            }
                            else
                            {
                                if (Tour.GetVmapTower() != null)
                                { us.DisplayTower(Tour.GetVmapTower().inUniverseID); }
                                else
                                {
                                    MSG.Aff("noTowerSelected", us.osTarget, MSGcolor.grey);
                                }
                                return true;
                            }
                            return true;
                        case "tskid": case "tskidbladnir":
                            // A Skidbladnir that was never created is treated as a bad value. One
                            // that exists must be docked so that its guide can supply the tower's
                            // universe ID.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                            {
                                MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            else
                            {
                                if (VarG.skidbladnir.IsDockedToTower())
                                { us.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower); }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetSentence("targetXisntDockedTower").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.SC, MSGcolor.blue);
                                }
                            }
                            return true;
                        case "inhib":
                            // The else binds to the following if, so the scanned-tower check runs
                            // only on the SC console.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
                            {
                                MSG.AffSentence("notAvailableViaRemote", us.osTarget, MSGcolor.grey);
                            }
                            else

                            if (us.GetScannedTower(true) != null)
                            {
                                ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.SC).SetTowerAndExecute(us.GetScannedTower(false));
                            }
                            else
                            {
                                MSG.Aff("noTowerSelected", us.osTarget, MSGcolor.grey);
                            }
                            return true;


                        // This case leaves the switch with break rather than return, so control
                        // reaches the final return false.
                        case "stop": us.OnCmd_Stop(); break;
                        default:
                            MSG.Aff("incorrectValue", us.osTarget, MSGcolor.grey);
                            return true;
                    }
                }


                else if (cmdValues.Length == 3)
                {


                    // The three-token form needs a known territory name, an integer second token
                    // and an empty third value.
                    if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "")
                    {
                        // The index is 1-based and is bounds-checked before any list access,
                        // because || stops at the first true test. For example, with 4 towers the
                        // value 4 maps to towerList[3], while 0 and 5 are rejected. An unavailable
                        // tower or an uncreated territory is rejected too.
                        if ((cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0) || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).IsCreated())
                        {
                            MSG.Aff("incorrectValue", us.osTarget, MSGcolor.grey);
                        }
                        else
                        {
                            us.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        }
                        return true;
                    }
                    else
                    {
                        MSG.Aff("incorrectValue", us.osTarget, MSGcolor.grey);
                        return true;
                    }
                }
                else
                {
                    // Four or more tokens are always rejected as an incorrect value.
                    MSG.Aff("incorrectValue", us.osTarget, MSGcolor.grey);
                    return true;
                }
            }

            return false;
        }

    }
}
