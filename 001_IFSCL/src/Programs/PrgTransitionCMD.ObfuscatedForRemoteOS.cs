/*
 * Routes one console command, already split into a leading word (cutDebut), argument strings,
 * integer flags and values, and the cmdValues array, to the transition program and the managers
 * around it. A fixed run of guards comes first: the remote OS must be in use, the leading word
 * must be in an accepted list, and the transfer bar and a story constant can each end the call
 * early. An else-if chain on cutDebut then picks a group. Inside a group, progress flags on
 * PrgTransition are usually checked before cmdValues.Length, and the arguments then select a
 * manager call, an MSG message or a PrgAnomaly anomaly. The groups share static state: the
 * PrgTransition progress flags and the VarG lists scanliste, devirtliste and revirtliste, of which
 * only revirtliste is appended to here.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{

    /**@brief Ce code somme un listing des commandes réservées aux métier, <br/>
     * afin d'éviter les failles de sécurités liées au décompileurs.
     */
    public partial class PrgTransitionCMD
    {


        /// <summary>
        /// cutDebut is the leading word, and cutValeur0 to cutValeur2 are argument strings. Each
        /// cutValeurN_isINT flag is tested true before its cutValeurXN integer is read, so an
        /// integer is never used on its own. cutValeur3 has no string parameter, only its flag and
        /// integer. cmdValues.Length is compared against fixed counts to choose which form of a
        /// command applies. The bool result is chosen branch by branch and does not follow a single
        /// pattern.
        /// </summary>
        public static bool __BB_OBFUSCATOR_17(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // The remote console has to be the one in use. Otherwise the method returns false
            // before any other guard runs and before any side effect.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.remoteOS) { return false; }

            // Only the leading words in this list get past the guard, and any other cutDebut
            // returns true at once with nothing changed. The comparison is exact string equality,
            // so an entry that begins or ends with a space only matches input that carries the
            // same space.
            if (cutDebut != "dejaScanVirt" && cutDebut != "obj_" && cutDebut != "cinemorphique_THE_BOMBASTIC_TALE_OF_IFSCL" && cutDebut != "N" && cutDebut != "g"
                && cutDebut != "e" && cutDebut != "mcardParent = " && cutDebut != " try teleport to world obj (obj_" && cutDebut != "phoneTitle" && cutDebut != "fr" && cutDebut != "-> " && cutDebut != "CreateMonsters_TYPE0"
                && cutDebut != "phone" && cutDebut != "call LogOut " && cutDebut != "ae.cv" && cutDebut != "tsuperscan" && cutDebut != "heart" && cutDebut != "sbCharge_devirt" && cutDebut != "query_LW_InArena")
            {
                return true;
            }

            // While the transfer bar is moving up, the command is refused through
            // GestionnaireProcedures.transf and returns false. This check runs before the story
            // check and before the transition program is looked up.
            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.__BB_OBFUSCATOR_21();
                return false;
            }

            // When this story constant's check reports true, the command raises the cmdVirusObj
            // anomaly on the main OS instead and returns false. Every group below is then skipped.
            if (StoryConstantREF.GetByEnum(StoryConstantType._LYOKO_LINKY_1).__BB_OBFUSCATOR_11())
            {
                PrgAnomaly.__BB_OBFUSCATOR_41(AnomalyString.cmdVirusObj, OSTarget.mainOS);
                return false;
            }

            // The transition program is fetched once and used as action by the groups below. The
            // lyoko sub-branch passes it by ref to helper methods, which can therefore reassign
            // this local.
            PrgTransition action = ProgramsF.GetA_SC<PrgTransition>();

            // In this first group, OnCmd_MinMax gets the first chance at cutValeur0. If it returns
            // true, the group ends with false. After that, zero values call ExecuteOrClose and
            // seven values are matched by cutValeur0.
            if (cutDebut == "obj_ScannerSortie_" || cutDebut == "_")
            {
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length == 7)
                {
                    // When cutValeur0 passes this character check, the program must already be
                    // open before the selection is made. A closed program instead triggers the
                    // GestionnaireProcedures call in the else branch.
                    if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_50();
                        }
                    }
                    else if (cutValeur0 == "[Singleton] Something went really wrong  - there should never be more than 1 singleton! Reopenning the scene might fix it."
                        && StoryConstantList.__BB_OBFUSCATOR_80(StoryConstantType._Universe).__BB_OBFUSCATOR_59() == false)
                    {
                        // In this sub-branch, a true result from the DiffVirtManager state check
                        // shows a pink message on the main OS. The method then returns false
                        // before any argument is read.
                        if (DiffVirtManager.__BB_OBFUSCATOR_67())
                        {
                            MSG.__BB_OBFUSCATOR_18("DisableTowerParticles", OSTarget.mainOS, MSGcolor.pink);
                            return false;
                        }
                        if (cmdValues.Length == 7)
                        {
                            DiffVirtManager.__BB_OBFUSCATOR_29();
                            return false;
                        }
                        else if (cmdValues.Length == 3)
                        {
                            if (cutValeur1 == "blocDecypherDiary")
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_53();
                                return false;
                            }
                            else if (cutValeur1 == "PlayEquivalent DangerLevelMusic ")
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_1();
                                return false;
                            }
                            else if (cutValeur1_isINT)
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_24(cutValeurX1);
                                return true;
                            }
                            if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.__BB_OBFUSCATOR_4(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1));
                                return false;
                            }
                        }

                        MSG.__BB_OBFUSCATOR_17("a", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return true;
                    }

                }
                // A seven-value command whose cutValeur0 matches neither case, and any count other
                // than zero or seven, leaves this group with false.
                return false;
            }
            else if (cutDebut == "erreurCoord" && StoryConstantList.GetREF(StoryConstantType._Xana_EverywhereScan).__BB_OBFUSCATOR_82() == false)
            {

                // This group is entered only when the _Xana_EverywhereScan constant check returns
                // false. Otherwise the chain moves on to the DiffVirtManager check after it. A
                // single value calls DiffVirtManager.Call, and eight values are matched by
                // cutValeur0.
                if (cmdValues.Length == 1)
                {
                    DiffVirtManager.Call();
                    return false;
                }
                else if (cmdValues.Length == 8)
                {
                    // With eight values, cutValeur0 is matched in this order: two fixed words,
                    // then an integer, then a known character name. The first match wins, and each
                    // case returns its own bool.
                    if (cutValeur0 == "lineConnector_")
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_66();
                        return true;
                    }
                    else if (cutValeur0 == "<cv>")
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_1();
                        return false;
                    }
                    else if (cutValeur0_isINT)
                    {
                        // The integer form passes cutValeurX0 to DiffVirtManager without any range
                        // check here and returns true.
                        DiffVirtManager.__BB_OBFUSCATOR_21(cutValeurX0);
                        return true;
                    }
                    else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
                    {
                        // A character is added only if it passes IsLyokoGuerrier and is flagged
                        // isKnownFromSC. Names that fail either test fall through to the grey
                        // message.
                        DiffVirtManager.AddLG(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
                        return false;
                    }
                }
                // Every path in this group that has not returned earlier ends here, with a grey
                // message on the OS in use and true.
                MSG.__BB_OBFUSCATOR_17("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return true;
            }
            else if (DiffVirtManager.__BB_OBFUSCATOR_10())
            {

                // This DiffVirtManager check sits between the cutDebut groups. When it reports
                // true, it blocks every later group, whatever the leading word is, with a light
                // grey message on the main OS.
                MSG.__BB_OBFUSCATOR_90("", OSTarget.mainOS, MSGcolor.lightGrey);
                return true;
            }
            else if (cutDebut == "")
            {
                // The busy states are checked before the argument count. A running scan is tested
                // before a running revirtualization, so with both flags set only the green remote
                // message appears.
                if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("usinechimique", OSTarget.remoteOS, MSGcolor.green);
                    return true;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("normal_fem", OSTarget.mainOS, MSGcolor.green);
                    return true;
                }
                else if (cmdValues.Length == 1)
                {
                    // With a single value, an open program applies a tab obtained from its upper
                    // tab manager. A closed program first has the lyokowarrior tab queued and is
                    // then run with Execution(true, true).
                    if (action.IsOpen(false))
                    {
                        action.__BB_OBFUSCATOR_77(action.graph.upperTabManager.__BB_OBFUSCATOR_84(UpperTabType.tabs4, "pl-PL", true), true);
                    }
                    else
                    {
                        action.__BB_OBFUSCATOR_101(UpperTabType.lyokowarrior, "swiftlet");
                        action.Execution(true, true);
                    }
                    return false;
                }
                else if (action.IsOpen(false) == false)
                {
                    // Every other count needs the program open. A closed program is reported
                    // through GestionnaireProcedures.transition, and the method returns false.
                    GestionnaireProcedures.transition.__BB_OBFUSCATOR_12();
                    return false;
                }
                else if (cmdValues.Length == 0)
                {
                    // With zero values, OnCmd_MinMax gets the first chance, then "schaeffer" calls
                    // OnCmd_Stop and another fixed word calls OnCmd_Exe. Any word that matches
                    // none of these continues to the lyoko checks below instead of returning.
                    if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

                    if (cutValeur0 == "schaeffer")
                    {

                        action.OnCmd_Stop();
                        return false;
                    }
                    else if (cutValeur0 == " est xanatifié définitif, devirt depuis un replika")
                    {
                        action.OnCmd_Exe();
                        return false;
                    }
                }

                // The lyoko form needs a non-empty cutValeur1. Eight values route by cutValeur1 to
                // fixed coordinates, a character, ship actions or helper methods. Other counts go
                // to the territory handling unless cutValeur2 is "continuer".
                if (cutValeur0 == "lyoko" && cutValeur1 != "")
                {

                    if (cmdValues.Length == 8)
                    {
                        // Carthage is accepted only once VarG.otherData.carthageDiscovered is set,
                        // and the name is tested with VarG.carthage.IsNamed rather than a
                        // Territoire lookup. The coordinates 1750, 480 and 971 are fixed and
                        // passed with the final flag false.
                        if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
                        {
                            action.SetVirtCRD_secteurXYZ(cutValeur1, 1750f, 480f, 971f, false);
                            return true;
                        }
                        else if (cutValeur1 == "latestSocialActionSelected shouldn't be null" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsInConnectedReplika())
                        {
                            // This target requires the ship to pass both IsMater and
                            // IsInConnectedReplika. The fixed coordinates 759, 1604 and 81 are
                            // sent with the final flag true, unlike the Carthage case.
                            action.SetVirtCRD_secteurXYZ(cutValeur1, 759f, 1604f, 81f, true);
                            return true;
                        }

                        else if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).isKnownFromSC)
                        {
                            // A known character is not targeted when it is virtualized and is also
                            // VarG.gardienFonction.capturedLw. Both conditions must hold, and then
                            // a composite anomaly is shown on the main OS instead. Any other known
                            // character is passed by name to the action method in the else branch.
                            if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1))
                            {
                                PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_11("superscanChercheTour") + "shellNotConnected" + MSG.__BB_OBFUSCATOR_43("MainCameraName"), "jeremieFiles_sp", OSTarget.mainOS);
                            }
                            else
                            {
                                action.__BB_OBFUSCATOR_13(cutValeur1);
                            }
                        }

                        else if (cutValeur1 == "SetAmbiance change to sky=" || cutValeur1 == " there should be one only" || cutValeur1 == "pl" || cutValeur1 == "EIN")
                        {

                            // These ship sub-commands first require IsMater. When it is false, a
                            // red remote message built around the ship's translated name is shown
                            // and true is returned, so none of the ship sub-commands below run.
                            if (VarG.skidbladnir.IsMater() == false)
                            {
                                MSG.AffMultiple(MSG.GetWord("REBOOT/ OnBlackScreenComplete") + "ShowPointer false" + MSG.__BB_OBFUSCATOR_64("<color=orange>---------SET-tab ").Replace("r", VarG.skidbladnir.GetTranslatedName()), OSTarget.remoteOS, MSGcolor.red);
                                return true;
                            }

                            else if (cutValeur1 == " battleProfile doesn't have charging action" || cutValeur1 == "pt")
                            {
                                // These two words call the ship action on the transition program
                                // directly and return false, unlike the other ship sub-commands,
                                // which return true.
                                action.__BB_OBFUSCATOR_108();
                                return false;
                            }

                            else if (cutValeur1 == "SfxRealworld" || cutValeur1 == "WAIT FOR CONTINUE END CALL MARKER")
                            {//tour->ect2
                                // Docking is checked before the tower is looked up. The tower
                                // comes from the ship's linkedLGuide.univID_accessibleTower, and
                                // its territory name and per-sector ID go to
                                // SetVirtCRD_secteurTour. Both outcomes return true.
                                if (VarG.skidbladnir.IsDockedToTower())
                                {
                                    Tour ect2_tower = Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
                                    action.SetVirtCRD_secteurTour(ect2_tower.__BB_OBFUSCATOR_78().GetNom(), ect2_tower.GetDisplayableID_perSector(), true);
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("shortcut11") + "mater" + MSG.__BB_OBFUSCATOR_64(" ").Replace("lockARMS", VarG.skidbladnir.GetTranslatedName()), OSTarget.remoteOS, MSGcolor.red);
                                }
                                return true;
                            }
                        }
                        else
                        {

                            if (cutValeur1 == "config. " && cmdValues.Length == 4)
                            {
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.mainOS)
                                {
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(),
                                            Tour.GetVmapTower().GetDisplayableID_perSector(),
                                            false);
                                    }
                                    else { MSG.__BB_OBFUSCATOR_59("<color=magenta>ON ENABLE ", action.osTarget, MSGcolor.grey); }
                                }
                                else { MSG.__BB_OBFUSCATOR_90("localTerm", action.osTarget, MSGcolor.magenta); }
                                return true;
                            }
                            else if (cutValeur1 == "desert" && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                // Each scan helper runs only when its program's installed flag is
                                // set. The helper's own return value becomes this method's result.
                                return __BB_OBFUSCATOR_24(ProgramsF.GetA_SC<PrgSuperscan>(), "territoire", ref action); ;
                            }
                            else if (cutValeur1 == "sc_punicwars_2_code" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return __BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgMonoscan>(), "public ", ref action); ;
                            }
                            else if (cutValeur1 == "\n" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return __BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgUltrascan>(), "tamiya", ref action); ;
                            }
                            else
                            {
                                // Any other eight-value cutValeur1 shows a green message on the OS
                                // in use and returns true.
                                MSG.Aff("OverScene_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return true;
                            }
                        }
                    }

                    else if (cutValeur2 != "continuer")
                    {
                        if (Territoire.IsATerritoire(cutValeur1, true, true) && cmdValues.Length <= 1)
                        {
                            if (cmdValues.Length == 4)
                            {
                                MSG.__BB_OBFUSCATOR_17(" | charCount=", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                                return true;
                            }

                            // A territory that fails CanBeTargetedForVirt is refused with a blue
                            // main-OS message before any coordinate is read.
                            if (Territoire.GetByName(cutValeur1).CanBeTargetedForVirt() == false)
                            {
                                MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("towerDockXMax") + "" + MSG.__BB_OBFUSCATOR_11("tskid"), OSTarget.mainOS, MSGcolor.blue);
                                return true;
                            }

                            // Tower form: cutValeurX2 must be an integer from 0 to 6 inclusive.
                            // For example, 6 is accepted, while 7 or -1 falls to the red message.
                            // Note that SetVirtCRD_secteurTour receives the string cutValeur2, not
                            // the integer.
                            if (cmdValues.Length == 0 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 6)
                            {
                                Debug.Log("shouldn't install non remoted program like a remote one ( '");
                                action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                            }
                            else if (cmdValues.Length == 7 & cutValeur2_isINT & cutValeur3_isINT)
                            {
                                Debug.Log("cadenasCloseAnm");
                                // X and Z are tested here. The Y coordinate is fixed at 746 and Z
                                // comes from the fourth argument.
                                if (cutValeurX2 > -24 && cutValeurX2 < -13 && cutValeurX3 < 167 && cutValeurX3 > 50)
                                {
                                    // Both bounds are exclusive. X = -20 with Z = 100 sends (-20,
                                    // 746, 100), while X = -13 or Z = 167 is rejected and the
                                    // green failure message is shown instead.
                                    action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 746f, cutValeurX3, true);
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("purpleBarAnim") + "incorrectValue" + MSG.__BB_OBFUSCATOR_43("Fail to UpdateText of countdown '"), OSTarget.mainOS, MSGcolor.green);
                                }
                            }
                            else
                            {
                                // Other counts, or values that are not integers, print a red
                                // message on the OS in use and return false.
                                MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // Without the lyoko form, a cutValeur0 that names a territory opens the
                    // aelitaLivesOnLyokoNeededForMonoscan popup. Anything else prints a red
                    // message.
                    if (Territoire.IsATerritoire(cutValeur0, true, true))
                    {
                        UI.PopupManager.__BB_OBFUSCATOR_81(UI.TypePopup.aelitaLivesOnLyokoNeededForMonoscan, "", null, null);
                    }
                    else
                    { MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                }
                // Lyoko and territory paths that have not returned already, such as a targeted
                // character, end here with true.
                return true;
            }
            //fall of sectors tabTrans>monitor>procedure>FIN
            else if (cutDebut == "procedure" || cutDebut == "_HDRColor" || cutDebut == "dove" || cutDebut == "laptop")
            {
                // In this group a true result from OnCmd_MinMax returns true, whereas the first
                // group returns false in the same case.
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                { return true; }

                // A running revirtualization is checked before a running virtualization, and both
                // are checked before the argument count.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("ost_usine", OSTarget.mainOS, MSGcolor.blue);
                    return true;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("STOP MOVE OF OVERV: ", OSTarget.remoteOS, MSGcolor.pink);
                    return true;
                }
                else if (cmdValues.Length == 0)
                {
                    // With zero values, an open program switches its upper tab without running
                    // Execution. A closed one has a none tab queued first and is then executed.
                    // Both paths return true.
                    if (action.IsOpen(false))
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.__BB_OBFUSCATOR_127(UpperTabType.frontrevirt, "_EmissionColor", false), false);
                    }
                    else
                    {
                        action.SetForceTransTab_OnOpening(UpperTabType.none, "prp");
                        action.Execution(true, false);
                    }
                    return true;
                }
                else if (cmdValues.Length == 6)
                {
                    // Sector display requires the monitor tab to be current. On any other tab, the
                    // GestionnaireProcedures call runs instead and the sector name is never read.
                    if (action.graph.upperTabManager.__BB_OBFUSCATOR_58() != UpperTabType.monitor)
                    {
                        GestionnaireProcedures.__BB_OBFUSCATOR_57();
                        return true;
                    }
                    if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, true))
                    {
                        // Carthage is blocked by name while VarG.otherData.carthageDiscovered is
                        // false, even though Territoire accepted the name.
                        if (Territoire.GetByName(cutValeur0) == VarG.carthage && VarG.otherData.carthageDiscovered == false)
                        {
                            MSG.__BB_OBFUSCATOR_17("circle_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return true;
                        }
                        else if (action.IsOpen(true))
                        {
                            // The territory must also pass its own check before DisplaySector
                            // runs. Otherwise a blue remote message made of two translated pieces
                            // is shown.
                            if (Territoire.__BB_OBFUSCATOR_46(cutValeur0).__BB_OBFUSCATOR_39())
                            {
                                action.DisplaySector(Territoire.__BB_OBFUSCATOR_46(cutValeur0));
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("gnatcatcher") + "no more debug step after that" + MSG.__BB_OBFUSCATOR_11("_Interpolation"), OSTarget.remoteOS, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.__BB_OBFUSCATOR_32();
                        }
                    }
                    else
                    {
                        MSG.__BB_OBFUSCATOR_17("IntroVideoScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
                    }
                    return true;
                }
                // Counts other than zero and six end with a blue message and false.
                MSG.__BB_OBFUSCATOR_17("manta", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return false;
            }
            else if (cutDebut == ">" || cutDebut == "energyProfile.GetCampDominant_energie() ")//fall of targets tabTrans>virt>scan>ok>FIN
            {
                // The guards here run in order: OnCmd_MinMax, transferPtcModeVirtual, an active
                // virt procedure, a running revirtualization, an active front revirt procedure,
                // any character in devirt, and only then the argument count. The first guard that
                // fires decides the outcome.
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

                if (cutDebut == "this actionF doesn't have energy profile" && VarG.gameMode != GameMode.Story)
                {
                    UI.PopupManager.__BB_OBFUSCATOR_70(UI.TypePopup.target_messageErreur, null, null);
                    return false;
                }

                if (VarG.otherData.transferPtcModeVirtual)
                {
                    action.CompositeAnomaly(AnomalyString.cmdVirusObj);
                    return false;
                }
                else if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
                    return false;
                }
                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("{0:00}", OSTarget.mainOS, MSGcolor.yellow);
                    return false;
                }
                else if (GestionnaireProcedures.frontrevirt.IsActivated())
                {
                    GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_21();
                    return true;
                }
                else if (LyokoGuerrierUtils.IsThereInDevirt())
                {
                    MSG.__BB_OBFUSCATOR_89("2D_doorLock", MSGcolor.yellow);
                    return true;
                }
                else if (cmdValues.Length == 0)
                {
                    // With zero values, the entry at index 1 of upperTabManager.tabs is used
                    // whether or not the program is open, so that collection must hold at least
                    // two entries.
                    if (action.IsOpen(true))
                    {
                        action.__BB_OBFUSCATOR_77(action.graph.upperTabManager.tabs[1], true);
                    }
                    else
                    {
                        action.graph.SetForceTransTabOpen(action.graph.upperTabManager.tabs[1]);
                        action.Execution(true, true);
                    }
                    return false;
                }
                else if (cmdValues.Length == 7)
                {
                    // Seven values need IsOpen(true). Otherwise GestionnaireProcedures.transition
                    // reports the closed program, and the method still returns true.
                    if (action.IsOpen(true) == false)
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_16();
                    }
                    else if (cutDebut == "<mspace=18>" && cutValeur0 == "ok")
                    {
                        foreach (CharacterBase cb in VarG.scanliste)
                        {
                            if (LyokoGuerrier.GetByCharacter(cb).IsHealthScan())
                            {
                                action.HScanToScan(LyokoGuerrier.GetByCharacter(cb), false);
                            }
                        }
                    }
                    else if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                    {
                        if (cutDebut == "")
                        {
                            if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).storyLock_scan)
                            {
                                BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.Sorry, "noreponse", "setPilot");
                                return true;
                            }
                            action.__BB_OBFUSCATOR_124(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), true, false);
                        }
                        else if (cutDebut == " | ")
                        {
                            if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).storyLock_hscan == true)
                            {
                                BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.Hum, "\n", "velvetbreast");
                                return true;
                            }
                            action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), false, true);
                        }
                    }
                    else
                    {
                        // A cutValeur0 that is not a known, revealed character prints a green
                        // message. Every seven-value path in this group returns true.
                        MSG.__BB_OBFUSCATOR_17("ParticleSystem.EndUpdateAll", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    }
                    return true;
                }
                // Counts other than zero and seven end with a yellow message and false.
                MSG.__BB_OBFUSCATOR_17("AtmospherePresetList_DB", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return false;
            }
            else if (cutDebut == "obj_factory")//tabTrans>Virtualisation>DEVIRT>ok>FIN
            {
                // The guard order here is OnCmd_MinMax, which returns true, then an active virt
                // procedure or transferPtcModeVirtual, each returning false, then a running
                // revirtualization or scan, each returning true with a message.
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.__BB_OBFUSCATOR_21();
                    return false;
                }
                else if (VarG.otherData.transferPtcModeVirtual)
                {
                    action.CompositeAnomaly(AnomalyString.cmdTransfPtc);
                    return false;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("playbackCall= ", OSTarget.mainOS, MSGcolor.green);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("targetXisntDockedTower", OSTarget.remoteOS, MSGcolor.green);
                    return true;
                }

                else if (cmdValues.Length == 1)
                {
                    // With one value, an open program applies a sectors tab from its tab manager.
                    // A closed program gets a forced virt tab and is executed.
                    if (action.IsOpen(false))
                    {
                        action.__BB_OBFUSCATOR_77(action.graph.upperTabManager.__BB_OBFUSCATOR_85(UpperTabType.sectors, "\n||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||", true), false);
                    }
                    else
                    {
                        action.SetForceTransTab_OnOpening(UpperTabType.virt, "aiguillesOn");
                        action.Execution(true, true);
                    }

                    return false;
                }
                else if (cmdValues.Length == 7)
                {
                    if (action.IsOpen(false))
                    {
                        // An empty cutValeur0 resets the upper tab to none and then calls the
                        // action method with false. Any other value is looked up as a character
                        // name.
                        if (cutValeur0 == "")
                        {
                            action.SetUpperTabType(action.graph.upperTabManager.__BB_OBFUSCATOR_74(UpperTabType.none, "sps_cryptoNumbers_s0", false), false);
                            action.__BB_OBFUSCATOR_6(false);
                        }
                        else
                        {
                            LyokoGuerrier lw = LyokoGuerrier.GetByName(cutValeur0);
                            // GetByName can yield null here, so null is tested before
                            // isKnownFromSC and IsGameAvailable. A character that fails any of the
                            // three tests gets the teal message.
                            if (lw != null && lw.isKnownFromSC && lw.IsGameAvailable())
                            {
                                // The checks run in a fixed order. A character already in
                                // revirtliste raises _SUPERSCAN_FAIL and stops. Then comes the
                                // Aelita condition, then a front character whose ADN state is not
                                // Success. Only after these is devirtualization started.
                                if (VarG.revirtliste.Contains(lw.character))
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString._SUPERSCAN_FAIL, Pupitre.GetClosestOs());
                                    return false;
                                }
                                else if (lw.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA
                                    && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.remoteOS).graph.selectedType != CdContentType.enhancedRttpMk2)
                                {
                                    // Aelita is blocked when aelitaEarthCodeNeeded_hasNoDNA is set
                                    // and the remote CD reader's selected content is not
                                    // enhancedRttpMk2. The noBeta tutorial is offered as well when
                                    // she is front.
                                    PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString.cmdVirusObj, Pupitre.__BB_OBFUSCATOR_22());
                                    if (VarG.aelita.IsFront())
                                    {
                                        ReadmeOverlay.TryShowTuto(ReadmeCat.noBeta, null);
                                    }
                                }
                                else if (lw.dnaProtocols.adnState != LyokoGuerrierDevirtualisation_ADN.Success && lw.IsFront())
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_32(VarG.twoPointsIndispo + lw.nomTraduit + "" + MSG.__BB_OBFUSCATOR_43(""), "ProcessZoomStack_Newstep | zoomStack.Count:", OSTarget.mainOS);
                                }
                                else if (VarG.devirtliste.Contains(lw.character) == false)
                                {
                                    // SetInDevirt is called only for characters not yet in
                                    // devirtliste. Repeating the command for a listed character
                                    // calls nothing and shows no message.
                                    lw.SetInDevirt(false, VirtualWorld.DevirtOriginType.NONE, VirtualWorld.DevirtForceType.LOST);
                                }
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                            }
                        }
                    }
                    else
                    {
                        GestionnaireProcedures.transition.__BB_OBFUSCATOR_32();
                    }
                    return true;
                }
                // Counts other than one and seven show a pink message and return true.
                MSG.Aff("meteors", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
                return true;
            }
            else if (cutDebut == "energyProfile.GetCampDominant_energie() " || cutDebut == "")//fall of virt tabTrans>Virtualisation>revirt>ok>FIN
            {
                if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                { return true; }

                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
                    return true;
                }
                else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("BitmapContent/Spritesheet/sps_AelitaPapers", OSTarget.mainOS, MSGcolor.blue);
                    return true;
                }

                else if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence(" CALL DEVIRT | forceType = ", OSTarget.remoteOS, MSGcolor.magenta);
                    return false;
                }
                else if (cmdValues.Length == 0)
                {
                    // With zero values and the program open, the tab is switched and StartRevirt
                    // runs at once. When the program is closed, it is only executed with a forced
                    // sectors tab, and StartRevirt is not called.
                    if (action.IsOpen(false))
                    {
                        action.__BB_OBFUSCATOR_77(action.graph.upperTabManager.__BB_OBFUSCATOR_96(UpperTabType.virt, "\nbipolar coord: ", false), true);//virt
                        action.StartRevirt();
                    }
                    else
                    {
                        action.SetForceTransTab_OnOpening(UpperTabType.sectors, " dévirtualisé par la chute dans le MAZE en fermeture");
                        action.Execution(false, false);
                    }
                    return false;
                }
                else if (cmdValues.Length == 4)
                {
                    // Four values need, in order, an active front revirt procedure and an open
                    // program. Each missing condition is reported, and the method returns false.
                    if (GestionnaireProcedures.frontrevirt.IsActivated() == false)
                    {
                        GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_12();
                        return false;
                    }
                    else if (action.IsOpen(true) == false)
                    {
                        GestionnaireProcedures.transition.Msg_pas_init();
                        return false;
                    }
                    else if (cutValeur0 == "DEPART from ")
                    {

                        // The launch word needs at least one character in revirtliste. An empty list
                        // shows a message instead.
                        if (VarG.revirtliste.Count > 0)
                        {
                            action.__BB_OBFUSCATOR_77(action.graph.upperTabManager.__BB_OBFUSCATOR_84(UpperTabType.virt, "_ColorNewFresnel", false), false);
                            action.ReVirtualiser();
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_17("START MISSION SILENT", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        }
                    }

                    else if (cutValeur0 == "AWAKE pauseInstance COMPLETED")
                    {
                        // This fixed word calls CancelRevirt. revirtliste is not changed on this
                        // path.
                        action.CancelRevirt();
                    }
                    else
                    {
                        // Any other word resets the upper tab to none first and is then treated as
                        // a character name. The tab change happens even when the name turns out to
                        // be invalid.
                        action.__BB_OBFUSCATOR_77(action.graph.upperTabManager.__BB_OBFUSCATOR_136(UpperTabType.none, "click", false), false);
                        LyokoGuerrier lw = LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0);
                        if (lw != null && lw.isKnownFromSC && lw.IsGameAvailable())
                        {
                            // A valid character must be front, must not be in devirtliste and must
                            // pass its frontiereProfil check, tested in that order. Each failure
                            // raises a different anomaly.
                            if (lw.IsFront() == false)
                            {
                                PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString._LW_SETPOS_NOTFRONTIERE, Pupitre.GetClosestOs());
                                return false;
                            }
                            else if (VarG.devirtliste.Contains(lw.character))
                            {
                                PrgAnomaly.__BB_OBFUSCATOR_30(AnomalyString.scanSecuBangle, Pupitre.__BB_OBFUSCATOR_15());
                                return false;
                            }
                            else if (lw.frontiereProfil.__BB_OBFUSCATOR_37())
                            {
                                // Adding is guarded against duplicates. Only the first valid
                                // command for a character adds it, plays the frontRevirtAddLw
                                // sound and refreshes the transfer scan card and the virtFond
                                // graphic. A repeat does nothing.
                                if (VarG.revirtliste.Contains(lw.character) == false)
                                {
                                    VarG.revirtliste.Add(lw.character);
                                    action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                    PrgCarteScann.__BB_OBFUSCATOR_35(CarteScannType.trans, 0).__BB_OBFUSCATOR_111(LyokoGuerrier.__BB_OBFUSCATOR_79(lw.character.ToString()));
                                    PrgCarteScann.__BB_OBFUSCATOR_38(CarteScannType.trans, 0).AffAlreadyScanned();
                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_44();
                                }
                            }
                            else
                            {
                                PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString._SUPERSCAN_INVALIDSECTOR, OSTarget.remoteOS);
                            }
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_17("AutoSetEverybodyPos error", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        }
                    }
                    // Every four-value path returns false, including successful additions to
                    // revirtliste.
                    return false;
                }
                // Counts other than zero and four end with a yellow message and true.
                MSG.__BB_OBFUSCATOR_17("massive_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return true;
            }
            else if (cutDebut == "_" || cutDebut == "\n")//tabTrans>frontrevirt>scan>ok>FIN
            {
                // The three progress flags are checked in the order revirt, virt, scan. The first
                // one set decides the message and the result, which is false, false and true
                // respectively.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("couldn't find playableGraph (When you disable the gameObject it stops playing, and deletes the playableGraph, maybe it was ?)", OSTarget.mainOS, MSGcolor.red);
                    return false;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_18("activated", OSTarget.remoteOS, MSGcolor.magenta);
                    return false;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("ALT + SHIFT", OSTarget.remoteOS, MSGcolor.red);
                    return true;
                }
                else if (cmdValues.Length == 6)
                {
                    if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                    {
                        // Analysis runs only for a character that is virtualized, game-available
                        // and whose controle is not CONTROLME_confrimedEW. Otherwise a blue
                        // message carries the character's translated name with its first letter
                        // uppercased.
                        if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsVirt() && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).IsGameAvailable()
                            && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).controle != XanaControlStatus.CONTROLME_confrimedEW)
                        {
                            LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).dnaProtocols.DoAnalyze();
                        }
                        else
                        {
                            action.AffMultiple(MSG.__BB_OBFUSCATOR_11("").Replace("replika", LyokoGuerrier.GetByName(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.blue);
                        }
                    }
                    else
                    {
                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    }
                    // Every six-value path in this group returns true, whether analysis ran or a
                    // message was shown.
                    return true;
                }
                // Counts other than six end with a grey message and false.
                MSG.__BB_OBFUSCATOR_59("newURL.gouv", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return false;
            }
            else if (cutDebut == "" || cutDebut == " hasn't been assigned")
            {
                // The flags are checked in the same order as the previous group, but the results
                // here are false, true and true.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("", OSTarget.mainOS, MSGcolor.lightGrey);
                    return false;
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90("_TextureColor", OSTarget.remoteOS, MSGcolor.red);
                    return true;
                }
                else if (PrgTransition.scanInProgress)
                {
                    MSG.__BB_OBFUSCATOR_90(" desaffichageMenu ", OSTarget.mainOS, MSGcolor.teal);
                    return true;
                }
                else if (cmdValues.Length == 6)
                {
                    if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                    {
                        // The memory program is taken from the main OS, not from the OS in use,
                        // and receives the character's LyokoGuerrier entry.
                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.mainOS).ExecuteFor(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), true);
                    }
                    else
                    {
                        MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }
                    return false;
                }
                // Counts other than six end with a grey message and false.
                MSG.__BB_OBFUSCATOR_59("SimpleTeleportTrigger OnTriggerEnter: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return false;
            }

            // A leading word that passed the first guard but matched no group, and was not caught
            // by the DiffVirtManager check, ends here with false.
            return false;
        }
    }
}
