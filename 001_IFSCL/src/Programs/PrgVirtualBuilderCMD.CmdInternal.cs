/*
 * Dispatches one split console command to the virtual builder program and returns a bool to its
 * caller. Any OS other than win10 returns true straight away, and a builder that is not installed
 * returns false. After that, a command head that names a buildable uses its first argument to
 * select a case group. Each group checks whether the builder window is open and whether the token
 * count is exact, then calls a builder handler or shows a colored message. If that switch does not
 * return, two fixed heads run a second chain on the same builder instance: a story flag check,
 * toggling, min/max handling, and then a switch on the first argument.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Each branch below picks its own true or false, and branches that look alike often return
        /// different values, so keep the returned value when editing a branch. cutDebut is matched
        /// as the command head and cutValeur0 as the first argument. cutValeur1 and cutValeur2 are
        /// passed on unchanged to the builder handlers.
        /// </summary>
        public static bool CMD_INTERNAL(
            string[] cmdValues,
            string cutDebut,
            string cutValeur0,
            string cutValeur1,
            string cutValeur2,
            bool cutValeur0_isINT,
            bool cutValeur1_isINT,
            bool cutValeur2_isINT,
            bool cutValeur3_isINT,
            int cutValeurX0,
            int cutValeurX1,
            int cutValeurX2,
            int cutValeurX3
        )
        {
            // This gate comes before the builder lookup, so on any other OS nothing below runs and
            // the result is true, not false.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.win10)
            {
                return true;
            }
            // This local is used only by the first switch. The second section calls
            // ProgramsF.GetA_SC again before each use instead of reusing it.
            PrgVirtualBuilder building = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // An uninstalled builder ends the command with false and shows no error message here,
            // unlike the closed-window paths below.
            if (!building.installed)
            {
                return false;
            }
            // Both conditions must hold to enter the first switch. When the lookup gives null, or
            // cutValeur0 matches no case label, control continues to the head check further down
            // rather than returning.
            if (
                VirtualBuild.GetBuildableByName(cutDebut) != null
                && cmdValues.Length >= 0
            )
            {
                // Every group follows the same pattern: an IsOpen test (with true or false as its
                // argument, depending on the group), then an exact cmdValues.Length test, then
                // either a builder call or MSG.Aff. Each group's open and closed paths return
                // fixed values that differ from group to group.
                switch (cutValeur0)
                {
                    case ")'":
                    case "":
                    case " by IA of action ":
                        // Unlike the other groups, this one never checks the token count. An open
                        // window is closed with CloseWin(false) and the result is true. A closed
                        // window reports an error and returns false.
                        if (building.IsOpen(true))
                        {
                            building.CloseWin(false);
                            return true;
                        }
                        GestionnaireProcedures.ErrorNotOpenToClose();
                        return false;
                    case "_NoiseAmount":
                    case "failed":
                    case "other":
                    case "Forward":
                        if (building.IsOpen(false))
                        {
                            // Only exactly 8 tokens reach OnCmd_Label. For example, 7 tokens shows
                            // the yellow message instead. The group returns false in both cases,
                            // and also when the window is closed.
                            if (cmdValues.Length == 8)
                            {
                                building.OnCmd_Label(
                                    cutDebut,
                                    VirtualBuildValue.bipolarCrd,
                                    cutValeur1,
                                    "block"
                                );
                            }
                            else
                            {
                                MSG.Aff(
                                    "controlLeft",
                                    Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.yellow
                                );
                            }

                            return false;
                        }
                        GestionnaireProcedures.ErrorProgramNotOpen();
                        return false;
                    case "RAZcombat":
                    case "systemic":
                    case " ":
                    case "_EmissionColor":
                        if (building.IsOpen(false))
                        {
                            // This group needs exactly 2 tokens for OnCmd_Value on wayTowerAccess.
                            // It returns true on every path, including the closed-window error.
                            if (cmdValues.Length == 2)
                            {
                                building.OnCmd_Value(
                                    cutDebut,
                                    VirtualBuildValue.wayTowerAccess,
                                    cutValeur1,
                                    "fermetureIndispo"
                                );
                            }
                            else
                            {
                                MSG.Aff(
                                    "",
                                    Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.blue
                                );
                            }
                            return true;
                        }
                        GestionnaireProcedures.ErrorAccessUnavailable();
                        return true;
                    case "\nChemical Memory Saving Configuration enabled":
                    case " écarte arrivée, il tombe au même endroit que ":
                    case "E":
                    case "confirmDevirt of ":
                    case "DIFFVIRT ANNULATION - protocolsChanged":
                        if (building.IsOpen(false))
                        {
                            // This group needs exactly 8 tokens for OnCmd_Action on
                            // skidbladnirCommand. Like the previous group, it returns true whether
                            // the call runs, the red message shows, or the window is closed.
                            if (cmdValues.Length == 8)
                            {
                                building.OnCmd_Action(
                                    cutDebut,
                                    VirtualBuildValue.skidbladnirCommand,
                                    cutValeur1,
                                    "CreateMonsters_TYPE2"
                                );
                            }
                            else
                            {
                                MSG.Aff(
                                    "buttonquail",
                                    Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.red
                                );
                            }
                            return true;
                        }
                        GestionnaireProcedures.ErrorCommandUnavailable();
                        return true;
                    case ".":
                    case "{0:00}":
                    case "IFSCL.Programs.Actions":
                    case "spiderQueen2D":
                    case "error on ":
                    case "/api/userreporting":
                        // This group tests IsOpen(true) rather than IsOpen(false) and needs
                        // exactly one token. It returns true while the window is open and false
                        // after the closed-window error.
                        if (building.IsOpen(true))
                        {
                            if (cmdValues.Length == 1)
                            {
                                building.OnCmd_Label(
                                    cutDebut,
                                    VirtualBuildValue.wayTowerRoad,
                                    cutValeur1,
                                    "reseau.isCreated "
                                );
                            }
                            else
                            {
                                MSG.Aff(
                                    "carthage",
                                    Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.grey
                                );
                            }
                            return true;
                        }
                        GestionnaireProcedures.ErrorValueUnavailable();
                        return false;
                    case " to apply":
                    case "TeleportOutCable part 1":
                    case "clothesFuture":
                    case "alreadyMaxGlyphsAdded":
                    case "playableDirector.playableAsset is null, can't get fullName":
                    case "crbTXT_end":
                    case " | useCutscenePlayer = ":
                    case ":":
                        if (building.IsOpen(false))
                        {
                            // The log line records the token count and cutValeur1 before the count
                            // is checked, so it is written even when the count is wrong.
                            Debug.Log(
                                "no login found, playing first boot"
                                + cmdValues.Length
                                + "UNKNOWN DATA"
                                + cutValeur1
                            );
                            // Six tokens send cutValeur1 to OnCmd_Value on the energy value. This
                            // group returns false on all of its paths.
                            if (cmdValues.Length == 6)
                            {
                                building.OnCmd_Value(
                                    cutDebut,
                                    VirtualBuildValue.energy,
                                    cutValeur1,
                                    "tps"
                                );
                            }
                            else
                            {
                                MSG.Aff(
                                    "EnableRtsCamera STATUS = ",
                                    Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.grey
                                );
                            }
                            return false;
                        }
                        GestionnaireProcedures.ErrorValueUnavailable();
                        return false;
                    case "workSession":
                    case "</size>\n ":
                    case "IsInsideElevator: ":
                    case "560":
                    case "RightShift":
                    case "SETSEADRIVER ":
                    case "needletail":
                    case "_":
                    case "0000":
                    case "%":
                        // This group tests IsOpen(true). When the window is open it returns false,
                        // and when it is closed it shows the not-open error but returns true.
                        if (building.IsOpen(true))
                        {
                            // With exactly one token, both cutValeur1 and cutValeur2 are logged
                            // and then submitted together through TrySubmitValue on bipolarCrd.
                            if (cmdValues.Length == 1)
                            {
                                Debug.Log(
                                    "SPV_" + cutValeur1 + " " + cutValeur2
                                );
                                building.TrySubmitValue(
                                    cutDebut,
                                    VirtualBuildValue.bipolarCrd,
                                    cutValeur1,
                                    cutValeur2
                                );
                            }
                            else
                            {
                                MSG.Aff(
                                    "_",
                                    Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.green
                                );
                            }
                            return false;
                        }
                        GestionnaireProcedures.ErrorProgramNotOpen();
                        return true;
                }
            }

            // Reached only when the first switch did not return. These two heads are checked by
            // exact string equality, not by the buildable lookup.
            if (
                cutDebut == "calculationInProgress" || cutDebut == "_MaskTex"
            )
            {
                // When this story constant is set, the command is blocked before the builder is
                // touched. A thought bubble is shown and the result is false, even with no
                // arguments.
                if (
                    StoryConstantList
                        .GetA(
                        StoryConstantType
                                .command_ChangeLanguage
                        )
                        .GetA()
                )
                {
                    BubbleThoughtManager.ShowThought(
                        BubbleT
                            .exclam
                            ,
                        "RAZbyFENLEREN_step04",
                        "OnClassExchangeGraphStart"
                    );
                    return false;
                }
                // No tokens at all means ExecuteOrClose on the builder. The window does not need
                // to be open for this path.
                if (cmdValues.Length == 0)
                {
                    ProgramsF
                        .GetA_SC<PrgVirtualBuilder>()
                        .ExecuteOrClose();
                    return false;
                }
                // Every path past this point needs the window open. A closed window reports the
                // not-open error and returns false.
                if (
                    !ProgramsF
                        .GetA_SC<PrgVirtualBuilder>()
                        .IsOpen(false)
                )
                {
                    GestionnaireProcedures.ErrorProgramNotOpen();
                    return false;
                }
                // OnCmd_MinMax gets the first chance at the argument and token count. If it
                // returns true it has taken the command, and the method returns false without
                // reaching the switch.
                if (
                    ProgramsF
                        .GetA_SC<PrgVirtualBuilder>()
                        .OnCmd_MinMax(cutValeur0, cmdValues.Length)
                    == true
                )
                {
                    return false;
                }
                else
                {
                    // Only a count of exactly 6 reaches the argument switch. For example, 5 or 7
                    // tokens skip everything below and end at the final false.
                    if (cmdValues.Length == 6)
                    {
                        Debug.Log("Init");
                        // Several labels share the same body. Five call RestoreBuildParameters and
                        // return false. Two submit a seaLevel value and return true. Four call
                        // CurrentBuildExecution and return false. Three single labels call other
                        // builder methods.
                        switch (cutValeur0)
                        {
                            case "diaryf":
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .RestoreBuildParameters();
                                return false;
                            case " // ":
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .RestoreBuildParameters();
                                return false;
                            case "camaroptera":
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .RestoreBuildParameters();
                                return false;
                            case "pt":
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .RestoreBuildParameters();
                                return false;
                            case "none":
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .RestoreBuildParameters();
                                return false;
                            case "HoldingCase":
                                // The value goes to the build named by the maze manager's
                                // translated name. The latestBuildModified comparison runs after
                                // this call, so it sees whatever that field holds once the
                                // submission has finished.
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .TrySubmitValue(
                                        VarG.scLyoko.mazeManager.GetTranslatedName(),
                                        VirtualBuildValue
                                            .seaLevel,
                                        "nighthawk",
                                        "OnEndDynamicTalk [ chair = "
                                    );
                                // Only when the latest modified build is VarG.garageSkid does a
                                // follow-up OnCmd_Action also send the maze manager's buildCode
                                // under bipolarCrd.
                                if (
                                    ProgramsF
                                        .GetA_SC<PrgVirtualBuilder>()
                                        .latestBuildModified
                                    == VarG.garageSkid
                                )
                                {
                                    ProgramsF
                                        .GetA_SC<PrgVirtualBuilder>()
                                        .OnCmd_Action(
                                            VarG
                                                .scLyoko
                                                .mazeManager
                                                .GetTranslatedName(),
                                            VirtualBuildValue
                                                .bipolarCrd,
                                            VarG
                                                .scLyoko
                                                .mazeManager
                                                .buildCode,
                                            "sMapWorld_InDestruction"
                                        );
                                }
                                return true;
                            case " cannot be found":
                                // This is the same sequence as the previous label: a seaLevel
                                // submission, then the conditional bipolarCrd action for the
                                // garageSkid build. It also returns true.
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .TrySubmitValue(
                                        VarG.scLyoko.mazeManager.GetTranslatedName(),
                                        VirtualBuildValue
                                            .seaLevel,
                                        "nighthawk",
                                        "OnEndDynamicTalk [ chair = "
                                    );
                                if (
                                    ProgramsF
                                        .GetA_SC<PrgVirtualBuilder>()
                                        .latestBuildModified
                                    == VarG.garageSkid
                                )
                                {
                                    ProgramsF
                                        .GetA_SC<PrgVirtualBuilder>()
                                        .OnCmd_Action(
                                            VarG
                                                .scLyoko
                                                .mazeManager
                                                .GetTranslatedName(),
                                            VirtualBuildValue
                                                .bipolarCrd,
                                            VarG
                                                .scLyoko
                                                .mazeManager
                                                .buildCode,
                                            "sMapWorld_InDestruction"
                                        );
                                }
                                return true;
                            case "1":
                                // CurrentBuildExecution takes no arguments. The four labels
                                // leading to it behave the same, so the first argument only
                                // selects the path.
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .CurrentBuildExecution();
                                return false;
                            case "PRE_LOAD - LocationsProperties":
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .CurrentBuildExecution();
                                return false;
                            case "":
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .CurrentBuildExecution();
                                return false;
                            case "While trying to get chapterScene ":
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .CurrentBuildExecution();
                                return false;
                            case "call/":
                                // This label lists logged-in users through the builder and returns
                                // true, unlike the neighbouring execution labels.
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .ListUserLoggedInDB();
                                return true;
                            case "langage ":
                                // OnCmd_Stop returns false here, while the OnCmd_Exe label just
                                // below returns true.
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .OnCmd_Stop();
                                return false;
                            case " ":
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .OnCmd_Exe();
                                return true;
                        }
                        // An unmatched, non-empty first argument is treated as a build name and
                        // passed on as the first parameter of either OnCmd_Value or
                        // OnCmd_CropSeparator. Both paths return true.
                        if (cutValeur0 != "")
                        {
                            // The test requires one substring and excludes two others. For
                            // example, an argument containing "holosocle_open" alone goes to
                            // OnCmd_Value on structure, but if it also contains "MuseumRenovation"
                            // it goes to OnCmd_CropSeparator on buildCode.
                            if (
                                cutValeur0.Contains("holosocle_open")
                                && !cutValeur0.Contains("MuseumRenovation")
                                && !cutValeur0.Contains(
                                    "Offer adds "
                                )
                            )
                            {
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .OnCmd_Value(
                                        cutValeur0,
                                        VirtualBuildValue.structure
                                        ,
                                        "set closest to NULL",
                                        "\n"
                                    );
                            }
                            else
                            {
                                ProgramsF
                                    .GetA_SC<PrgVirtualBuilder>()
                                    .OnCmd_CropSeparator(
                                        cutValeur0,
                                        VirtualBuildValue.buildCode
                                        ,
                                        ">",
                                        " onXanafie | carthageProfile.pos "
                                    );
                            }
                            return true;
                        }
                    }
                }
            }
            // This is the result for heads that match nothing, for a token count other than 6 in
            // the second section, and for any other argument that reaches here without returning.
            return false;
        }
    }
}
