/*
 * Handles the console's "monoscan" command and sends it, by word count, to the PrgMonoscan
 * instance on the SC OS. It returns false only when the first word isn't "monoscan" or the program
 * isn't installed, so another handler can claim the command. Every other path returns true,
 * including those that only print an error. The install check, the remote-origin check and
 * OnCmd_MinMax run first, in that order, before any argument is read.
 */
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL
{
    public partial class PrgMonoscanCMD
    {
        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "monoscan")
            {
                if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.SC)) return false;
                // When the remote-origin check fails, the command still counts as handled, but
                // nothing more runs.
                if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.SC)) return true;

                PrgMonoscan prgInUse = ProgramsF.GetA_SC<PrgMonoscan>();
                // A true result from OnCmd_MinMax ends handling here, before the argument switch
                // is reached.
                if (prgInUse.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                if (cmdValues.Length == 1)
                {
                    // A bare "monoscan" toggles the window. It opens only while the Lyoko
                    // connection on the same OS reports CONNECTED; otherwise a notice is shown
                    // instead.
                    if (prgInUse.etat == OpenCloseStatus.Closed)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgInUse.osTarget).GetStatus() == ConnexionStatus.CONNECTED) prgInUse.DisplayEmpty();
                        else MSG.AffMultiple(MSG.GetWord("indispo") + " " + MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("noinit"), prgInUse.osTarget, MSGcolor.grey);
                    }
                    else prgInUse.CloseWin(false);
                    return true;
                }
                if (cmdValues.Length == 2)
                {
                    // Every two-word option needs the window already open. Otherwise a generic
                    // not-initialised message is shown and the command is consumed.
                    if (!prgInUse.IsOpen(true))
                    {
                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        // Four spellings are accepted for the same camp search.
                        case "jérèmie":
                        case "jérémie":
                        case "jeremie":
                        case "jeremy":
                            // While this story flag is on, the option is rejected with the same
                            // message as an unknown word.
                            if (StoryConstantList.GetREF(StoryConstantType.jeremyTowerActivLocked).IsOn()) MSG.Aff("incorrectValue", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            else prgInUse.SearchTowerCamp(global::Camp.JEREMIE, true);
                            return true;
                        case "taldalor":
                            // This option is accepted only once the story flag is on, and it
                            // searches the HOPPER camp.
                            if (!StoryConstantList.GetREF(StoryConstantType.taldalorDiscovered).IsOn()) MSG.Aff("incorrectValue", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            else prgInUse.SearchTowerCamp(global::Camp.HOPPER, true);
                            return true;
                        case "xana":
                            prgInUse.SearchTowerCamp(global::Camp.XANA, true);
                            return true;
                        case "exe":
                            prgInUse.graph.Start_ScanTillFindAny();
                            return true;
                        case "tmap":
                            // Only the SC console itself can use this option; it shows the tower
                            // currently selected on the vmap, if there is one.
                            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) MSG.AffSentence("notAvailableViaRemote", prgInUse.osTarget, MSGcolor.grey);
                            else if (VirtualWorld.Tour.GetVmapTower() != null) prgInUse.DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                            else MSG.Aff("noTowerSelected", prgInUse.osTarget, MSGcolor.grey);
                            return true;
                        case "tskid":
                        case "tskidbladnir":
                            // There are three outcomes here: an incorrect-value message if the
                            // Skidbladnir isn't created, a display of the tower its guide links to
                            // if it is docked, and otherwise a blue notice on SC naming the craft.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated) MSG.Aff("incorrectValue", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            else if (VarG.skidbladnir.IsDockedToTower()) prgInUse.DisplayTower(VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, global::Camp.NONE);
                            else MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetSentence("targetXisntDockedTower").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.SC, MSGcolor.blue);
                            return true;
                        case "inhib":
                            // This option passes the tower being scanned to SC's inhibitor
                            // program, which then runs on it.
                            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) MSG.AffSentence("notAvailableViaRemote", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            else if (prgInUse.GetScannedTower() != null) ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.SC).SetTowerAndExecute(prgInUse.GetScannedTower());
                            else MSG.Aff("noTowerSelected", prgInUse.osTarget, MSGcolor.grey);
                            return true;
                        case "stop":
                            prgInUse.OnCmd_Stop();
                            // Like every other handled case, stop returns true, so the caller
                            // treats the command as consumed here.
                            return true;
                        default:
                            MSG.Aff("incorrectValue", prgInUse.osTarget, MSGcolor.grey);
                            return true;
                    }
                }
                if (cmdValues.Length == 3)
                {
                    // The single & evaluates both sides. The territory name must match, and the
                    // second word must have parsed as an integer.
                    if (VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, true) & cutValeur1_isINT && cutValeur2 == "")
                    {
                        // The index is 1-based. For example, "monoscan forest 2" with three towers
                        // reads towerList[1]. The short-circuit || tests the range (0, negatives
                        // and anything above Count) before indexing, so no out-of-range access
                        // happens.
                        if (cutValeurX1 > VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !VirtualWorld.Territoire.GetByName(cutValeur0).IsCreated()) MSG.Aff("incorrectValue", prgInUse.osTarget, MSGcolor.grey);
                        else prgInUse.DisplayTower(VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], false, global::Camp.NONE);
                        return true;
                    }
                    MSG.Aff("incorrectValue", prgInUse.osTarget, MSGcolor.grey);
                    return true;
                }
                // Commands with four or more words are rejected but still consumed.
                MSG.Aff("incorrectValue", prgInUse.osTarget, MSGcolor.grey);
                return true;
            }
            // Any other command is left for the caller to route elsewhere.
            return false;
        }
    }
}
