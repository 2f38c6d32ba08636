/*
 * Routes one parsed console command to the virtual builder program and returns a bool, acting only
 * when the active console OS is Win_ARG. The first word picks the path. A buildable name enters a
 * switch on the second word, where each case group checks whether the builder window is open. It
 * then either changes the build through the builder component or runs a GestionnaireProcedures
 * handler. The words LeftShift and taldalor open, drive or close the builder instead. Throughout,
 * the argument count decides whether a change is applied or a message is printed through MSG.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine.UI;
using System;
using IFSCL.Programs;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Takes the full split command plus its pre-cut first word and following words; each
        /// branch below fixes its own return value.
        /// </summary>
        public static bool ParseCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // On any other OS the method returns true at once and changes no builder state.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Win_ARG)
            {
                return true;
            }
            // Fetched once and used by the buildable switch and most inner calls; the LeftShift
            // branch also requests the same type through GetA_SC at several points.
            PrgVirtualBuilder prgVirtualBuilderCompo = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // An uninstalled builder rejects every command, including the LeftShift/taldalor words
            // handled further down.
            if (!prgVirtualBuilderCompo.installed)
            {
                return false;
            }
            // Only a first word that names a buildable enters this switch. A buildable whose
            // second word matches no case falls through to the LeftShift/taldalor check below, where
            // it returns false.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
            {
                // The case groups differ in the flag passed to IsOpen, the exact argument count
                // they require, the builder value they change and the procedure that runs when the
                // window is not open.
                switch (cutValeur0)
                {
                    case "cartev.":
                    case "compilerSuccess":
                    case "sol non trouvé pour la virt par crd de ":
                        // When open, the window is closed and false is returned; otherwise the
                        // fast-results procedure runs and true is returned.
                        if (prgVirtualBuilderCompo.IsOpen(false))
                        {
                            prgVirtualBuilderCompo.CloseWin(true);
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.OnCommand_FastResults();
                        }
                        return true;
                    case "onSkidDemater: devirtualize LW that are on replikas or network":
                    case "Show":
                    case "VirtualCom3D":
                    case "Shaders/Shift/SpriteColorShiftLinear":
                        if (prgVirtualBuilderCompo.IsOpen(true))
                        {
                            // The identifier is added only when cmdValues is empty; with any
                            // element present, the current OS is printed in red instead. The open
                            // branch returns false either way, while the closed branch clears and
                            // returns true.
                            if (cmdValues.Length == 0)
                            {
                                prgVirtualBuilderCompo.AddIdentifier(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "VolumeMusique");
                            }
                            else
                            {
                                MSG.Aff(" origin = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.OnCommand_Clear();
                            return true;
                        }
                    case "% <<":
                    case "-":
                    case " not found":
                    case "energie":
                    case "par":
                        if (prgVirtualBuilderCompo.IsOpen(false))
                        {
                            // Same empty-array rule, here writing seaLevel. The open and closed
                            // paths both return false, the closed one after running the exit
                            // procedure.
                            if (cmdValues.Length == 0)
                            {
                                prgVirtualBuilderCompo.SetBuildValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, " on maze target");
                            }
                            else
                            {
                                MSG.AffMultiple("_BaseTex", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.OnCommand_Exit();
                        }
                        return false;
                    case "":
                    case "garage":
                    case "paragraphs found ":
                    case "CancelDNAOperations":
                        if (prgVirtualBuilderCompo.IsOpen(false))
                        {
                            // Mirrors the seaLevel group but for wayTowerAccess with a green
                            // message, and the outcome flips: true when the window is open, false
                            // after the build procedure when it is not.
                            if (cmdValues.Length == 0)
                            {
                                prgVirtualBuilderCompo.SetBuildValue(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "Memory.TotalReservedMemoryInBytes");
                            }
                            else
                            {
                                MSG.AffMultiple("clone", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.OnCommand_Build();
                        }
                        return false;
                    case "customMode":
                    case "Decypher TextDiaryFile: ":
                    case "<size=70%>":
                    case "execution virtualShell":
                    case "yellowlegs":
                    case "RTCam_":
                        if (prgVirtualBuilderCompo.IsOpen(true))
                        {
                            // Adds a wayTowerAccess command rather than setting a value; the open
                            // path returns true, and the closed path runs the custom procedure and
                            // returns false.
                            if (cmdValues.Length == 0)
                            {
                                prgVirtualBuilderCompo.AddCommand(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, " // ");
                            }
                            else
                            {
                                MSG.AffMultiple("createCodeRecap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.OnCommand_Custom();
                        }
                        return false;
                    case "</color>":
                    case "trying to energyze ":
                    case "territoireVmap":
                    case " [<color=white>":
                    case "<mspace=.47em>":
                    case "procedure":
                    case "hopperStateDisappear":
                    case "supersonar":
                        if (prgVirtualBuilderCompo.IsOpen(true))
                        {
                            // Logs the argument count and cutValeur1 before the count is checked,
                            // so the log appears even when the energy update is refused.
                            Debug.Log("shortcut11" + cmdValues.Length.ToString() + "'(" + cutValeur1);
                            // Exactly three elements are required; for example a two-element
                            // command reaches the red message instead. Both the open and closed
                            // outcomes of this group return true.
                            if (cmdValues.Length == 3)
                            {
                                prgVirtualBuilderCompo.SetBuildValue(cutDebut, VirtualBuildValue.energy, cutValeur1, "pitta");
                            }
                            else
                            {
                                MSG.AffMultiple("activTableauBleu", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.OnCommand_Energy();
                        }
                        return true;
                    case "e":
                    case "manta":
                    case "_ColorNew":
                    case "grackle":
                    case "Pouls":
                    case "playedUnit not yet set, fallback to normal TpsController":
                    case "indispo":
                    case "gestion du xanatifié":
                    case "cdBeingLoaded":
                    case "tutoTitle":
                    case " => needs lyokoConnexion":
                        if (prgVirtualBuilderCompo.IsOpen(true))
                        {
                            // Exactly eight elements are needed, and cutValeur2 becomes the last
                            // argument of SetBuildCode; a three-element command, for example, only
                            // prints the grey message. The open path returns false, and the closed
                            // path runs the map procedure and returns true.
                            if (cmdValues.Length == 8)
                            {
                                Debug.Log("unload scene links not yet supported" + cutValeur1 + "cartescann - OnOpenFinished for NULL LW" + cutValeur2);
                                prgVirtualBuilderCompo.SetBuildCode(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.AffMultiple("fd_securityBoot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.OnCommand_Map();
                        }
                        return true;
                }
            }
            // The comparison is exact and case-sensitive, so a differently cased word falls
            // through to the final return false.
            if (cutDebut == "LeftShift" || cutDebut == "taldalor")
            {
                // While the BIP_Code story part is entered, the command only shows a thought
                // bubble and returns true; none of the builder calls below run.
                if (StoryConstantList.GetStoryPart(StoryConstantType.BIP_Code).IsEntered())
                {
                    BubbleThoughtManager.ShowBubble(BubbleT.BIP0_First, "margin-left", "mspace");
                    return true;
                }
                else
                {
                    // This one-element check comes before the IsOpen test, so ExecuteOrClose is
                    // reached on a closed window too.
                    if (cmdValues.Length == 1)
                    {
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                        return true;
                    }
                    // With a count other than one and a closed window, the push procedure runs and
                    // false is returned.
                    if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                    {
                        GestionnaireProcedures.OnCmd_PushCMD();
                        return false;
                    }
                    // OnCmd_MinMax receives the second word and the count first; keyword handling
                    // continues only when it returns false.
                    if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        // Keyword handling needs exactly eight elements; any other count goes
                        // straight to the closing return false.
                        if (cmdValues.Length == 8)
                        {
                            Debug.Log("");
                            // Each case runs one builder action and returns at once; only the
                            // toggle and exe cases return true.
                            switch (cutValeur0)
                            {
                                case "I":
                                case " ":
                                case "endedTM":
                                case "jeremie":
                                case "popup_disappear":
                                    prgVirtualBuilderCompo.ToggleVisibleVE();
                                    return true;
                                case "open":
                                case "lyokog":
                                case "fr":
                                case "</color>\n<size=85%>":
                                    prgVirtualBuilderCompo.SimulateValues();
                                    return false;
                                case "block":
                                case "":
                                    // Adds the identify command under the maze manager's
                                    // translated name. The bipolar coordinate from the maze build
                                    // code is set only when the latest modified build is the
                                    // garage Skid.
                                    prgVirtualBuilderCompo.AddCommand(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.skidbladnirCommand, "identify", "The data must be evenly divisible by 4.");
                                    if (prgVirtualBuilderCompo.latestBuildModified == VarG.garageSkid)
                                    {
                                        prgVirtualBuilderCompo.SetBuildValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "Asset for ");
                                    }
                                    return false;
                                case "UNHIGHLIGHT tutorial category ":
                                    prgVirtualBuilderCompo.OnCmd_Exe();
                                    return true;
                                case "krabe":
                                    prgVirtualBuilderCompo.OnCmd_Stop();
                                    return false;
                                case "CLICK actionType - 1 - ":
                                    prgVirtualBuilderCompo.OnCmd_Apply();
                                    return false;
                            }
                            // A word matched by no case becomes an identifier, except
                            // DiveInSeaDelay, which takes no action and reaches the final return
                            // false.
                            if (cutValeur0 != "DiveInSeaDelay")
                            {
                                // The tests use substring matching. A word containing indispo but
                                // neither map nor exe becomes a wayTowerRoad identifier. A word
                                // containing indispo together with map goes to skidbladnirCommand,
                                // as does any word without indispo.
                                if (cutValeur0.Contains("indispo") && !cutValeur0.Contains("map") && !cutValeur0.Contains("exe"))
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().AddIdentifier(cutValeur0, VirtualBuildValue.wayTowerRoad, "returnKey", "customGameTooltips");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().AddIdentifier(cutValeur0, VirtualBuildValue.skidbladnirCommand, "SENTENCE ID : ", "es-ES");
                                }
                                return false;
                            }
                        }
                    }
                    // Reached when OnCmd_MinMax handled the word, when the count is not eight, or
                    // after DiveInSeaDelay.
                    return false;
                }
            }
            // Any first word that is neither a buildable name nor LeftShift/taldalor ends here with
            // false.
            return false;
        }
    }
}
