/*
 * Decides whether a console command typed on OS0 should keep running, by dispatching on its first
 * token (cutDebut) and on how many values it carries. It receives the command already split: the
 * raw values, up to three string pieces, flags telling whether each of up to four pieces parsed as
 * an int, and the parsed ints. Four gates run first in this order: the OS in use, an allow-list of
 * first tokens, the transfer bar moving up, and a story lockdown constant. The shared
 * PrgTransition instance is then fetched, and the call is routed to tab opening, virtualization,
 * scan, revirt, devirt and diffvirt helpers. Most branches read the static in-progress flags of
 * PrgTransition, global lists and data in VarG and procedure objects in GestionnaireProcedures,
 * and print feedback through MSG on a chosen OS.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// retourne si la commande doit continuer a etre executé ou pas
        /// </summary>
        public static bool OnCMD_Prefix(string[] cmdValues,
            //decoupage de la commande
            string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any OS other than OS0 returns false at once, before any other check runs.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS0)
            {
                return false;
            }
            #region exceptions
            // Allow-list of first tokens. A listed token breaks out and goes on to the checks
            // below. Any other token returns true here, so none of the dispatch further down sees
            // it. The empty string is listed, so an empty first token also goes on.
            switch (cutDebut)
            {
                case "william":
                case "no xanawarrior found to translate, we generate scientist or kankrelats":
                case "query_towerAnalysis":
                case "F":
                case "taldalor":
                case ", it might be out of the build":
                case "</size>":
                case "sc_punicwars":
                case "Sequences/ShopSequence":
                case "":
                case "DisableFreezeTime_Start":
                case " lastRegisteredSector = NONE":
                case " ":
                case "lwWillBeLostOnLeavingReplika":
                case "</color>":
                case "open":
                case "jérémie":
                    break;
                default:
                    return true;
            }
            #endregion
            //gestion du Prefix
            #region back arrow
            if (BarreTransfert.isMovingUp)
            {
                // While the transfer bar is moving up, an allowed command is turned into a go-back
                // action and returns false. This check comes before the lockdown test, so go-back
                // still happens while the Transition_Machine constant is on.
                GestionnaireProcedures.transf.DoCmdGoback();
                return false;
            }
            #endregion
            #region lockdown
            // When the Transition_Machine story constant is on, an incompatibility anomaly is
            // shown on OS0 and true is returned, which skips both dispatch switches below.
            if (StoryConstantREF.Get(StoryConstantType.Transition_Machine).IsOn())
            {
                //on ne peux rien faire suite à un lockdown4!
                PrgAnomaly.CompositeAnomaly(AnomalyString.ERR2_FAIL_TRANSFER_LOCK_INCOMPATIBILITY, OSTarget.OS0);
                return true;
            }
            #endregion
            //try get les parametres
            PrgTransition trans = ProgramsF.GetA_SC<PrgTransition>();
            //commandes diverses
            switch (cutDebut)
            {
                #region transition
                // First dispatch switch. Its cases return in every path except the "--" case when
                // its guard is false, and tokens that match no case. Those tokens go on to the
                // diffvirt-in-progress check.
                case "":
                case "miniPopCard_ScrollItemInLocked":
                    {
                        // OnCmd_MinMax receives the first value and the value count. A true result
                        // ends the command. Here that means returning false, while the later cases
                        // return true after the same call.
                        if (trans.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                        // The value count picks the action. Zero values execute or close the
                        // transition program. Six values go to the guarded cases below. Any other
                        // count returns true.
                        switch (cmdValues.Length)
                        {
                            case 0:
                                ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                                break;
                            #region convoi
                            case 6:
                                // The switch (true) with when-guards runs the first guard that
                                // holds, so the order matters. A warrior name is tested before the
                                // "NOTFOUND" marker.
                                switch (true)
                                {
                                    //entrer selection virt
                                    case true when LyokoGuerrier.IsLyokoGuerrier(cutValeur0):
                                        //if ether is not open, cancel and say
                                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
                                            ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.Get(cutValeur0));
                                        else
                                            GestionnaireProcedures.Pre_Virt_superpose();
                                        // A warrior name selects that warrior when the transition
                                        // program is open, and otherwise starts the
                                        // pre-virtualization procedure. This break leaves both
                                        // switches and reaches the case's final return true.
                                        break;
                                    #region vi not in transf
                                    // The "NOTFOUND" marker is only handled while the areVIsStored
                                    // constant is off. Otherwise no guard matches, and the outer
                                    // break ends the case with true.
                                    case true when cutValeur0 == "NOTFOUND" && !StoryConstantList.Get(StoryConstantType.areVIsStored).IsOn():
                                        {
                                            #region message first coder
                                            // When DisplayMsgFirst returns true, a blue sentence
                                            // is shown on OS1 and the command stops with false,
                                            // before any diffvirt choice is made.
                                            if (DiffVirtManager.DisplayMsgFirst())
                                            {
                                                MSG.AffSentence("scCircuits", OSTarget.OS1, MSGcolor.blue);
                                                return false;
                                            }
                                            #endregion
                                            // This second switch re-reads cmdValues.Length. One
                                            // value generates a random diffvirt and returns true,
                                            // and zero values go to the cutValeur1 guards. Any
                                            // other count reaches the orange fallback message.
                                            switch (cmdValues.Length)
                                            {
                                                //un seul parametre? on génére un aléatoire
                                                case 1:
                                                    DiffVirtManager.GenerateDiffVirt();
                                                    return true;
                                                //aucun parametre
                                                case 0:
                                                    // The guards on the second piece are tested in
                                                    // order. Empty calls LockToSelection and returns
                                                    // false. "tunel" runs OnCmd_Exe and returns true. An
                                                    // int calls CheckIntChoice and returns true: with
                                                    // "3" and its int flag set, CheckIntChoice(3) runs.
                                                    // A warrior known to the supercomputer calls
                                                    // PrepareSingleVirt and returns false.
                                                    switch (true)
                                                    {
                                                        //cas rien dans cutvaleur, crash
                                                        case true when cutValeur1 == "":
                                                            DiffVirtManager.LockToSelection();
                                                            return false;
                                                        //cas un targetDefault
                                                        case true when cutValeur1 == "tunel":
                                                            DiffVirtManager.OnCmd_Exe();
                                                            return true;
                                                        //cas c'est un int => virt arc ou event de secteur
                                                        case true when cutValeur1_isINT:
                                                            DiffVirtManager.CheckIntChoice(cutValeurX1);
                                                            return true;
                                                        //cas definition du lg pour virt unique
                                                        case true when LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.Get(cutValeur1).isKnownFromSC:
                                                            DiffVirtManager.PrepareSingleVirt(LyokoGuerrier.GetLyokoGuerrier(cutValeur1));
                                                            return false;
                                                    }
                                                    // When no cutValeur1 guard matches, this break
                                                    // leaves the count switch and falls through to the
                                                    // orange message.
                                                    break;
                                            }
                                        }
                                        // This is the shared fallback for the "NOTFOUND" branch
                                        // when nothing above returned. It shows an orange message
                                        // on the OS in use and returns true.
                                        MSG.Aff("TranslationMapZoomIn", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return true;
                                    #endregion
                                }
                                // It is reached after the warrior branch, or when no six-value
                                // guard matches. Both paths end in the case's final return true.
                                break;
                            #endregion
                            default: return true;
                        }
                        return true;
                    }
                #endregion
                #region loadSubScene
                // The "--" case only applies while isFalseGodActivated is off. When the constant
                // is on, the token falls out of this switch and goes on to the
                // diffvirt-in-progress check.
                case "--" when !StoryConstantList.Get(StoryConstantType.isFalseGodActivated).IsOn():
                    {
                        switch (cmdValues.Length)
                        {
                            //on a rien tapé? ca va generer un truc
                            case 1:
                                // A single value generates a random diffvirt and returns false,
                                // unlike the one-value path of the first case, which returns true.
                                DiffVirtManager.GenerateDiffVirt();
                                return false;
                            case 5:
                                // With five values, the first piece picks the diffvirt target in
                                // guard order: a district keyword, a territory keyword, an int
                                // tower number, or a warrior known to the supercomputer.
                                switch (true)
                                {
                                    case true when cutValeur0 == "quartier":
                                        DiffVirtManager.ChoiceManhattan();
                                        return true;
                                    case true when cutValeur0 == "#B494FF":
                                        DiffVirtManager.ChoiceTerritoire();
                                        return true;
                                    // An int first piece is handed on as its parsed value. For
                                    // example, "12" calls ChoiceTower(12), and this path returns
                                    // false while its sibling guards return true.
                                    case true when cutValeur0_isINT:
                                        DiffVirtManager.ChoiceTower(cutValeurX0);
                                        return false;
                                    case true when LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC:
                                        DiffVirtManager.PrepareSingleVirt(LyokoGuerrier.Get(cutValeur0));
                                        return true;
                                }
                                break;
                        }
                        // This teal message is the fallback for any other count, or for five
                        // values whose first piece matches no guard. It returns true.
                        MSG.Aff("WaitLoad: additional additive scenes", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                        return true;
                    }
                #endregion
            }
            // It runs after the first switch, for tokens that switch did not return on. While a
            // diffvirt is in progress, a red sentence is shown on OS0 and true is returned, so
            // none of the second switch's commands run.
            if (DiffVirtManager.IsInProgress())
            {
                MSG.AffSentence("moveToTower", OSTarget.OS0, MSGcolor.red);
                return true;
            }
            // Second dispatch switch. Most groups begin with OnCmd_MinMax and a set of blocking
            // checks against the static scan, virt and revirt flags before they act. Tokens with
            // no case here end with the method's final false.
            switch (cutDebut)
            {
                //les envoie faire les cas qui ont en commun les scans, taldalor lock, translation et nsb
                case "...":
                    {
                        // Blocking checks come in order. A scan in progress wins over a revirt in
                        // progress, and both return true without touching the transition program.
                        if (PrgTransition.scanInProgress)
                        {
                            MSG.AffSentence("BitmapContent/Spritesheet/sps_gaugeL", OSTarget.OS0, MSGcolor.blue);
                            return true;
                        }
                        //ou si on est en revirt, on lui demande d'attendre la fin d'execution
                        else if (PrgTransition.revirtInProgress)
                        {
                            MSG.AffSentence("Application.Version", OSTarget.OS0, MSGcolor.green);
                            return true;
                        }
                        // One value opens the devirt tab when the program is already open. When it
                        // is closed, the frontrevirt tab is selected and the program is executed.
                        // Any other count only continues when the program is open; when it is
                        // closed, Post_revirt runs and true is returned.
                        switch (cmdValues.Length)
                        {
                            //si on a bel et bien tapé un reboot tout seul
                            case 1:
                                //et si le logiciel est ouvert au moment de la commande
                                if (trans.IsOpen(false))
                                    trans.OpenSpecificTab(trans.graph.upperTabManager.GetUpperTabType(UpperTabType.devirt, "laughingthrush", true), true);
                                //ou sinon de l'ouvrir sur la fonction revirt
                                else
                                {
                                    // The upper tab is selected before Execution is called, so the
                                    // program starts on the frontrevirt tab.
                                    trans.SelectUpperTab(UpperTabType.frontrevirt, "");
                                    trans.Execution(true, false);
                                }
                                return false;
                            //tous les autres cas restent du meme os
                            default:
                                if (!trans.IsOpen(true))
                                {
                                    GestionnaireProcedures.transition.Post_revirt();
                                    return true;
                                }
                                break;
                        }

                        #region gestion de l'argument sup
                        // With exactly three values, OnCmd_MinMax may end the command with true.
                        // Two keywords in the first piece then stop the program (false) or execute
                        // it (true). Any other first piece carries on to the skidbladnir checks.
                        if (cmdValues.Length == 3)
                        {
                            if (trans.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                            switch (cutValeur0)
                            {
                                case "recompfloor":
                                    trans.OnCmd_Stop();
                                    return false;
                                #region patience
                                case "missingMatercodesBypassedWithSkid":
                                    trans.OnCmd_Exe();
                                    return true;
                                #endregion
                            }
                        }
                        #endregion
                        #region cmd sans patience
                        // The skidbladnir branch runs when the first piece names it and the second
                        // piece is anything but the boost-stop keyword. Otherwise a territory name
                        // in the first piece shows a popup, and anything else shows a grey
                        // message.
                        if (cutValeur0 == "skidbladnir" && cutValeur1 != "skidModuleBoostStop")
                        {
                            // With exactly two values, the guards below pick a target for the
                            // virtualization coordinates. Any other count goes to the territory
                            // handling in the else branch.
                            if (cmdValues.Length == 2)
                            {
                                switch (true)
                                {
                                    // Carthage is accepted only once otherData.carthageDiscovered
                                    // is set. The fixed coordinate triple is passed with
                                    // runCompute false, and the command returns false.
                                    case true when VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered:
                                        trans.SetVirtCRD_secteurXYZ(cutValeur1, 1584, 470, 173, runCompute: false);
                                        return false;
                                    // The "webSearch" target needs the skidbladnir to be a master
                                    // and docked. It uses its own fixed triple without computing,
                                    // and returns false.
                                    case true when cutValeur1 == "webSearch" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsDocked():
                                        trans.SetVirtCRD_secteurXYZ("webSearch", 564, 1524, 1752, runCompute: false);
                                        return false;
                                    case true when LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.Get(cutValeur1).isKnownFromSC:
                                        #region aelita hack computeVmap with skidcable
                                        // A warrior known to the supercomputer is targeted through
                                        // SetVirtCRD_targetLg. The exception is when that warrior
                                        // is virtualized and is the one held in
                                        // gardienFonction.capturedLw. Then an anomaly is shown
                                        // instead. Both paths return true.
                                        if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetLyokoGuerrier(cutValeur1))
                                        {
                                            PrgAnomaly.DisplayNewAnomalyThenUpdateCRDByInt(MSG.GetWord("") + "_ColorNew" + MSG.GetWord("CarteJeuFond_"), "BitmapContent/Spritesheet/sps_tlsPortraitsS3", OSTarget.OS0);
                                        }
                                        else
                                            trans.SetVirtCRD_targetLg(cutValeur1);
                                        #endregion
                                        return true;
                                    // Four stacked guards share one body. When the skidbladnir is
                                    // not a master, a red message naming it is shown on OS1 and
                                    // false is returned. When it is a master, the second piece
                                    // picks the tower-choice or the docked-tower path.
                                    case true when cutValeur1 == "order ":
                                    case true when cutValeur1 == "couldn't find supercomputer ":
                                    case true when cutValeur1 == "_BaseMap":
                                    case true when cutValeur1 == "</size>":
                                        //si l'os n'est pas docké ou n'est pas un maitre
                                        if (!VarG.skidbladnir.IsMater())
                                        {
                                            // The sentence has a fixed word replaced by the
                                            // skidbladnir's translated name, so the message names
                                            // the vehicle in the current language.
                                            MSG.AffMultiple(MSG.GetWord("onTeleport, collide with ") + "sc_punicwars_2_place" + MSG.GetSentence("OnLwLostFollowup").Replace("ice", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS1, MSGcolor.red);
                                            return false;
                                        }
                                        else
                                        {
                                            // Two second-piece values open the skidbladnir tower
                                            // choice and return true. Two others use the tower the
                                            // vehicle is docked to, and return false.
                                            if (cutValeur1 == "to" || cutValeur1 == "openingHatch fade cancelled")
                                            {
                                                trans.ChoiceTower_Skid();
                                                return true;
                                            }
                                            else if (cutValeur1 == "..." || cutValeur1 == "carthage")
                                            {
                                                if (VarG.skidbladnir.IsDockedToTower())
                                                {
                                                    // The tower is looked up from the
                                                    // univID_accessibleTower of the skidbladnir's linked
                                                    // guide. Its territory name and per-sector id then
                                                    // become the target.
                                                    Tour tour = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
                                                    trans.SetVirtCRD_secteurTour(tour.GetTerritoire().GetNom(), tour.GetDisplayableID_perSector(), false);
                                                }
                                                else
                                                {
                                                    // When the vehicle is not docked to a tower, only a
                                                    // blue message with the vehicle's translated name is
                                                    // shown, and false is still returned.
                                                    MSG.AffMultiple(MSG.GetWord("doClick locked") + "{0:00}" + MSG.GetSentence("Desactiver 2 ").Replace("clothesSports", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS0, MSGcolor.blue);
                                                }
                                                return false;
                                            }
                                        }
                                        // A master skidbladnir whose second piece matches neither
                                        // inner pair breaks out here. It reaches the branch's
                                        // final return true with nothing changed.
                                        break;
                                    // The OS is checked again here. Off OS0 a blue sentence goes
                                    // to the transition program's own OS. On OS0 the current vmap
                                    // tower, when there is one, becomes the target. Otherwise a
                                    // blue message is shown. The command returns false in each
                                    // case.
                                    case true when cutValeur1 == "accentor" && cmdValues.Length == 3:
                                        if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS0)
                                        {
                                            MSG.AffSentence("auto", trans.osTarget, MSGcolor.blue);
                                        }
                                        else if (Tour.GetVmapTower() != null)
                                        {
                                            trans.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false);
                                        }
                                        else
                                        {
                                            MSG.Aff("petrochemical", trans.osTarget, MSGcolor.blue);
                                        }
                                        return false;
                                    // Each of the three scanner programs is handled only when
                                    // installed and when the value count matches its own. The
                                    // result of DisplayErrorCode is returned as is, with trans
                                    // passed by reference.
                                    case true when cutValeur1 == "DataPreload failed - installation likely corrupted - please reinstall the game" && cmdValues.Length == 7 && ProgramsF.GetA_SC<PrgSuperscan>().installed:
                                        return DisplayErrorCode(ProgramsF.GetA_SC<PrgSuperscan>(), "gotoOverride", ref trans);
                                    case true when cutValeur1 == "_RepairPulse" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgMonoscan>().installed:
                                        return DisplayErrorCode(ProgramsF.GetA_SC<PrgMonoscan>(), "jingleBattleWin", ref trans);
                                    case true when cutValeur1 == "CutscenePlayer" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgUltrascan>().installed:
                                        return DisplayErrorCode(ProgramsF.GetA_SC<PrgUltrascan>(), "OnPlayerEnter ", ref trans);
                                    default:
                                        // An unrecognised second piece in the two-value path shows
                                        // a grey message on the OS in use and returns true.
                                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                }
                            }
                            else
                            {
                                switch (true)
                                {
                                    // The territory branch needs the second piece to name a
                                    // territory, at most two values, and a third piece other than
                                    // the given keyword. Anything else falls through to the final
                                    // return true.
                                    case true when Territoire.IsTerritoire(cutValeur1, false, true) && cmdValues.Length <= 2 && cutValeur2 != "keyboardInput_Right":
                                        {
                                            // Five values give a yellow message and false. Any
                                            // other count first requires the territory to be
                                            // discovered. An undiscovered territory shows a blue
                                            // message on OS1 and returns true.
                                            switch (cmdValues.Length)
                                            {
                                                case 5:
                                                    MSG.Aff("Open", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                    return false;
                                                default:
                                                    if (!Territoire.GetByName(cutValeur1).IsDiscovered())
                                                    {
                                                        MSG.AffMultiple(MSG.GetWord("Tile ") + "setPilot_" + MSG.GetWord(""), OSTarget.OS1, MSGcolor.blue);
                                                        return true;
                                                    }
                                                    switch (true)
                                                    {
                                                        // A third piece that is an int from 1 to 34 targets
                                                        // a tower in that territory. The raw string is
                                                        // passed, so "7" is sent as "7", not as the parsed
                                                        // 7.
                                                        case true when cmdValues.Length == 4 && cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 34:
                                                            Debug.Log("{0:000}\n{1:000}");
                                                            trans.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
                                                            break;
                                                        // Two int pieces are taken as X and Z with a fixed
                                                        // middle value of 842. The bounds are strict, so X
                                                        // must be -126 to -5 and Z must be -4 to 145. For
                                                        // example, -10 and 20 set (-10, 842, 20). An X of -4
                                                        // fails and shows an orange message.
                                                        case true when cmdValues.Length == 4 && cutValeur2_isINT && cutValeur3_isINT:
                                                            Debug.Log("entrerT");
                                                            if (cutValeurX2 > -127 && cutValeurX2 < -4 && cutValeurX3 < 146 && cutValeurX3 > -5)
                                                            {
                                                                trans.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 842, cutValeurX3, true);
                                                            }
                                                            else
                                                            {
                                                                MSG.AffMultiple(MSG.GetWord("stopFollow2") + "annuler" + MSG.GetWord(""), OSTarget.OS0, MSGcolor.orange);
                                                            }
                                                            break;
                                                        // With any other shape in the discovered-territory
                                                        // path, a teal message is shown and false is
                                                        // returned.
                                                        default:
                                                            MSG.Aff("meduse", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                                                            return false;
                                                    }
                                                    // After a successful tower or XYZ targeting, these
                                                    // breaks lead to the branch's final return true.
                                                    break;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        else if (Territoire.IsTerritoire(cutValeur0, false, false))
                        {
                            // When the first piece is a territory and the skidbladnir path does
                            // not apply, a tile popup opens instead of any coordinate being set.
                            PopupManager.DoPopup(TypePopup.faceTiles, "manholePark", null, null);
                        }
                        else
                            MSG.Aff("DebarquementLine_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        // Every path of this case that did not return earlier ends here with true.
                        return true;
                        #endregion
                    }
                //rev
                case "noTowerSelected":
                // Four tokens share one virtualization handler. Its OnCmd_MinMax call returns true
                // when it fires.
                case "OnDestroy localisateurCRD":
                case "10":
                case "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>":
                    {
                        #region patience
                        //patience
                        if (trans.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                        #endregion
                        //blockages
                        if (PrgTransition.revirtInProgress)
                        {
                            // A revirt in progress blocks the command with a message on OS0 and
                            // false. A virt in progress shows a message on OS1 and returns true.
                            MSG.AffSentence("umbrellabird", OSTarget.OS0, MSGcolor.hotPink);
                            return false;
                        }
                        else if (PrgTransition.virtInProgress)
                        {
                            MSG.AffSentence("http://", OSTarget.OS1, MSGcolor.orange);
                            return true;
                        }
                        switch (cmdValues.Length)
                        {
                            //cas exe seul
                            case 0:
                                // Zero values open the monitor tab when the program is open.
                                // Otherwise the monitor tab is selected with "exe" and the program
                                // is executed. This path returns true.
                                if (trans.IsOpen(true))
                                    trans.OpenSpecificTab(trans.graph.upperTabManager.GetUpperTabType(UpperTabType.monitor, "this.link.GetTerritoire() ", false), true);
                                else
                                {
                                    trans.SelectUpperTab(UpperTabType.monitor, "exe");
                                    trans.Execution(true, false);
                                }
                                return true;
                            case 6:
                                switch (true)
                                {
                                    // With six values, when the current upper tab is anything but
                                    // frontrevirt, Pre_revirt runs and false is returned. This
                                    // check comes before the territory guard, so the territory
                                    // argument is ignored until that tab is current.
                                    case true when trans.graph.upperTabManager.GetCurrentType() != UpperTabType.frontrevirt:
                                        GestionnaireProcedures.Pre_revirt();
                                        return false;
                                    #region on cherche le terr
                                    case true when Territoire.IsTerritoire(cutValeur0, false, false):
                                        #region verif si carth
                                        // An undiscovered Carthage gives a grey message and
                                        // returns true. This is the only early return inside the
                                        // six-value path.
                                        if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                                        {
                                            MSG.Aff("dLight_night", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            return true;
                                        }
                                        #endregion
                                        #region Si on est deja ouvert
                                        else if (trans.IsOpen(false))
                                        {
                                            // When the program is open, a virtualizable territory
                                            // selects its meta tower through GetLECatalogue, and
                                            // any other territory gives a red message on OS1. When
                                            // the program is closed, Post_Virt runs instead.
                                            if (Territoire.GetByName(cutValeur0).IsVirt())
                                                trans.SelectMetaTower(Territoire.GetLECatalogue(cutValeur0));
                                            else
                                                MSG.AffMultiple(MSG.GetWord(" ") + "Tile not virt infiltrable " + MSG.GetWord("scCircuit"), OSTarget.OS1, MSGcolor.red);
                                        }
                                        #endregion
                                        else
                                            GestionnaireProcedures.transition.Post_Virt();
                                        // After a territory is handled, or after the hot-pink
                                        // message for an unknown target, control reaches the
                                        // shared return false.
                                        break;
                                    #endregion
                                    default:
                                        MSG.Aff("\nend type virtual_structure", Pupitre.GetCurrentlyUsedOS(), MSGcolor.hotPink);
                                        break;
                                }

                                return false;
                            default:
                                // Any count other than zero or six shows a green message and
                                // returns false.
                                MSG.Aff("margin-left", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return false;
                        }
                    }
                //taldalor
                case "Fx_SkidHit_Prefab":
                // Two tokens share the scan handler. OnCmd_MinMax returns true when it fires.
                case "Physics2D.FixedUpdateInMilliseconds":
                    {
                        #region Notifications
                        if (trans.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                        #endregion
                        #region cmd incongrus
                        switch (cutDebut)
                        {
                            case "zoom" when VarG.gameMode != GameMode.virtualStory:
                                PopupManager.DisplayFutureOnlyPopup(TypePopup.sendToScanners);
                                return false;
                        }
                        #endregion
                        #region messages d'erreurs
                        // Blockers are tried in order, and the first match ends the command.
                        // Unlike the others, the frontrevirt case changes state: it deactivates
                        // the front revirt as a side effect of a devirt request before returning
                        // false.
                        switch (true)
                        {
                            case true when VarG.otherData.transferPtcModeVirtual:
                                trans.CompositeAnomaly(AnomalyString.ERR2_FAIL_TRANSFER_LOCK_INCOMPATIBILITY);
                                return false;
                            case true when GestionnaireProcedures.virt.IsActivated():
                                GestionnaireProcedures.virt.AffMessageAdditifHasBeenLaunched();
                                return false;
                            case true when PrgTransition.revirtInProgress:
                                MSG.AffSentence("fd", OSTarget.OS0, MSGcolor.teal);
                                return true;
                            case true when GestionnaireProcedures.frontrevirt.IsActivated():
                                GestionnaireProcedures.frontrevirt.DesactiveFrontRevirtBecauseDevirt();
                                return false;
                            case true when LyokoGuerrierUtils.IsThereInDevirt():
                                MSG.Aff_OnCurrent("EnableAI", MSGcolor.purple);
                                return false;
                        }
                        #endregion
                        // Zero values use the second entry of upperTabManager.tabs. When the
                        // program is open, that tab is set as the current type. When it is closed,
                        // the tab is selected and the program is executed with the flags (false,
                        // true).
                        if (cmdValues.Length == 0)
                        {
                            if (trans.IsOpen(true))
                                trans.SetUpperTabType(trans.graph.upperTabManager.tabs[1], false);
                            else
                            {
                                trans.graph.SelectUpperTab(trans.graph.upperTabManager.tabs[1]);
                                trans.Execution(false, true);
                            }
                            return false;
                        }
                        else if (cmdValues.Length == 1)
                        {
                            // With one value and the program closed, Post_Scan runs. With the
                            // program open, the value picks what to scan.
                            if (!trans.IsOpen(false))
                                GestionnaireProcedures.transition.Post_Scan();
                            else
                            {
                                switch (true)
                                {
                                    case true when cutDebut == "" && cutValeur0 == "carthage":
                                        // Each character in VarG.scanliste whose warrior reports
                                        // IsHealthScan gets the health-scan layout applied, with
                                        // runCompute false so nothing is recomputed per item.
                                        foreach (CharacterBase item in VarG.scanliste)
                                        {
                                            if (LyokoGuerrier.GetByCharacter(item).IsHealthScan())
                                                trans.SetLayout_LgHs(LyokoGuerrier.GetByCharacter(item), runCompute: false);
                                        }
                                        break;
                                    // For a known warrior, a story lock on scan or health-scan
                                    // shows a thought bubble and returns true. Otherwise LG_InScan
                                    // or ScanExecut starts the scan, and the command returns
                                    // false.
                                    case true when LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.Get(cutValeur0).isKnownFromSC:
                                        switch (cutDebut)
                                        {
                                            case "AudioManager.Update":
                                                //feedback d'hlock
                                                if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
                                                {
                                                    BubbleThoughtManager.DisplayBubble(BubbleT.errisghls, "action", "[X]");
                                                    return true;
                                                }
                                                trans.LG_InScan(LyokoGuerrier.Get(cutValeur0), false, true);
                                                break;
                                            case "locateMode = ":
                                                //feedback de hlock
                                                if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
                                                {
                                                    BubbleThoughtManager.DisplayBubble(BubbleT.houseDestroy, "", "territoireVmap");
                                                    return true;
                                                }
                                                trans.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, true);
                                                break;
                                        }
                                        break;
                                    default:
                                        // An unknown value with the program open shows a purple
                                        // message. Like every one-value path that does not return
                                        // early, it ends with false.
                                        MSG.Aff("connexionLyoko", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                        break;
                                }
                            }
                            return false;
                        }
                        // A count of two or more shows an orange message and returns true.
                        MSG.Aff("OnLoadingScreen_SceneUnloaded ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return true;
                    }
                // The "blockType" handler uses the same flags as the scan group, but tests them in
                // a different order. Virt comes first, and the revirt and transfer-mode blockers
                // return true while virt and scan return false.
                case "blockType":
                    {
                        #region message patience
                        if (trans.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                        #endregion
                        #region bcp de message d'erreur a bien different encadrement
                        switch (true)
                        {
                            case true when GestionnaireProcedures.virt.IsActivated():
                                GestionnaireProcedures.virt.Msg_en_cours();
                                return false;
                            case true when VarG.otherData.transferPtcModeVirtual:
                                trans.CompositeAnomaly(AnomalyString.ERR5_FAIL_READ_LANDING_DATA);
                                return true;
                            case true when PrgTransition.revirtInProgress:
                                MSG.AffSentence(" failed to load.", OSTarget.OS1, MSGcolor.grey);
                                return true;
                            case true when PrgTransition.scanInProgress:
                                MSG.AffSentence("_Saturation", OSTarget.OS0, MSGcolor.purple);
                                return false;
                        }
                        #endregion
                        #region cas cmd sur Lyoko
                        // Zero values open the tab when the program is open. Otherwise the
                        // patchBranding tab is selected before the program is executed. This path
                        // returns true.
                        if (cmdValues.Length == 0)
                        {
                            if (trans.IsOpen(true))
                                trans.OpenSpecificTab(trans.graph.upperTabManager.GetUpperTabType(UpperTabType.none, "_EmissionColor", true), false);
                            else
                            {
                                trans.SelectUpperTab(UpperTabType.patchBranding, " /nestedLG: ");
                                trans.Execution(false, true);
                            }
                            return true;
                        }
                        else if (cmdValues.Length == 6)
                        {
                            // With six values and the program closed, Post_LWMenu runs instead of
                            // any devirt. Both paths return false.
                            if (trans.IsOpen(true))
                            {
                                switch (true)
                                {
                                    //cas devirt over
                                    case true when cutValeur0 == "gameOver_hopper":
                                        // This keyword opens the lyokowarrior tab and applies the
                                        // story-over layout, without looking up any warrior.
                                        trans.OpenSpecificTab(trans.graph.upperTabManager.GetUpperTabType(UpperTabType.lyokowarrior, "MasterCodeResult_FAIL", false), false);
                                        trans.SetLayout_LgStoryOver(true);
                                        break;
                                    default:
                                        LyokoGuerrier currLg = LyokoGuerrier.GetLyokoGuerrier(cutValeur0);
                                        // The warrior must exist, be known to the supercomputer
                                        // and be available in the game. Otherwise a hot-pink
                                        // message is shown, and nothing is virtualized.
                                        if (currLg != null && currLg.isKnownFromSC && currLg.IsGameAvailable())
                                        {
                                            //gestion des blocktypes
                                            switch (true)
                                            {
                                                //msg error si la cible peut encore etre devirt
                                                case true when VarG.revirtliste.Contains(currLg.character):
                                                    PrgAnomaly.CompositeAnomaly(AnomalyString.ERR26_GET_REVIRTSCAN_ALREADY_SCANNED, Pupitre.GetCurrentOS());
                                                    return false;
                                                //msg cannot devirt aelita until she's captured
                                                case true when currLg.character == VarG.aelita.character && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.OS0).graph.selectedType != CdContentType.supersonarMk2:
                                                    PrgAnomaly.CompositeAnomaly(AnomalyString.ERR25_DEVIRT_AELITA_NEEDED, Pupitre.GetCurrentOS());
                                                    if (VarG.aelita.IsFront())
                                                        ReadmeOverlay.TryShowTuto(ReadmeCat.redaction1, null);
                                                    return false;
                                                //cas sapiteur en maladie
                                                case true when currLg.dnaProtocols.adnState != ADNstate.healthy && currLg.IsFront():
                                                    PrgAnomaly.DisplayNewAnomalyThenUpdateCRDByInt(VarG.twoPointsIndispo + currLg.nomTraduit + " RAZ" + MSG.GetWord("ALREADY OVER BUTTON, fix force selection "), "", OSTarget.OS0);
                                                    return false;
                                            }
                                            // Virtualize is only called when the character is not
                                            // already in devirtliste, so a repeated request for
                                            // the same warrior changes nothing and still returns
                                            // false.
                                            if (!VarG.devirtliste.Contains(currLg.character))
                                                currLg.Virtualize(false, DevirtOriginType.NONE, DevirtForceType.NONE);
                                        }
                                        else
                                            MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.hotPink);
                                        break;
                                }
                            }
                            else
                                GestionnaireProcedures.transition.Post_LWMenu();
                            return false;
                        }
                        #endregion
                        // Any count other than zero or six shows a green message and returns
                        // false.
                        MSG.Aff("X", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return false;
                    }
                case "redpoll":
                case "prev":
                    {
                        #region message patience
                        // OnCmd_MinMax returns true when it fires. A virt in progress or a scan in
                        // progress also return true, while a revirt in progress returns false.
                        if (trans.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                        #endregion
                        #region messages systeme
                        switch (true)
                        {
                            case true when GestionnaireProcedures.virt.IsActivated():
                                GestionnaireProcedures.virt.Msg_Patience();
                                return true;
                            // A non-empty scan list blocks the command in the same way as a
                            // running scan, so queued scans also prevent a revirt.
                            case true when VarG.scanliste.Count > 0 || PrgTransition.scanInProgress:
                                MSG.AffSentence("fermer", OSTarget.OS1, MSGcolor.blue);
                                return true;
                            case true when PrgTransition.revirtInProgress:
                                MSG.AffSentence("activeLoop", OSTarget.OS1, MSGcolor.yellow);
                                return false;
                        }
                        #endregion
                        switch (cmdValues.Length)
                        {
                            // Zero values open the tab and start the revirt tower choice when the
                            // program is open. Otherwise a tab is selected and the program is
                            // executed. This path returns false.
                            case 0:
                                if (trans.IsOpen(false))
                                {
                                    trans.OpenSpecificTab(trans.graph.upperTabManager.GetUpperTabType(UpperTabType.none, "Mmater", false), false);
                                    trans.ChoiceTower_Revirt();
                                }
                                else
                                {
                                    trans.SelectUpperTab(UpperTabType.none, " objectif_RealGuide_Atteint: ");
                                    trans.Execution(false, true);
                                }
                                return false;
                            case 2:
                                // With two values, an inactive front revirt is only prepared here.
                                // The value is looked at on a later command, once frontrevirt is
                                // active and the program is open.
                                if (!GestionnaireProcedures.frontrevirt.IsActivated())
                                    GestionnaireProcedures.frontrevirt.Pre_frontrevirt();
                                else
                                {
                                    if (!trans.IsOpen(true))
                                    {
                                        GestionnaireProcedures.transition.Post_Scan();
                                        return true;
                                    }
                                    else
                                    {
                                        switch (true)
                                        {
                                            case true when cutValeur0 == "william":
                                                // This keyword executes the revirt only when
                                                // revirtliste has entries. With an empty list, a
                                                // hot-pink message is shown. Both paths return
                                                // false.
                                                if (VarG.revirtliste.Count > 0)
                                                {
                                                    trans.OpenSpecificTab(trans.graph.upperTabManager.GetUpperTabType(UpperTabType.patchBranding, "https://creator.example/page", true), true);
                                                    trans.ExecuteRevirt();
                                                }
                                                else
                                                    MSG.Aff("targetCountry", Pupitre.GetCurrentlyUsedOS(), MSGcolor.hotPink);
                                                return false;
                                            case true when cutValeur0 == "carteGraph_distributeDelayed":
                                                trans.CancelRevirt();
                                                return false;
                                            default:
                                                // The tab is switched before the warrior is
                                                // validated, so it changes even when the name turns
                                                // out to be invalid.
                                                trans.SetUpperTabType(trans.graph.upperTabManager.GetUpperTabType(UpperTabType.lyokowarrior, " from ", true), true);
                                                //on verif quand meme qu'elle existe
                                                LyokoGuerrier currlg = LyokoGuerrier.GetLyokoGuerrier(cutValeur0);
                                                // A valid warrior goes through ordered checks. Not
                                                // at the front gives ERR13 on the closest OS and
                                                // returns true. Already in devirtliste gives ERR17
                                                // and returns false. A filtered frontier profile
                                                // queues the warrior for revirt. Any other state
                                                // gives ERR3 on OS1.
                                                if (currlg != null && currlg.isKnownFromSC && currlg.IsGameAvailable())
                                                {
                                                    switch (true)
                                                    {
                                                        case true when !currlg.IsFront():
                                                            PrgAnomaly.CompositeAnomaly(AnomalyString.ERR13_SCAN_NO_CONTACT_ERR24, Pupitre.GetClosestOs());
                                                            return true;
                                                        case true when VarG.devirtliste.Contains(currlg.character):
                                                            PrgAnomaly.CompositeAnomaly(AnomalyString.ERR17_SCAN_ALREADY_DEVIRT, Pupitre.GetClosestOs());
                                                            return false;
                                                        case true when currlg.frontiereProfil.IsFiltered():
                                                            // The Contains check keeps revirtliste free of
                                                            // duplicates. Asking again for the same warrior
                                                            // plays no sound and leaves the scan card and
                                                            // material unchanged.
                                                            if (!VarG.revirtliste.Contains(currlg.character))
                                                            {
                                                                VarG.revirtliste.Add(currlg.character);
                                                                trans.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                                                // The first trans-type scan card gets the warrior
                                                                // added for reading and then marked as already
                                                                // scanned. The revirt-scan material is then
                                                                // reassigned so the display shows the new entry.
                                                                PrgCarteScann.GetCarte(CarteScannType.trans, 1).AddLectureMisEnScan(LyokoGuerrier.GetByName(currlg.character.ToString()));
                                                                PrgCarteScann.GetCarte(CarteScannType.trans, 1).AffAlreadyScanned();
                                                                ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.ReattributeRevScanMaterial();
                                                            }
                                                            break;
                                                        default:
                                                            PrgAnomaly.CompositeAnomaly(AnomalyString.ERR3_GET_REVIRTSCAN_NO_CONTACT, OSTarget.OS1);
                                                            break;
                                                    }
                                                }
                                                else
                                                    MSG.Aff("noScannerAvailable", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                                break;
                                        }
                                    }
                                }
                                // All two-value paths that did not return earlier end here with
                                // false.
                                return false;
                        }
                        // Any count other than zero or two shows an orange message and returns
                        // false.
                        MSG.Aff("impoInterfaceUtilisation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return false;
                    }
                case "{0:000000}":
                case "graph grille not found":
                    {
                        #region message systeme
                        // Revirt, virt and scan in progress each block the analysis with a message
                        // and return true. There is no OnCmd_MinMax check in this group.
                        switch (true)
                        {
                            case true when PrgTransition.revirtInProgress:
                                MSG.AffSentence("no character found to SEND to TRANSPORTER", OSTarget.OS0, MSGcolor.red);
                                return true;
                            case true when PrgTransition.virtInProgress:
                                MSG.AffSentence("<line-indent=29>", OSTarget.OS0, MSGcolor.red);
                                return true;
                            case true when PrgTransition.scanInProgress:
                                MSG.AffSentence("isWIP", OSTarget.OS1, MSGcolor.yellow);
                                return true;
                        }
                        #endregion
                        switch (cmdValues.Length)
                        {
                            case 7:
                                switch (true)
                                {
                                    case true when LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC:
                                        // DoAnalyze runs only for a warrior that is virtualized,
                                        // available in the game and whose controle is not
                                        // controlled. Otherwise the transition program shows a
                                        // teal message, with a placeholder word replaced by the
                                        // warrior's capitalised translated name.
                                        if (LyokoGuerrier.GetLyokoGuerrier(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetLyokoGuerrier(cutValeur0).controle != XanaControlStatus.controlled)
                                        {
                                            LyokoGuerrier.GetLyokoGuerrier(cutValeur0).dnaProtocols.DoAnalyze();
                                        }
                                        else
                                            trans.AffMultiple(MSG.GetWord(" | hour = ").Replace("storyModeMain", LyokoGuerrier.GetByName(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.teal);
                                        break;
                                    default:
                                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        break;
                                }
                                // Seven values always return false here, whether the analysis ran
                                // or a message was shown.
                                return false;
                            default:
                                // Any count other than seven shows a green message and returns
                                // true.
                                MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return true;
                        }
                    }
                case "dtlSelection: ":
                case "skid":
                    {
                        #region patience & def d'erreur
                        // Here revirt and scan in progress return false, while virt in progress
                        // returns true. The same messages are written to different OSes.
                        switch (true)
                        {
                            case true when PrgTransition.revirtInProgress:
                                MSG.AffSentence("osToolbarScaleUp", OSTarget.OS0, MSGcolor.yellow);
                                return false;
                            case true when PrgTransition.virtInProgress:
                                MSG.AffSentence("\n", OSTarget.OS1, MSGcolor.green);
                                return true;
                            case true when PrgTransition.scanInProgress:
                                MSG.AffSentence("\n", OSTarget.OS0, MSGcolor.hotPink);
                                return false;
                        }
                        #endregion
                        switch (cmdValues.Length)
                        {
                            case 1:
                                switch (true)
                                {
                                    case true when LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC:
                                        // A known warrior has its thumbnail shown, and its attacks
                                        // unlocked, by the OS0 warrior-memory program, with the
                                        // attack list displayed at the end.
                                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.OS0).AffVignetteLGandUnlockAttaque(LyokoGuerrier.Get(cutValeur0), showAttaquesAtEnd: true);
                                        break;
                                    default:
                                        MSG.Aff("pod_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                                        break;
                                }
                                return false;
                            default:
                                // Any count other than one shows a red message and returns false.
                                MSG.Aff("factory", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return false;
                        }
                    }
            }
            // This is reached by an allowed token that matches no case in the second switch, when
            // no diffvirt is in progress. It is also reached by the "--" token while
            // isFalseGodActivated is on.
            return false;
        }
    }
}
