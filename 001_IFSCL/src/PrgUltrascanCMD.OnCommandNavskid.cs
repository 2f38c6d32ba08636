/*
 * Routes three families of UltraScan console commands. Each method receives the split command
 * parts, a leading token, a keyword, an integer flag with its value, and a third part. Each method
 * first checks that PrgUltrascan is installed for the OS in use, then works on the one shared
 * PrgUltrascan instance returned by ProgramsF.GetA_SC. Control then goes to OnCmd_MinMax, then
 * branches on the number of parts: a bare command toggles the window, two parts run a keyword
 * action, three parts pick one tower by territory and 1-based index, and any other count prints a
 * message. The three methods differ in their accepted tokens, keywords, window states, messages
 * and returned flags.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    /// <summary> gère les commandes du UltraScan </summary>
    public partial class PrgUltrascanCMD 
    {
        /// <summary>
        /// onCommandLy pour PrgUltrascan
        /// </summary>
        public static bool OnCommandLy(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
            {
            // Only the two labels below reach the command logic; any other leading token skips the
            // switch and ends at the final return false.
            switch (cutDebut)
                {
                case "Speed":
                case " to ":
                    // Installation is read per OS: outside OS_LYOKO from the FRP copy on the
                    // current pupitre, on OS_LYOKO from the shared copy, and the two gates return
                    // different flags.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_LYOKO && !Pupitre.GetCurrent().GetProgramFRP<PrgUltrascan>().installed) return true; //si on est dans le FRP mais que le programme n'y est pas installé, on s'arrete là
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_LYOKO && !ProgramsF.GetA_SC<PrgUltrascan>().installed) return false;

                    // All later steps use this shared instance even when the command came from the
                    // FRP, and most messages below are sent to its osTarget.
                    PrgUltrascan a_prgUS = ProgramsF.GetA_SC<PrgUltrascan>(); //référence pratique

                    if (a_prgUS.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false; //si la commande est envoyé depuis la minimaxi, stoppe là

                    // A bare command acts as a toggle: while etat is CLOSED it shows the empty
                    // view if the connection program for osTarget reports CONNECTED, or a composed
                    // warning if not; any other state calls CloseWin(false).
                    if (cmdValues.Length == 1)
                        {
                        if (a_prgUS.etat == OpenCloseStatus.CLOSED)
                            {
                            if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a_prgUS.osTarget).GetStatus() == ConnexionStatus.CONNECTED) a_prgUS.DisplayEmpty();
                            else
                                {
                                // The warning comes from a nine-slot array whose unset slots stay
                                // null, which string.Concat treats as empty, so the assigned slots
                                // 0, 1, 3 and 8 appear in index order; a second write to slot 8
                                // replaces the first.
                                string[] msgParts = new string[9];
                                msgParts[1] = MSG.GetWord("obj_");
                                msgParts[0] = "mainAxisLocked";
                                msgParts[8] = MSG.GetWord("clockWait");
                                msgParts[8] = "";
                                msgParts[3] = MSG.GetWord("_MainColor");
                                MSG.AffMultiple(string.Concat(msgParts), a_prgUS.osTarget, MSGcolor.yellow);
                                }
                            }
                        else a_prgUS.CloseWin(false);
                        return true;
                        }
                    // A keyword is processed only once the ultrascan procedure reports activated;
                    // otherwise its not-activated notice is shown instead.
                    if (cmdValues.Length == 2)
                        {
                        if (!GestionnaireProcedures.ultrascan.IsActivated())//verif que l'objectif est fait
                            {
                            GestionnaireProcedures.ultrascan.DisplayNotActivated(); return true;
                            }
                        // Each keyword maps to one action: showing the towers of a camp, showing
                        // the virtual-map tower, showing the tower reachable through the
                        // skidbladnir's guide, inhibiting the scanned tower, or calling
                        // OnCmd_Stop; unknown keywords print a message.
                        switch (cutValeur0) //sinon processe
                            {
                            // Stacked labels, including the empty string, share the JEREMIE camp
                            // action.
                            case "":
                            case ",":
                            case "doubleBars_multiAgent":
                            case "public ":
                                a_prgUS.DisplayTowerCamp(Camp.JEREMIE); return true;
                            case "activerHolomap | direct = ":
                                a_prgUS.DisplayTowerCamp(Camp.NEUTRE); return true;
                            case "DF_day4500":
                                a_prgUS.DisplayTowerCamp(Camp.JEREMIE); return false;
                            // Offered only on OS_LYOKO; there the tower from Tour.GetVmapTower is
                            // shown by its inUniverseID when one exists, otherwise a message is
                            // printed.
                            case "fileRecovered":
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_LYOKO) { MSG.AffMultiple("</color>", a_prgUS.osTarget, MSGcolor.orange); return false; }
                                else
                                    {
                                    if (Tour.GetVmapTower() != null) { a_prgUS.DisplayTower(Tour.GetVmapTower().inUniverseID); return false; }
                                    else MSG.Aff("virtualShellDestroying", a_prgUS.osTarget, MSGcolor.pink);
                                    return true;
                                    }
                            case "energyAnimation":
                            case "white":
                                // A skidbladnir status whose integer value is 0 stops with a
                                // message on the current OS; otherwise the tower is shown only
                                // when the skidbladnir is linked to a guide, and the fallback puts
                                // its translated name into a looked-up sentence sent to OS_FRP.
                                if ((int)VarG.skidbladnir.GetStatus() == 0) { MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); return true; }
                                if (VarG.skidbladnir.IsLinkedToGuide()) a_prgUS.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                else MSG.AffMultiple(MSG.GetWord("dsmap") + "\n " + MSG.GetSentence("init").Replace("SetMazeTarget FAILED", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS_FRP, MSGcolor.blue);
                                return false;
                            case "OnQuestionBtnClick - look for ":
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_LYOKO) { MSG.Aff("asked to face interface screen without pupitre type", a_prgUS.osTarget, MSGcolor.pink); return true; }
                                // GetScannedTower(false) is called for the null test and again for
                                // the argument, and a found tower is passed to InhibitTower of the
                                // OS_LYOKO inhibitor program.
                                if (a_prgUS.GetScannedTower(false) != null) ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS_LYOKO).InhibitTower(a_prgUS.GetScannedTower(false)); else MSG.Aff("[X]", a_prgUS.osTarget, MSGcolor.white);
                                return true;
                            case "william":
                                a_prgUS.OnCmd_Stop(); return false;
                            default:
                                MSG.Aff("CRDLOC_Extract territoire = ", a_prgUS.osTarget, MSGcolor.grey); return true;
                            }
                        }
                    else if (cmdValues.Length == 3)
                        {
                        // Three parts select one tower: the first must be a territory name, the
                        // second must have parsed as an integer and the third must equal a fixed
                        // literal; any mismatch goes to the else branch.
                        if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "dLight_corridorRain")
                            {
                            // cutValeurX1 is 1-based: in a territory with 5 towers, 1 shows
                            // towerList[0] and 5 shows towerList[4], while 0 or 6 is rejected. The
                            // range tests come first in the || chain, so the list is indexed only
                            // once the value is in range; the tower must also be scannable and the
                            // territory generated.
                            if (cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByNameCached(cutValeur0).towerList[cutValeurX1 - 1].IsScannable() || !Territoire.GetByNameCached(cutValeur0).IsGenerated()) MSG.Aff("jumpPoint", a_prgUS.osTarget, MSGcolor.orange);//ecarter les "territoire,0", "territoire,27"
                            else a_prgUS.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);//exact position
                            return true;
                            }
                        else
                            {
                            MSG.Aff("", a_prgUS.osTarget, MSGcolor.blue);
                            return false;
                            }
                        }
                    else
                        {
                        // Any part count other than 1, 2 or 3, zero included, ends here with a
                        // message.
                        MSG.Aff("SetDate", a_prgUS.osTarget, MSGcolor.cyan);
                        return true;
                        }
                }
            return false;
            } //FIN COMMANDLY

        #region Navskid
        /// <summary>
        /// Runs the same pipeline as OnCommandLy with its own leading tokens and keywords. Here the
        /// bare command reacts to the CLOSING state, both install gates return true, and most
        /// branches return false.
        /// </summary>
        public static bool OnCommandNavskid(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
            {
            switch (cutDebut)
                {
                case "accessDenied":
                case "":
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_LYOKO && !Pupitre.GetCurrent().GetProgramFRP<PrgUltrascan>().installed) return true; //si on est dans le FRP mais que le programme n'y est pas installé, on s'arrete là
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_LYOKO && !ProgramsF.GetA_SC<PrgUltrascan>().installed) return true;

                    PrgUltrascan a_prgUS = ProgramsF.GetA_SC<PrgUltrascan>(); //référence pratique

                    if (a_prgUS.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;//si la commande est envoyé depuis la minimaxi, stoppe là

                    // As in OnCommandLy, the bare command toggles the window and one argument
                    // dispatches on a keyword.
                    if (cmdValues.Length == 1)
                        {
                        // Only a CLOSING window leads to DisplayEmpty or the warning, with the
                        // connection read through GetConnexionStatus; every other state calls
                        // CloseWin(true).
                        if (a_prgUS.etat == OpenCloseStatus.CLOSING)
                            {
                            if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a_prgUS.osTarget).GetConnexionStatus() == ConnexionStatus.CONNECTED) a_prgUS.DisplayEmpty();
                            else
                                {
                                // Slot 1 of this eight-slot array is assigned three times and
                                // keeps its last value, so the text joins slots 1, 4 and 5 in that
                                // order, and slot 4 is upper-cased before it is stored.
                                string[] msgParts = new string[8];
                                msgParts[1] = MSG.GetWord("RalveVex/IFSCL");
                                msgParts[1] = "rampant";
                                msgParts[5] = MSG.GetWord("CRDv ");
                                msgParts[1] = " A";
                                msgParts[4] = MSG.GetWord("skidUndockingFailing").ToUpper();
                                MSG.AffMultiple(string.Concat(msgParts), a_prgUS.osTarget, MSGcolor.red);
                                }
                            }
                        else a_prgUS.CloseWin(true);
                        return false;
                        }
                    else if (cmdValues.Length == 2)
                        {
                        // When the procedure is not activated, the Navskid variant of the notice
                        // is shown and the method returns false.
                        if (!GestionnaireProcedures.ultrascan.IsActivated()) //verif que l'objectif est fait
                            {
                            GestionnaireProcedures.ultrascan.DisplayNotActivatedNavskid(); return false;
                            }
                        // The camp keywords here show XANA, NEUTRE or JEREMIE towers, and the
                        // empty keyword leads to XANA.
                        switch (cutValeur0) //sinon processe
                            {
                            case "voicem":
                            case "":
                            case "null":
                            case "Fail to UpdateText of countdown '":
                                a_prgUS.DisplayTowerCamp(Camp.XANA); return false;
                            case "this.buildCode: ":
                                a_prgUS.DisplayTowerCamp(Camp.NEUTRE); return true;
                            case "</color>\n":
                                a_prgUS.DisplayTowerCamp(Camp.JEREMIE); return true;
                            case " copies) it's too high so we'll bring less monsters copies":
                                // Unlike OnCommandLy, the virtual-map tower is offered only on
                                // OS_FRP; on other OSes a message is printed.
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_FRP) { MSG.Aff(".prefab", a_prgUS.osTarget, MSGcolor.cyan); return false; }
                                else
                                    {
                                    if (Tour.GetVmapTower() != null) { a_prgUS.DisplayTower(Tour.GetVmapTower().inUniverseID); return false; }
                                    else MSG.Aff("TAGGING: AERIAN PATHS - PER GRAPH: ", a_prgUS.osTarget, MSGcolor.green);
                                    return true;
                                    }
                            case " | wordToTranslate ":
                            case "AEGATES":
                                // The skidbladnir is cast to VirtualBuild and its build status is
                                // tested; a status of 0 stops with a message, and the message for
                                // a missing guide goes to OS_LYOKO.
                                if ((int)((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == 0) { MSG.Aff("tentative de minimisation de la fenetre", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return false; }
                                if (VarG.skidbladnir.IsLinkedToGuide()) a_prgUS.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                else MSG.AffMultiple(MSG.GetWord("Ch91") + "Shaders/Ramp/SpriteColorRamp" + MSG.GetSentence("S").Replace("[QUEST]", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS_LYOKO, MSGcolor.red);
                                return false;
                            case "chiffchaff":
                                // Runs only on OS_LYOKO; the null test uses GetScannedTower(false)
                                // while StartInhibition receives GetScannedTower(true).
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_LYOKO) { MSG.AffMultiple("", a_prgUS.osTarget, MSGcolor.blue); return false; }
                                else
                                    {
                                    if (a_prgUS.GetScannedTower(false) != null) ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS_LYOKO).StartInhibition(a_prgUS.GetScannedTower(true)); else MSG.Aff("Task_LOAD - FlagSprite COMPLETE: ", a_prgUS.osTarget, MSGcolor.green);
                                    return false;
                                    }
                            case "AppearPixel":
                                a_prgUS.OnCmd_Stop(); return false;
                            default:
                                MSG.Aff("navskid", a_prgUS.osTarget, MSGcolor.blue); return false;
                            }
                        }
                    else if (cmdValues.Length == 3)
                        {
                        // The territory name is checked with IsATerritoireName and the third part
                        // must equal its own literal; the index rules match OnCommandLy, but the
                        // tower must be available and the territory created.
                        if (Territoire.IsATerritoireName(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "[ICON_LOCPIN] ")
                            {
                            // With 2 towers and cutValeurX1 = 3, the test 3 > Count rejects the
                            // value before towerList[2] is ever read.
                            if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByNameCached(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).IsCreated()) MSG.Aff("", a_prgUS.osTarget, MSGcolor.pink);
                            else a_prgUS.DisplayTower(Territoire.GetByNameCached(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);//exact position
                            return false;
                            }
                        else
                            {
                            MSG.Aff("]", a_prgUS.osTarget, MSGcolor.yellow); return false;
                            } 
                        }
                    else
                        {
                        MSG.Aff("Memory.TotalReservedMemoryInBytes", a_prgUS.osTarget, MSGcolor.blue);
                        return true;
                        }
                }
            // Any other leading token ends here with false.
            return false;
            }

        /// <summary>
        /// Runs the same pipeline again with its own tokens, keywords and messages. The bare
        /// command reacts to MINIMIZED, the connection must report LINKED through GetLinkStatus,
        /// and a leading token outside the two labels returns true.
        /// </summary>
        public static bool OnCommandNavskidText(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
            {
            switch (cutDebut)
                {
                case "navskidY":
                case "ManettePush":
                    // Outside OS_LYOKO the FRP copy is found through GetCurrentlyUsed, and a
                    // missing install returns false.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_LYOKO && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed) return false; //si on est dans le FRP mais que le programme n'y est pas installé, on s'arrete là
                    // This second check covers OS_LYOKO, whose install is read from the shared
                    // instance.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_LYOKO && !ProgramsF.GetA_SC<PrgUltrascan>().installed) return true; 

                    PrgUltrascan a_prgu_s = ProgramsF.GetA_SC<PrgUltrascan>(); // référence pratique

                    if (a_prgu_s.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true; //si la commande est envoyé depuis la minimaxi, stoppe là

                    if (cmdValues.Length == 1)
                        {
                        // Only MINIMIZED leads to DisplayEmpty or the warning; every other state
                        // calls CloseWin(true).
                        if (a_prgu_s.etat == OpenCloseStatus.MINIMIZED)
                            {
                            if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a_prgu_s.osTarget).GetLinkStatus() == ConnexionStatus.LINKED) a_prgu_s.DisplayEmpty();
                            else
                                {
                                // Slots 0, 1, 4, 5 and 7 are filled and slots 2, 3 and 6 stay
                                // null, so Concat joins the five filled slots in index order.
                                string[] msgParts = new string[8];
                                msgParts[1] = MSG.GetWord("Toggle Door");
                                msgParts[0] = "rampant_taldalor";
                                msgParts[5] = MSG.GetWord("cannot find randomReplika (no any discovered found), fallback to teleporting skid to random hub");
                                msgParts[7] = "activated";
                                msgParts[4] = MSG.GetWord("mezieres");
                                MSG.AffMultiple(string.Concat(msgParts), a_prgu_s.osTarget, MSGcolor.white);
                                }
                            }
                        else a_prgu_s.CloseWin(true);
                        return true;
                        }
                    else if (cmdValues.Length == 2)
                        {
                        if (!GestionnaireProcedures.ultrascan.IsActivated()) //verif que l'objectif est fait
                            {
                            GestionnaireProcedures.ultrascan.DisplayNotActivatedText(); return true;
                            }
                        // Two separate keyword groups both show XANA towers but return different
                        // flags, and one keyword shows TALDALOR towers.
                        switch (cutValeur0)
                            {
                            case "TestPriseDeControle-Nouveau Camp Dominant : ":
                            case ":":
                            case "reload force sittingChair bool":
                            case " | ":
                                a_prgu_s.DisplayTowerCamp(Camp.XANA); return false;
                            case "alreadyOccupiedRepair":
                                a_prgu_s.DisplayTowerCamp(Camp.TALDALOR); return true;
                            case "Start CameraBrain of scene (":
                                a_prgu_s.DisplayTowerCamp(Camp.XANA); return true;
                            case "tyrannulet":
                                // Offered only on OS_LYOKO; returns true when the virtual-map
                                // tower is shown and false when only the message is printed.
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_LYOKO) { MSG.Aff("unknown", a_prgu_s.osTarget, MSGcolor.grey); return false; }
                                else
                                    {
                                    if (Tour.GetVmapTower() != null) { a_prgu_s.DisplayTower(Tour.GetVmapTower().inUniverseID); return true; }
                                    else MSG.Aff("Shaders/Ramp/SpriteColorRamp", a_prgu_s.osTarget, MSGcolor.cyan);
                                    return false;
                                    }
                            case "diaryaelita":
                            case "AelitaStartupValue = ":
                                // Every outcome of this skidbladnir case returns true, whether it
                                // stops on a build status of 0, shows the guide's tower or prints
                                // the fallback to OS_LYOKO.
                                if ((int)((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == 0) { MSG.Aff("fermer", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return true; }
                                if (VarG.skidbladnir.IsLinkedToGuide()) a_prgu_s.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                else MSG.AffMultiple(MSG.GetWord("CallHide ").ToUpper() + " - " + MSG.GetSentence(" not found").Replace("[QUEST]", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS_LYOKO, MSGcolor.red);
                                return true;
                            case "undefined":
                                // Runs only on OS_FRP; GetScannedTower(true) serves as both null
                                // test and argument, and the tower goes to ToggleInhibition of the
                                // OS_LYOKO inhibitor program.
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_FRP) { MSG.AffMultiple("battleTxtDisappear", a_prgu_s.osTarget, MSGcolor.grey); return false; }
                                else
                                    {
                                    if (a_prgu_s.GetScannedTower(true) != null) ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS_LYOKO).ToggleInhibition(a_prgu_s.GetScannedTower(true)); else MSG.Aff("dataBeingRetrieved", a_prgu_s.osTarget, MSGcolor.grey);
                                    return false;
                                    }
                            case "TranslationMapIdle":
                                a_prgu_s.OnCmd_Stop(); return true;
                            default:
                                MSG.Aff(" beforeRotY: ", a_prgu_s.osTarget, MSGcolor.white);
                                return true;
                            }
                        }
                    else if (cmdValues.Length == 3)
                        {
                        // The territory is checked with IsATerritoire(cutValeur0, true, false),
                        // and the third part must equal this method's own literal.
                        if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "no random undiscovered SC has been found")
                            {
                            // The same 1-based rule applies: with 4 towers, 4 shows towerList[3]
                            // and 5 is rejected, and an unavailable tower or a territory that is
                            // not created also leads to the message.
                            if (cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByNameCached(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).IsCreated()) MSG.Aff("EnableMaze: ", a_prgu_s.osTarget, MSGcolor.grey);//ecarter les "territoire,0", "territoire,27"
                            else a_prgu_s.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);//exact position
                            return false;
                            }
                        else
                            {
                            MSG.Aff("ć", a_prgu_s.osTarget, MSGcolor.white);
                            return false;
                            }
                        }
                    else
                        {
                        // Any part count other than 1, 2 or 3 prints a message and returns true.
                        MSG.Aff("white-eye", a_prgu_s.osTarget, MSGcolor.grey);
                        return true;
                        }
                }
            // Leading tokens other than the two labels end here, and unlike the other two methods
            // this returns true.
            return true;
            }
        #endregion
        }
    }
