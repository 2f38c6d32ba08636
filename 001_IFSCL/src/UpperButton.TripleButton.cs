/*
 * Eight handlers each read the name of the GameObject they sit on and act only when that name
 * matches one of their case labels. Handlers 1, 2, 6, 7 and 8 fill the TXT label: with a fixed
 * string, with one of the F4–F12 command strings in VarG.fkeys, or with a string that depends on
 * VarG.gameMode. Handlers 3, 4 and 5 perform actions instead. These actions are a mode-gated
 * popup, a scene change, a full-screen toggle, running PrgWeb, opening or closing PrgTerminal, or
 * sending an F-key command to PrgTerminal. No state is kept between calls; every value is read
 * from the globals at the moment a handler runs.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using IFSCL.UI;
using IFSCL.Programs;

namespace IFSCL
{
    public partial class UpperButton : MonoBehaviour
    {
        /// <summary>
        /// Sets the label text from the object's name, so one handler can serve a whole row of
        /// buttons that differ only by name. The F-key strings are copied at call time. If a
        /// binding in VarG.fkeys changes later, the label keeps the old text until this handler
        /// runs again.
        /// </summary>
        public void __Call_TripleButton2()
        {
            // Matching is exact and case-sensitive on the full name. A name that differs by a
            // trailing space or letter case falls to default.
            switch (base.gameObject.name)
            {
                // The default label's position first in the switch has no effect on matching. Any
                // unmatched name returns here and leaves TXT untouched.
                default:
                    return;
                case "hawk-eagle":
                    // This case writes a fixed literal rather than an F-key binding.
                    TXT.text = "netcontrol";
                    return;
                case "shouldn't install remoted program (":
                    // Names map to F4 through F12 in order. For example, an object named "odd"
                    // gets whatever VarG.fkeys.F12command holds when this runs.
                    TXT.text = VarG.fkeys.F4command;
                    return;
                case "increaseCalculationPower":
                    TXT.text = VarG.fkeys.F5command;
                    return;
                case "/":
                    TXT.text = VarG.fkeys.F6command;
                    return;
                case "Shaders/Dissolve/SpriteColorDissolveBorderColorMultiply":
                    TXT.text = VarG.fkeys.F7command;
                    return;
                case "terrainSurvol":
                    TXT.text = VarG.fkeys.F8command;
                    return;
                case "potdecolle":
                    TXT.text = VarG.fkeys.F9command;
                    return;
                case "isResearching TO false":
                    TXT.text = VarG.fkeys.F10command;
                    return;
                case "awake realPlayer":
                    TXT.text = VarG.fkeys.F11command;
                    return;
                case "odd":
                    TXT.text = VarG.fkeys.F12command;
                    return;
                // The only case whose text depends on the game mode. In Custom mode it shows the
                // literal. In any other mode it shows the result of MSG.GetWord for the key
                // "navskidP".
                case "END RepairModulesLoop":
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        TXT.text = "call/CallTuto>>";
                    }
                    else
                    {
                        TXT.text = MSG.GetWord("navskidP");
                    }

                    // This break and the returns above both leave the method, because nothing
                    // follows the switch.
                    break;
            }
        }

        /// <summary>
        /// Runs an action chosen by the object's name instead of setting text. Each program case
        /// calls ProgramsF.GetA_SC again and does not keep the result, so the instance used is
        /// whatever that lookup returns at click time.
        /// </summary>
        public void __Call_TripleButton5()
        {
            // An unmatched name falls to default and does nothing.
            switch (base.gameObject.name)
            {
                default:
                    return;
                case "ms":
                    {
                        // The popup appears only outside Custom mode. In Custom mode this case
                        // does nothing.
                        if (VarG.gameMode != GameMode.Custom)
                        {
                            // Only the first callback is given; the null is passed in the next
                            // callback slot. The callback ignores its argument and navigates to
                            // the world map, so nothing moves until the popup invokes it.
                            PopupManager.DisplayYesNo(TypePopup.customMode, " - ", _ =>
                            {
                                GameSceneTime.NavigateToWorldMap();
                            }, null, LocationProperty.Default);
                        }

                        break;
                    }
                case "clef":
                    // Loads the scene directly, with no popup or mode check, passing false.
                    GameSceneTime.LoadSellitemsSceneByCall(false);
                    break;
                case "cannotSaveWhileAlertsLeft":
                    // Flips the current full-screen state, so two clicks return the window to
                    // where it started.
                    Screen.fullScreen = !Screen.fullScreen;
                    break;
                case "_":
                    {
                        // PrgWeb is run with both flags true here. The handlers in TripleButton3
                        // and TripleButton4 pass (false, false) and (false, true).
                        var prg = ProgramsF.GetA_SC<PrgWeb>();
                        prg.Execution(true, true);
                        break;
                    }
                case " ":
                    {
                        // Toggles the terminal through ExecuteOrClose instead of opening it
                        // unconditionally.
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.ExecuteOrClose();
                        break;
                    }
                case " TournerCarteFaceCachee | _direct = ":
                    {
                        // The remaining cases send one bound F-key command each to the terminal,
                        // from F4 through F12. The string is read from VarG.fkeys at click time,
                        // so a rebinding takes effect on the next click.
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.CallFShortcut(VarG.fkeys.F4command);
                        break;
                    }
                case "transfimpo":
                    {
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.CallFShortcut(VarG.fkeys.F5command);
                        break;
                    }
                case "paul_durand_TITLE_SCREEN":
                    {
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.CallFShortcut(VarG.fkeys.F6command);
                        break;
                    }
                case " = <color=white>":
                    {
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.CallFShortcut(VarG.fkeys.F7command);
                        break;
                    }
                case "xanaFirstAwakening.currentValue: ":
                    {
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.CallFShortcut(VarG.fkeys.F8command);
                        break;
                    }
                case "":
                    {
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.CallFShortcut(VarG.fkeys.F9command);
                        break;
                    }
                case "publictransport":
                    {
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.CallFShortcut(VarG.fkeys.F10command);
                        break;
                    }
                case "VirtualShell ":
                    {
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.CallFShortcut(VarG.fkeys.F11command);
                        break;
                    }
                case "rampant":
                    {
                        var prg = ProgramsF.GetA_SC<PrgTerminal>();
                        prg.CallFShortcut(VarG.fkeys.F12command);
                        break;
                    }
            }
        }

        /// <summary>
        /// Has the same shape as TripleButton5, with different names, a Story-mode gate, a
        /// different scene call and different PrgWeb flags.
        /// </summary>
        public void __Call_TripleButton3()
        {
            switch (base.gameObject.name)
            {
                default:
                    return;
                case "TotalDEF_PlayerGuides ":
                    {
                        // Outside Story mode a confirmation popup is shown. In Story mode this
                        // case does nothing.
                        if (VarG.gameMode != GameMode.Story)
                        {
                            // The callback is an empty lambda. Confirming therefore triggers no
                            // follow-up from this code; only the popup itself is displayed.
                            PopupManager.DisplayConfirmation(TypePopup.useScanner, "classified", _ => { }, null, LocationProperty.Default);
                        }

                        break;
                    }
                case "kingbird":
                    // Loads the world map directly, passing false. The popup route in
                    // TripleButton5 instead calls GameSceneTime.NavigateToWorldMap.
                    GameSceneTime.LoadWorldMap(false);
                    break;
                case " ":
                    // Uses the fully qualified UnityEngine.Screen, which is the same property
                    // toggled in TripleButton5.
                    UnityEngine.Screen.fullScreen = !UnityEngine.Screen.fullScreen;
                    break;
                case "\n":
                    // PrgWeb runs with both flags false in this handler.
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgWeb>().Execution(false, false);
                    break;
                case "frigatebird":
                    // Opens or closes the terminal with the same call as TripleButton5.
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().ExecuteOrClose();
                    break;
                case "":
                    // The cases from here on send the F4 to F12 bindings in order. For example, a
                    // button named "MIRAGE" sends F12command.
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "Fx_RetrieveNavskid_Prefab":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "honeyeater":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "icInterface":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case "F":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "[X]":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case "Hide":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case "carthageTunnel_Close":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case "MIRAGE":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
            }
        }

        /// <summary>
        /// Sets the label text, in the same way as TripleButton2 but for another set of names.
        /// </summary>
        public void __Call_TripleButton1()
        {
            switch (base.gameObject.name)
            {
                default:
                    return;
                case "CutsceneManager is already playing cutscene '":
                    // This case writes a single space rather than an F-key binding.
                    TXT.text = " ";
                    return;
                case "pl":
                    // Maps F4 through F12 in order. For example, "Show" gets F12command and "pl"
                    // gets F4command.
                    TXT.text = VarG.fkeys.F4command;
                    return;
                case "autopilot":
                    TXT.text = VarG.fkeys.F5command;
                    return;
                case "PRE_LOAD - List GameBalanceList":
                    TXT.text = VarG.fkeys.F6command;
                    return;
                case "Cam_View1":
                    TXT.text = VarG.fkeys.F7command;
                    return;
                case "":
                    TXT.text = VarG.fkeys.F8command;
                    return;
                case "' already loaded":
                    TXT.text = VarG.fkeys.F9command;
                    return;
                case "cannot find container of displayable called ":
                    TXT.text = VarG.fkeys.F10command;
                    return;
                case "deja":
                    TXT.text = VarG.fkeys.F11command;
                    return;
                case "Show":
                    TXT.text = VarG.fkeys.F12command;
                    return;
                // The mode test here is for Tutorial. In Tutorial the label gets a newline
                // literal; in every other mode it gets the MSG.GetWord result for the given key.
                case "e":
                    if (VarG.gameMode == GameMode.Tutorial)
                    {
                        TXT.text = "\n";
                    }
                    else
                    {
                        TXT.text = MSG.GetWord("tentative de switch vers tour ");
                    }

                    break;
            }
        }

        /// <summary>
        /// Runs an action chosen by the object's name, mirroring TripleButton3 and TripleButton5
        /// with its own gate and scene call.
        /// </summary>
        public void __Call_TripleButton4()
        {
            switch (base.gameObject.name)
            {
                default:
                    return;
                case "":
                    {
                        // The message popup is shown only outside Custom mode.
                        if (VarG.gameMode != GameMode.Custom)
                        {
                            // This is the only popup in these handlers placed with
                            // LocationProperty.Center; the others use Default. Its callback does
                            // nothing.
                            PopupManager.DisplayMessage(TypePopup.importProfile, "shellNotConnected", _ => { }, null, LocationProperty.Center);
                        }

                        break;
                    }
                case "gameOver_vitality":
                    // Changes scene through GameSceneTime.ChangeScene with true, without any
                    // confirmation step.
                    GameSceneTime.ChangeScene(true);
                    break;
                case "red_":
                    // Toggles full screen, in the same way as the other action handlers.
                    UnityEngine.Screen.fullScreen = !UnityEngine.Screen.fullScreen;
                    break;
                case "LoadGameOptions: chargement saves... | fromSave = ":
                    // PrgWeb runs with the first flag false and the second true.
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgWeb>().Execution(false, true);
                    break;
                case "SetupReadyTime (hyperscan) - timeReady: ":
                    // Opens or closes the terminal.
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().ExecuteOrClose();
                    break;
                case "supersonar":
                    // Sends the F4 to F12 bindings to the terminal in case order. For example,
                    // "memoire" sends F12command.
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "secondes":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "_":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "cezanne":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case "TeleportOutCable part 2":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "movealong":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case " ":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case "SafeMusicGroup":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case "memoire":
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
            }
        }

        /// <summary>
        /// Sets the label text for another set of names, with a Sandbox-dependent case at the end.
        /// </summary>
        public void __Call_TripleButton6()
        {
            switch (base.gameObject.name)
            {
                default:
                    return;
                case "DisableImmediate":
                    // This case writes a fixed literal rather than an F-key binding.
                    TXT.text = "On termine la loc";
                    return;
                case "cubeReseau":
                    // Maps F4 through F12 in order. For example, "errorOnCombinedActivation" gets
                    // F12command.
                    TXT.text = VarG.fkeys.F4command;
                    return;
                case "anotherActionIsAlreadyInProgress":
                    TXT.text = VarG.fkeys.F5command;
                    return;
                case "":
                    TXT.text = VarG.fkeys.F6command;
                    return;
                case "parentGuide couldn't be found for grouping":
                    TXT.text = VarG.fkeys.F7command;
                    return;
                case "_ColorNewFresnel":
                    TXT.text = VarG.fkeys.F8command;
                    return;
                case "garage":
                    TXT.text = VarG.fkeys.F9command;
                    return;
                case " (":
                    TXT.text = VarG.fkeys.F10command;
                    return;
                case ".":
                    TXT.text = VarG.fkeys.F11command;
                    return;
                case "errorOnCombinedActivation":
                    TXT.text = VarG.fkeys.F12command;
                    return;
                case "this seaVehicle doesn't have energy profile":
                    // In Sandbox mode the label gets the literal; in any other mode it gets
                    // MSG.GetWord for key "BBOX".
                    if (VarG.gameMode == GameMode.Sandbox)
                    {
                        TXT.text = "rmap";
                    }
                    else
                    {
                        TXT.text = MSG.GetWord("BBOX");
                    }

                    break;
            }
        }

        /// <summary>
        /// Sets the label text for another set of names, with a Classic-dependent case at the end.
        /// </summary>
        public void __Call_TripleButton7()
        {
            switch (base.gameObject.name)
            {
                default:
                    return;
                case "Task_LOAD - List StoryDateREF":
                    // This case writes a fixed literal.
                    TXT.text = "voice";
                    return;
                case "mastercode":
                    // The names here map to F4–F8 and then F10–F12. No case in this handler reads
                    // F9command.
                    TXT.text = VarG.fkeys.F4command;
                    return;
                case "TestScene_RealPlayer":
                    TXT.text = VarG.fkeys.F5command;
                    return;
                case "[X]":
                    TXT.text = VarG.fkeys.F6command;
                    return;
                case "Ch":
                    TXT.text = VarG.fkeys.F7command;
                    return;
                case "tprotocols":
                    TXT.text = VarG.fkeys.F8command;
                    return;
                case "shortcut9":
                    // The object named "shortcut9" is given F10command, not F9command.
                    TXT.text = VarG.fkeys.F10command;
                    return;
                case "locConfig of loc ":
                    TXT.text = VarG.fkeys.F11command;
                    return;
                case "_":
                    TXT.text = VarG.fkeys.F12command;
                    return;
                case "Translated: rounding damages to ":
                    // In Classic mode the label shows the literal. In Custom, Story or any other
                    // mode it shows MSG.GetWord for key "supercomputer".
                    if (VarG.gameMode == GameMode.Classic)
                    {
                        TXT.text = "...";
                    }
                    else
                    {
                        TXT.text = MSG.GetWord("supercomputer");
                    }

                    break;
            }
        }

        /// <summary>
        /// Sets the label text for the last set of names, with a Custom-dependent case at the end.
        /// </summary>
        public void __Call_TripleButton8()
        {
            switch (base.gameObject.name)
            {
                default:
                    return;
                case "blocXanaControl":
                    // This case writes a fixed literal.
                    TXT.text = "waitingAgendaAnim";
                    return;
                case "allouer":
                    // Maps F4 through F12 in order. For example, "allouer" gets F4command and
                    // "dejaMater" gets F11command.
                    TXT.text = VarG.fkeys.F4command;
                    return;
                case "tour":
                    TXT.text = VarG.fkeys.F5command;
                    return;
                case "{0:00} / {1:00} / {2:0000}":
                    TXT.text = VarG.fkeys.F6command;
                    return;
                case "\nBuild ":
                    TXT.text = VarG.fkeys.F7command;
                    return;
                case ": ":
                    TXT.text = VarG.fkeys.F8command;
                    return;
                case "compilationAlreadyEnded":
                    TXT.text = VarG.fkeys.F9command;
                    return;
                case "try set graph : RecastGraphReplika":
                    TXT.text = VarG.fkeys.F10command;
                    return;
                case "dejaMater":
                    TXT.text = VarG.fkeys.F11command;
                    return;
                case ") allant attaquer ou attaquant le skid dans le garage donc on en créer":
                    TXT.text = VarG.fkeys.F12command;
                    return;
                case "--":
                    // In Custom mode the label shows the literal; otherwise it shows MSG.GetWord
                    // for the given key.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        TXT.text = " of scene (";
                    }
                    else
                    {
                        TXT.text = MSG.GetWord("COLORVARIATION2_RED");
                    }

                    break;
            }
        }
    }
}
