/*
 * Takes a console command aimed at the virtual builder program and returns a bool to the caller.
 * The code acts only while the Lyoko OS is in use, and only once the builder instance fetched
 * through ProgramsF is installed. When the leading token names a buildable, the first value is
 * matched against groups of keywords. Each group checks IsOpen and shows a GestionnaireProcedures
 * message if the window is closed. Otherwise it checks for an exact value count and either hands
 * cutValeur1 (plus cutValeur2 for build codes) to one of the builder's submit methods or prints a
 * message. Anything not handled there can still match the two builder command words; every other
 * path ends in false.
 */
using System.Linq;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        public static bool ProcessCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT,
            bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any other OS ends the handling here with true, before the builder is looked up.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko) return true;

            // All later steps act on this single instance, so the installed and open checks below
            // describe the same window that receives the submitted values.
            PrgVirtualBuilder builderA = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (!builderA.installed) return false;
            // The keyword groups apply only when cutDebut resolves to a buildable. If no case
            // matches, control drops to the builder-command test below rather than returning.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
            {
                switch (cutValeur0)
                {
                    // This group works as a close command: an open window is closed, a closed one
                    // gets the "not open" message, and both paths return true.
                    case "VolumeSfx":
                    case "link":
                    case "taldalor":
                        if (builderA.IsOpen(false))
                        {
                            builderA.CloseWin(false);
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_ouvert();
                        return true;

                    case "G":
                    case "[X]":
                    case "":
                    case "close":
                        if (builderA.IsOpen(true))
                        {
                            // Exactly five values are needed. For example, "close" with five
                            // values submits cutValeur1 as a bipolarCrd tagged "loadSave", while
                            // four values only print a yellow message; either way the result is
                            // true.
                            if (cmdValues.Length == 5)
                                builderA.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "loadSave");
                            else
                                MSG.Aff("dematerialiser", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init_load();
                        return false;

                    case "ContextualCutOff":
                    case "_MainTex":
                    case "\ndigital sea lvl: ":
                    case "D":
                    case "SNK_Agent":
                        if (builderA.IsOpen(true))
                        {
                            // Seven values are needed to submit immediately as wayTowerAccess.
                            // This group returns true whether or not the window is open.
                            if (cmdValues.Length == 7)
                                builderA.TrySubmitValueNow(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "/");
                            else
                                MSG.Aff(" SetWorld ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init_world();
                        return true;

                    case "systemic":
                    case "LOC_":
                    case "obj_parkEgouts_from_egouts":
                    case " already created, a duplicate spawn will cause issues":
                        if (builderA.IsOpen(true))
                        {
                            // A single value submits silently. Every path in this group, open or
                            // not, returns false.
                            if (cmdValues.Length == 1)
                                builderA.SubmitValueSilently(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "");
                            else
                                MSG.Aff("tmap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return false;
                        }
                        GestionnaireProcedures.Msg_pas_init_map();
                        return false;

                    case "stop":
                    case "navskidP":
                    case "_DissolveDistance":
                    case "rampant":
                    case "160":
                    case "  ":
                        if (builderA.IsOpen(false))
                        {
                            // Five values queue a skidbladnirCommand rather than submitting it at
                            // once. All paths return false.
                            if (cmdValues.Length == 5)
                                builderA.QueueSubmitValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "loadAutosave");
                            else
                                MSG.Aff("icPersoAnimOnScan", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                        GestionnaireProcedures.Msg_pas_init_skid();
                        return false;

                    case "StepContainerM_":
                    case "A":
                    case "rkHoverClick":
                    case "---":
                    case "alreadyCompiled":
                    case "delmas":
                    case " SetTimeTillReuse: 24":
                    case "b":
                        if (builderA.IsOpen(true))
                        {
                            // The log runs before the count check, so it records every attempt
                            // that reaches an open window, including ones with the wrong number of
                            // values.
                            Debug.Log("lgPerdu" + cmdValues.Length + "arrete d'harceler" + cutValeur1);
                            if (cmdValues.Length == 1)
                                builderA.TrySubmitValueNow(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "\nLOADING CONFIRMED");
                            else
                                MSG.Aff("(raz) vidageScanner ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            // An open window gives false here, whereas the closed-window path
                            // below gives true.
                            return false;
                        }
                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        return true;

                    case "Stick1_Y":
                    case "sparrow":
                    case " was transitioning ":
                    case "[YOUR NAME HERE]":
                    case "\n**** AUTHORIZATION GRANTED ******* ******* *******":
                    case "_ColorCurrentFresnel":
                    case "\n":
                    case "y":
                    case "noTime":
                    case "B":
                    case "close scanographe ":
                        if (builderA.IsOpen(false))
                        {
                            // This is the only group that forwards a second value; cutValeur1 and
                            // cutValeur2 both go to SubmitBuildValue under buildCode.
                            if (cmdValues.Length == 2)
                            {
                                Debug.Log("mainAxisLocked" + cutValeur1 + " " + cutValeur2);
                                builderA.SubmitBuildValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else
                                MSG.Aff("height", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                        GestionnaireProcedures.Msg_pas_init_build();
                        return true;
                }
            }

            // This block is reached by non-buildable names and by buildable names whose first
            // value matched no group.
            if (cutDebut == "no enough energy on recreating seaVehicle, there's an issue in save data loading" || cutDebut == " whereas not in Carthage")
            {
                // While the builderDisabled story constant is on, every builder command is refused
                // with a thought bubble, including the bare one with no values.
                if (StoryConstantList.GetConstant(StoryConstantType.builderDisabled).IsOn())
                {
                    BubbleThoughtManager.ShowThought(BubbleT.builderUnavailable, "", "cinemorphique_THE_BOMBASTIC_TALE_OF_IFSCL");
                    return false;
                }
                // A command with no values needs no open window; it goes straight to
                // ExecuteOrClose.
                if (cmdValues.Length == 0)
                {
                    builderA.ExecuteOrClose();
                    return false;
                }
                // From here on, every step needs the window open.
                if (!builderA.IsOpen(true))
                {
                    GestionnaireProcedures.Msg_pas_init_builder();
                    return true;
                }
                // OnCmd_MinMax receives the first value and the count. A true result means it
                // handled the command, and that result is returned as is.
                if (builderA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                // Only three-value commands reach the remaining dispatch; any other count falls
                // through to the final false.
                if (cmdValues.Length == 3)
                {
                    Debug.Log("profile");
                    switch (cutValeur0)
                    {
                        case "cannot find close tower on exiting pod, not even a destroyed one":
                        case "BitmapContent/Spritesheet/sps_scanPortraits":
                        case "sps_scanPortraits_":
                        case "_Color":
                        case "night":
                            builderA.OnCmd_Scan();
                            return true;

                        case "hasTowerReplikaAtkOnce = ":
                        case "mech2D":
                            // The submission targets the maze manager's translated name.
                            // latestBuildModified is read only after this call, so the queued
                            // bipolarCrd with the maze build code depends on the builder's state
                            // at that point.
                            builderA.TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.wayTowerAccess, "keyboardInput_Up", "line with NoIssue ");
                            if (builderA.latestBuildModified == VarG.garageSkid)
                            {
                                builderA.QueueSubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "started");
                            }
                            return false;

                        case "bristlefront":
                        case "SET TRUE | enm=":
                        case "</color>":
                        case "SAVEGAME LOAD STARTED":
                            builderA.OnCmd_Reload();
                            return false;

                        case "couldn't catch save story info":
                            builderA.OnCmd_Restore();
                            return false;

                        case "DESACTIVE tour":
                            builderA.OnCmd_Stop();
                            return false;

                        case "meduse":
                            builderA.OnCmd_Exe();
                            return false;
                    }

                    // "ResetAttackTime" skips both submissions and reaches the final false without
                    // doing anything.
                    if (cutValeur0 != "ResetAttackTime")
                    {
                        // For example, "sissidelmas" submits itself as wayTowerAccess, while
                        // "sissidelmas shutter" contains an excluded substring and goes to
                        // SubmitBuildValue as seaLevel instead.
                        if (cutValeur0.Contains("sissidelmas") && !cutValeur0.Contains("shutter") && !cutValeur0.Contains("{0:0}:{1:00}:<size=20>{2:00}</size>"))
                            builderA.TrySubmitValue(cutValeur0, VirtualBuildValue.wayTowerAccess, "manakin", "GetIn_Tower_Suite direct: ");
                        else
                            builderA.SubmitBuildValue(cutValeur0, VirtualBuildValue.seaLevel, "transmit", "digicode");
                        return false;
                    }
                }
            }
            // This is the result for unmatched builder command words, for non-three-value commands
            // after the open check, and for names that are neither buildables nor builder
            // commands.
            return false;
        }
    }
}
