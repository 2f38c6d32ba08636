using IFSCL.RealWorld;
using UnityEngine;
using IFSCL.VirtualWorld;
/// <summary>
/// Managing the commands executing the properties of the virtual builder prg
/// </summary>
namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Determines which triggered command is altering the current virtual buildable - all passive builders are throwing here
        /// </summary>
        /// <param name="cmdValues">array of all values of the triggered command string. ex : "InteractionAction(this.object,"DoorToggle")" will yield 3 values</param>
        /// <param name="cutDebut">raw name of the buildable or activation inv. whatever, - the presence of cutDebut confirms the support of the procedure on the buildable</param>
        /// <param name="cutValeur0">raw values of the command in a more array accessible manner</param>
        /// <param name="cutValeur1">raw values of the command in a more array accessible manner</param>
        /// <param name="cutValeur2">raw values of the command in a more array accessible manner</param>
        /// <param name="cutValeur0_isINT">value behind cutValeur1 is an int </param>
        /// <param name="cutValeur1_isINT">value behind cutValeur2 is an int </param>
        /// <param name="cutValeur2_isINT">value behind cutValeur3 is an int </param>
        /// <param name="cutValeur3_isINT">value behind cutValeur4 is an int </param>
        /// <param name="cutValeurX0">value behind cutValeur1, converted to a int if its cutValeur0_isINT attribute was true</param>
        /// <param name="cutValeurX1">value behind cutValeur2, converted to a int if its cutValeur1_isINT attribute was true</param>
        /// <param name="cutValeurX2">value behind cutValeur3, converted to a int if its cutValeur2_isINT attribute was true</param>
        /// <param name="cutValeurX3">value behind cutValeur4, converted to a int if its cutValeur3_isINT attribute was true</param>
        /// <returns>true if the procedure was executed</returns>
        static public bool PrgVBAlterBuildable(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
    {                              
        // Outside the virtual OS nothing is done, yet true is still returned, so the caller sees
        // the command as handled.
        if (Pupitre.GetCurrentlyUsedOS() != OSTarget.VIRTUAL)
        {
            return true;
        }
        // The builder program is fetched once here. The sidebar section further down fetches it
        // again on every use.
        PrgVirtualBuilder builderPRG =  ProgramsF.GetA_SC<PrgVirtualBuilder>();
        // An uninstalled builder also yields true without running anything.
        if (!builderPRG.installed)
        {
            return true;
        }
        // The switch runs only when the name resolves to a known buildable and the command has at
        // least one value. Otherwise control falls through to the sidebar handling below.
        if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
        {
            switch (cutValeur0)
            {
                #region Switching between windows
                // Every case follows the same rule: with the window open it acts, and with it
                // closed it raises that case's alert instead. Within one switch, C# picks the
                // first case whose pattern matches.
                case "C" or "kadikeon_btn0" or " ":
                    if (builderPRG.IsOpen())
                    {
                        builderPRG.CloseWin(true);
                        return true;
                    }
                    else { GestionnaireProcedures.Alert_DISC(); return true; }

                // This branch returns false even when the search ran. Callers that test the result
                // will treat it differently from the true-returning branches.
                case "_BlueShiftX" or "pod not found" or "ReplikaFactorySwapIdle" or "screen":
                    if (builderPRG.IsOpen())
                    {
                        // The search needs exactly two values: the action and one argument in
                        // cutValeur1. Any other count only logs a message.
                        if (cmdValues.Length == 2)
                        {
                            builderPRG.RechercheConstructListValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "ImpoNavskidUndock");
                        }
                        else { MSG.Aff("couldn't find planningBar of _dayOfYear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); }

                        return false;
                    }
                    else { GestionnaireProcedures.Alert_YESNO_TOP(); return true; }
                case "CheckDataSource : has monitor with item -> display blue" or "[SUBJECT]" or "ost_usine" or "sps_dnaPortrait_" or "transferProtocols":
                    // This case and some below call IsOpen(true) rather than IsOpen(). Keep the
                    // flag as written when moving lines between cases.
                    if (builderPRG.IsOpen(true))
                    {
                        if (cmdValues.Length == 2)
                        {
                            builderPRG.RechercheConstructList(cutDebut, VirtualBuildValue.structure, cutValeur1, "");
                        }
                        else { MSG.AffMultiple("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); };

                        return true;
                    }
                    else { GestionnaireProcedures.Alert_PAYPASS(); return true; }
                case "Player.log" or "" or "|" or "printcrd":
                    if (builderPRG.IsOpen())
                    {
                        if (cmdValues.Length == 2)
                        {
                            builderPRG.RechercheConstructListBreak(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "commandsList");
                        }
                        else
                        { MSG.Aff("callToActionManager couldn't find Room of ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }

                        return true;
                    }
                    else { GestionnaireProcedures.Alert_PAYPASS(); return true; }
                case "antarctica" or " (" or "EnableRtsCamera STATUS = " or "yes" or "visual_unstableUnconscious" or "arms":
                    if (builderPRG.IsOpen(true))
                    {
                        if (cmdValues.Length == 2)
                        {
                            builderPRG.RechercheConstructListOfGO(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "</color>");
                        }
                        else { MSG.Aff(".json", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); }

                        return false;
                    }
                    else { GestionnaireProcedures.alert_2A2U(); return true; }

                case "superscan" or "rorkal" or "Shaders/Dissolve/SpriteColorDissolveBorderColorHardMix" or "SetSpeed at 1" or "modifv" or "_EmissionColor" or "taldalor":
                    if (builderPRG.IsOpen())
                    {
                        // The count and first argument are logged before the length check, so they
                        // appear even when the check fails.
                        Debug.Log("" + cmdValues.Length + "_" + cutValeur1);
                        // This group and the next require exactly six values, not two. A count of
                        // two logs a message here.
                        if (cmdValues.Length == 6)
                        {
                            builderPRG.RechercheConstructListValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "XX000");
                        }
                        else
                        { MSG.Aff("Memory.MonoUsedSizeInBytes", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                        return true;

                    }
                    else { GestionnaireProcedures.Alert_ENVYHOUSE_TOP(); return true; }
                case "_ColorNewFresnel" or "Hyperscan finished stop acceleration" or "etransf" or "save submits " or "SetToOn= " or "TODO 46X" or "cancelled" or "GetMaxChars() " or "\n" or "robancliffeEntered" or "Try Show MiniPopCard":
                    if (builderPRG.IsOpen(true))
                    {
                        if (cmdValues.Length == 6)
                        {
                            Debug.Log("1" + cutValeur1 + "" + cutValeur2);
                            // This is the only search that takes its last argument from the
                            // command itself (cutValeur2) instead of a fixed string.
                            builderPRG.RechercheConstructListBreak(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                        }
                        else { MSG.Aff("phoneJeremy", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); }

                        return false;
                    }
                    else { GestionnaireProcedures.Alert_EnvyHouseYARD(); return false; }
                #endregion
            }
        }
        #region Use builder to target stuff
        // Sidebar Drive entries are handled even when the buildable lookup above failed or the
        // switch produced no case.
        if (cutDebut == "disquette" || cutDebut == "[ICON_LOCPIN] ") //files on the sidebar Drive
        { 
            // While this story flag is set, every sidebar command is blocked and only a thought
            // bubble is shown.
            if(StoryConstantList.GetVar(StoryConstantType.Affiche_NavskidChannelScreen).GetBoolVar())
            {
                BubbleThoughtManager.ActivateBubbleTHOUGHT(BubbleT.xanaNotif, "reseau", "orange");
                return false;
            }
            // A single value toggles the tool through ExecuteOrClose. Any longer command needs the
            // window already open.
            if (cmdValues.Length == 1)
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                return false;
            }
            else if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen())
            {
                GestionnaireProcedures.Alert_WEBSERV();
                return false;
            }
            // When OnCmd_MinMax reports that it consumed the command, nothing else runs.
            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length)) { 
                return false;
            }
            // The block is entered with exactly one argument, and buffer takes its content from
            // cutValeur0 as passed in, not from cmdValues.
            if (cmdValues.Length == 2)
            {
                Debug.Log("unknown");
                string buffer = cutValeur0;
                switch (buffer)
                {
                    case "Nadir's Lyoko Interface, Oswin Brack " or "thanksName" or "" or " (inSkidbladnirCockpit!)" or "{0:00}:{1:00}":
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().AffAppelCrew();
                        return true;
                    case "bushtit" or "properties":
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().RechercheConstructListOfGO(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.structure, "web_", "");
                        // The second search runs only when the last modified build is the garage
                        // one, and it reuses the maze manager's own build code.
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RechercheConstructListValueBreak(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "cannot continue route to tower - it is not accessible anymore");
                        }
                        return true;
                    case "CANNOT find anybody to bring next to player" or "\n<line-indent=58>do i =, size(" or "gardien" or " targetAlternatifReached ":
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
                        return true;
                    // The three words share one case and are told apart inside it. Stop and
                    // DesaWay return false, while Exe returns true.
                    case "inhibDejaDesactives" or "ImpoXanatif" or "scan":
                        if (buffer == "inhibDejaDesactives")
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_DesaWay();
                            return false;
                        }
                        if (buffer == "ImpoXanatif")
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return false;
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return true;
                        }

                    default:
                        // This one value skips both actions and breaks out, so it ends at the
                        // final return true.
                        if (buffer != "adnOff")
                        {
                            // Values containing the key marker are submitted directly, but only
                            // when neither excluded text is present. Everything else is treated as
                            // a search term.
                            if (buffer.Contains("leftKey") && !buffer.Contains("indispo") && !buffer.Contains(" seconds ago</size>"))
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(buffer, VirtualBuildValue.wayTowerRoad, "{0:000000}", "");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().RechercheConstructListBreak(buffer, VirtualBuildValue.seaLevel, "_DissolveFresnel", "clothesSports");
                            }
                            return true;
                        }
                        break;
                }
            }
        }
        #endregion
        // Every path that does not return earlier reports true, including commands that matched
        // nothing.
        return true;
    }

    }

}
