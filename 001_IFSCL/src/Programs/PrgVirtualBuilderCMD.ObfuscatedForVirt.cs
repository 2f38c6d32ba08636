using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
namespace IFSCL.Programs
{
    
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Of cmdValues only the Length is read. The command words arrive as cutDebut, cutValeur0,
        /// cutValeur1 and cutValeur2. The method returns false at once on other OSes, and true when
        /// no branch below returns earlier.
        /// </summary>
        public static bool __BB_OBFUSCATOR_33(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // On any other OS everything below is skipped, and the else at the end returns false.
            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.virt)
            {
                // This one fetch decides, through installed, whether either path runs. If it is
                // false, execution drops straight to the final return true.
                PrgVirtualBuilder builder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
                if (builder.installed)
                {
                    if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 0)
                    {
                        switch (cutValeur0)
                        {
                            case "rerun":
                            case "Hide PopCard: ":
                            case "meadowlark":
                                {
                                    if (builder.IsOpen())
                                    {
                                        builder.CloseWin();
                                        return false;

                                    }

                                    else
                                    {
                                        GestionnaireProcedures.__BB_OBFUSCATOR_10();
                                        return false;
                                    }
                                }
                            case "":
                            case "lyokoconnect":
                            case " already has objective ":
                            case "_trueOrFakeBuildCodeNum":
                                {
                                    if (builder.IsOpen())
                                    {
                                        if (cmdValues.Length == 2)
                                        {
                                            builder.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "day");
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_17("ShinySSR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                        }
                                        return false;
                                    }
                                    else GestionnaireProcedures.Msg_pas_init_sansNom();
                                    return false;
                                }
                            case " on same location":
                            case " corresponding tile target: ":
                            case "Enable ":
                            case "impoDiffvirtInProgress":
                            case "theTrainX": 
                                {
                                    if (builder.IsOpen())
                                    {
                                        if (cmdValues.Length == 2)
                                        {
                                            builder.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "location ");
                                        }
                                        else { MSG.Aff("navskidS", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); }
                                        return false;
                                    }
                                    else GestionnaireProcedures.__BB_OBFUSCATOR_75();
                                    // Unlike the group above, the closed-window path here returns
                                    // true while the open-window path returns false.
                                    return true;
                                }
                            case "toweraccess":
                            case "aelita":
                            case " (inNavskid!)":
                            case "3D factory elevator has reached destination! : ":
                                {
                                    if (builder.IsOpen())
                                    {
                                        // This group needs exactly three tokens (name, keyword,
                                        // value) to apply the value. Other counts show the hint.
                                        if (cmdValues.Length == 3) { builder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "LoadingScene"); }
                                        else { MSG.Aff("skid OnTowerFullyDeactivated ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                                        return false;
                                    }
                                    else GestionnaireProcedures.__BB_OBFUSCATOR_4();
                                    return true;
                                }
                            case "player":
                            case "mustBeCreatedSeparately":
                            case "[":
                            case "sparrowhawk":
                            case "damaged":
                                {
                                    if (builder.IsOpen(false))
                                    {
                                        if (cmdValues.Length == 8)
                                        {
                                            builder.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.structure, cutValeur1, " X");
                                        }
                                        else MSG.__BB_OBFUSCATOR_59(" 10 & 180 ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        return false;

                                    }
                                    else GestionnaireProcedures.__BB_OBFUSCATOR_35();
                                    return true;
                                }

                            case "as sector tower might not been postioned if skid not yet inside sector, we recall the directTeleport a second time":
                            case "\n":
                            case "frontCover":
                            case "buildParametersSaved":
                            case "signal":
                            case "OnMazeOpenEvent":
                            case "Sequences/PoiWakingUp":
                                {
                                    if (builder.IsOpen())
                                    {
                                        // The token count and cutValeur1 go to the Unity console
                                        // before the count check, so the line is logged even when
                                        // the hint is shown.
                                        UnityEngine.Debug.Log("\n<size=90%>" + cmdValues.Length + "onMemoryBtnClick cannot display LW, shouldn't be visible in the first place if there's no LW" + cutValeur1);
                                        // The value is applied only with three tokens (name,
                                        // keyword, value). Any other length shows the orange hint.
                                        if (cmdValues.Length == 3)
                                        {
                                            builder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.structure, cutValeur1, "");
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_59("skidModuleBoostStop", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);

                                        }

                                        return false;
                                    }
                                    else GestionnaireProcedures.__BB_OBFUSCATOR_69();
                                    return true;
                                }

                            case "Update3D ":
                            case "open":
                            case "meduse":
                            case "battle guide repéré n'ayant plus de guide, mais étant encore engagé, on le delete":
                            case "memoryCacheXlost":
                            case "' (eventCaller=":
                            case "alreadyMaxGlyphsAdded":
                            case "sector5anomaly":
                            case "uploadingStructuredFd":
                            case " setStatus ":
                            case "_EmissionMap":
                                {
                                    if (builder.IsOpen(false))
                                    {
                                        // Five tokens are required here. This is the only group in
                                        // the first switch that passes cutValeur2 as well as
                                        // cutValeur1, both under buildCode. Every path in it
                                        // returns false.
                                        if (cmdValues.Length == 5)
                                        {
                                            // Both values are logged with the five-token call,
                                            // before they reach the builder.
                                            Debug.Log("\n" + cutValeur1 + "incorrectValue" + cutValeur2);
                                            builder.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                                        }
                                        else { MSG.__BB_OBFUSCATOR_17("AWAKE menubase ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); }
                                        return false;
                                    }
                                    else GestionnaireProcedures.__BB_OBFUSCATOR_75();
                                    return false;
                                }
                        }
                    }
                    // This is reached only when the first switch did not return. cutDebut must
                    // equal one of these two strings; otherwise the call ends with true.
                    if (cutDebut == "SwitchPupitreCam of pupitreType '" || cutDebut == "_BaseColor")
                    {
                        // This story check comes before every token check. While it holds, even
                        // the bare one-token command only raises the ddlReady bubble and returns
                        // false.
                        if (StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.puppONP).__BB_OBFUSCATOR_76())
                        {
                            BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.ddlReady, "", "virtV");
                            return false;
                        }

                        // A single token toggles the program through ExecuteOrClose, with no
                        // open-window check, and returns false.
                        if (cmdValues.Length == 1)
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                            return false;
                        }

                        if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen()) { GestionnaireProcedures.__BB_OBFUSCATOR_66(); }
                        else
                        {
                            // OnCmd_MinMax sees the keyword and the token count first. If it
                            // returns true, the seven-token switch is never reached, so a keyword
                            // it accepts is never handled below.
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }
                            // Only exactly seven tokens reach the switch. Any other count that
                            // OnCmd_MinMax did not take ends with true and no action.
                            if (cmdValues.Length == 7)
                            {
                                UnityEngine.Debug.Log("bounds");

                                switch (cutValeur0)
                                {
                                    case "antshrike":
                                    case "alreadyChangingMode":
                                    case "OnKnockingDoor_FadeInCompleted on ":
                                    case "tourZoneVirt":
                                    case "Mdemater":
                                        { ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_35(); return true; }
                                    case "Fx_TowerAnalyzedOff_Prefab":
                                    case "#2B72B4":
                                        {
                                            // Passes the maze manager's translated name under
                                            // energy. If latestBuildModified equals
                                            // VarG.garageSkid, a second call also applies
                                            // mazeManager.buildCode under bipolarCrd.
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.energy, "", "virtualBuilder_Sim");
                                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid) { ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "phoneBlock_"); }
                                            return true;
                                        }
                                    case "Pause_AndRealWorldCanvas":
                                    case "cannot find lookAt component on characterModel":
                                    case "Space":
                                    case "indispo":
                                    {
                                            // The builder is fetched into a local here, but the
                                            // call returns true like the neighbouring cases.
                                            PrgVirtualBuilder simBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
                                            simBuilder.__BB_OBFUSCATOR_58();
                                            return true;
                                        }
                                    case "cd_supersonar":
                                        { ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_8(); return true; }
                                    case "erreurCoord":
                                        { ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop(); return false; }
                                    case "Open":
                                        {
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe(); return true; }
                                    default:
                                        // "_LoaderPos" breaks out and the method ends with true.
                                        // Any other unmatched keyword goes to one of two builder
                                        // methods and returns false.
                                        if (cutValeur0 != "_LoaderPos")
                                        {
                                            if (cutValeur0.Contains("e") && !cutValeur0.Contains("M")
                                                && !cutValeur0.Contains("noDataToRetrieve"))
                                            { ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(cutValeur0, VirtualBuildValue.energy, "MenuScene", "orange_1"); }
                                            else ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(cutValeur0, VirtualBuildValue.energy, "isTurning", "noTowerSelected");
                                            return false;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            else return false;
            // Shared exit for several cases: the builder is not installed, cutDebut matched
            // neither string, the window was closed on the second path, the token count was not
            // seven, or the keyword was "_LoaderPos".
            return true;
        }

    }

}
