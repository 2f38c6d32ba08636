/*
 * Each public method reads this GameObject's name and compares it against fixed strings to pick
 * one action. The press handlers do one of the following: show a popup that is limited by game
 * mode, change the game-scene time state, toggle fullscreen, run the web program, or send one of
 * the F4 to F12 command strings in VarG.fkeys to the terminal program's CallFShortcut. The two
 * update methods write a fixed literal, one of those same command strings, or an MSG word into
 * TXT.text. Nothing is stored between calls, so each call acts on the current name, game mode and
 * fkeys values.
 */
using UnityEngine;
using IFSCL.UI;
using IFSCL.Programs;

namespace IFSCL
{
    public partial class UpperButton : MonoBehaviour
    {
        /// <summary>
        /// The name must match exactly, and case matters; the first branch that matches runs and
        /// the rest are skipped. A name that matches nothing does nothing. For example, a button
        /// named "search" sends VarG.fkeys.F4command to the terminal, and one named "cd" sends
        /// F5command.
        /// </summary>
        public void HUD_F4()
        {
            // The name is read once, so every comparison in the chain tests the same value.
            string name = gameObject.name;
            if (name == "Task_LOAD - StoryDateREF COMPLETE: ")
            {
                // In GameMode.None this branch does nothing at all. In any other mode, an Error
                // popup is shown at the center, with OnF4Confirmed as its action and null for the
                // second action.
                if (VarG.gameMode != GameMode.None)
                {
                    PopupManager.Display(TypePopup.Error, "failed", new PopupManager.PopupAction(OnF4Confirmed), null, LocationProperty.Center);
                }
            }
            else if (name == "")
            {
                // Passing false turns pause and freeze off together. HUD_F1 and HUD_S4 instead
                // turn freeze or pause on one at a time.
                GameSceneTime.EnablePauseAndFreeze(false);
            }
            else if (name == "blocageInfo")
            {
                // This flips the current state instead of setting a fixed one, so a second press
                // of the same button restores the previous mode.
                Screen.fullScreen = !Screen.fullScreen;
            }
            else if (name == "vmapSkid")
            {
                // The two flags here are (false, true). HUD_S4 and HUD_F2 pass (true, false), and
                // HUD_F1 and HUD_F3 pass (false, false).
                ProgramsF.GetA_SC<PrgWeb>().Execution(false, true);
            }
            else if (name == "transfertprotocols")
            {
                // ExecuteOrClose takes no arguments, so the same press both opens and shuts the
                // terminal, depending on its own state.
                ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
            }
            else if (name == "search")
            {
                // The command string is read from VarG.fkeys at press time. If F4command is
                // reassigned, the next press sends the new text without any change here.
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
            }
            else if (name == "cd")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
            }
            else if (name == "vcam_FPS")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
            }
            else if (name == "couldn't find contractCarthage file for langage ")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
            }
            else if (name == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
            }
            else if (name == "decrease charactersBeingSpawned onDestroy")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
            }
            else if (name == "'")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
            }
            else if (name == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
            }
            else if (name == "showOverlay")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
            }
        }

        /// <summary>
        /// This does the same dispatch as HUD_F4, but as a string switch. Case labels must be
        /// distinct constants, so order does not matter, and the default case does nothing.
        /// </summary>
        public void HUD_S4()
        {
            switch (gameObject.name)
            {
                case "unknown":
                    // The popup is skipped only in Tutorial mode. In every other mode, a Warning
                    // popup is shown at the center with OnS4Confirmed as its action.
                    if (VarG.gameMode != GameMode.Tutorial)
                    {
                        PopupManager.Display(TypePopup.Warning, "classified", new PopupManager.PopupAction(OnS4Confirmed), null, LocationProperty.Center);
                    }
                    break;
                case "endDrag cancelled, still having left button pressed":
                    // Turns pause on without touching freeze.
                    GameSceneTime.EnablePause(true);
                    break;
                case "OnAllTowersFullyDeactivated":
                    Screen.fullScreen = !Screen.fullScreen;
                    break;
                case "":
                    // The web program runs with the flags (true, false), the same as in HUD_F2.
                    ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
                    break;
                case " - ":
                    // This press toggles the terminal through ExecuteOrClose, as in the other
                    // handlers.
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;
                case "Xana initiative, tenterais bien d'activer une tour":
                    // From here to the end of the switch, each case sends one fkeys command, from
                    // F4command through F12command in order.
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "EventResult <color=yellow>":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "Aim":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "Hide model":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case " (inSkidbladnirCockpit!)":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "activated":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case "<mspace=18>":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case "NIGHTMAP":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case "_content":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the button label from its name. If no branch matches, TXT.text keeps its previous
        /// value. The labels read the same VarG.fkeys fields that the press handlers send, so this
        /// must run again after fkeys changes for the labels to match.
        /// </summary>
        public void HUD_UpdateF4()
        {
            string name = gameObject.name;
            if (name == "plumeleteer")
            {
                // A fixed literal goes here instead of a command string.
                TXT.text = "glassesJeremy";
            }
            else if (name == "=")
            {
                // The following branches copy F4command through F12command in order, each one the
                // current value at the time of the call.
                TXT.text = VarG.fkeys.F4command;
            }
            else if (name == "deja")
            {
                TXT.text = VarG.fkeys.F5command;
            }
            else if (name == "player repositioned after cutscene: ")
            {
                TXT.text = VarG.fkeys.F6command;
            }
            else if (name == "noVirt")
            {
                TXT.text = VarG.fkeys.F7command;
            }
            else if (name == "PhoneHoverBipping")
            {
                TXT.text = VarG.fkeys.F8command;
            }
            else if (name == "")
            {
                TXT.text = VarG.fkeys.F9command;
            }
            else if (name == "hopper3D_sphere")
            {
                TXT.text = VarG.fkeys.F10command;
            }
            else if (name == "hasLW")
            {
                TXT.text = VarG.fkeys.F11command;
            }
            else if (name == "OnPlayerExit ")
            {
                TXT.text = VarG.fkeys.F12command;
            }
            else if (name == "")
            {
                // In kadic mode the label is cleared to an empty string. In any other mode it
                // shows the result of MSG.GetWord for a fixed key.
                if (VarG.gameMode == GameMode.kadic)
                {
                    TXT.text = "";
                }
                else
                {
                    TXT.text = MSG.GetWord("</c>");
                }
            }
        }

        /// <summary>
        /// This mirrors HUD_UpdateF4 with its own set of names. A name that matches nothing also
        /// leaves the text untouched here.
        /// </summary>
        public void HUD_UpdateS4()
        {
            string name = gameObject.name;
            if (name == "_FresnelColor")
            {
                // A fixed literal goes here instead of a command string.
                TXT.text = "aelita";
            }
            else if (name == "kadic")
            {
                // The following branches copy F4command through F12command in order.
                TXT.text = VarG.fkeys.F4command;
            }
            else if (name == "PHONEGUIDE/ PhoneGuides_ResizeUpAll")
            {
                TXT.text = VarG.fkeys.F5command;
            }
            else if (name == "_")
            {
                TXT.text = VarG.fkeys.F6command;
            }
            else if (name == "=> startX")
            {
                TXT.text = VarG.fkeys.F7command;
            }
            else if (name == "Invalid JSON string")
            {
                TXT.text = VarG.fkeys.F8command;
            }
            else if (name == "----")
            {
                TXT.text = VarG.fkeys.F9command;
            }
            else if (name == "[X]")
            {
                TXT.text = VarG.fkeys.F10command;
            }
            else if (name == "Speed")
            {
                TXT.text = VarG.fkeys.F11command;
            }
            else if (name == "geniusHelp")
            {
                TXT.text = VarG.fkeys.F12command;
            }
            else if (name == "_")
            {
                // Sandbox mode writes a fixed literal. Every other mode uses the MSG.GetWord
                // result for a fixed key.
                if (VarG.gameMode == GameMode.Sandbox)
                {
                    TXT.text = "_Interpolation";
                }
                else
                {
                    TXT.text = MSG.GetWord("PostProcessLayers");
                }
            }
        }

        /// <summary>
        /// This dispatches by name in the same way as HUD_F4. The first match wins, and a name that
        /// matches nothing has no effect.
        /// </summary>
        public void HUD_F1()
        {
            string name = gameObject.name;
            if (name == "slowdown")
            {
                // The popup is skipped only in Demo mode. This branch uses DisplayInfo with
                // TypePopup.Info at the center and OnF1Confirmed as its action.
                if (VarG.gameMode != GameMode.Demo)
                {
                    PopupManager.DisplayInfo(TypePopup.Info, ">>destruction territoire terminée ", new PopupManager.PopupAction(OnF1Confirmed), null, LocationProperty.Center);
                }
            }
            else if (name == ": ")
            {
                // Turns freeze on without touching pause.
                GameSceneTime.EnableFreeze(true);
            }
            else if (name == "")
            {
                // This flips fullscreen, so pressing twice returns it to the starting state.
                Screen.fullScreen = !Screen.fullScreen;
            }
            else if (name == "playerExited")
            {
                // The web program runs with both flags false, the same as in HUD_F3.
                ProgramsF.GetA_SC<PrgWeb>().Execution(false, false);
            }
            else if (name == "supersonar")
            {
                ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
            }
            else if (name == "reorder")
            {
                // The remaining branches send F4command through F12command in order.
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
            }
            else if (name == "TODO 48X add feedback on the window 'already done'")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
            }
            else if (name == "FxNoVirtanm")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
            }
            else if (name == "scannerUnavailable")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
            }
            else if (name == "navskidS")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
            }
            else if (name == "mcode")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
            }
            else if (name == "TryAttack for waiting LISTED: ")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
            }
            else if (name == "keyboardentry")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
            }
            else if (name == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
            }
        }

        /// <summary>
        /// This uses the same name-matched chain; a name that matches nothing does nothing.
        /// </summary>
        public void HUD_F2()
        {
            string name = gameObject.name;
            if (name == "\n[W1]! Hex table")
            {
                // The popup is skipped only in Story mode. It is a Question popup with
                // OnF2Confirmed as its action, and it is placed at LocationProperty.Default rather
                // than at the center used by the other popups here.
                if (VarG.gameMode != GameMode.Story)
                {
                    PopupManager.Display(TypePopup.Question, "query_softwareInEditor", new PopupManager.PopupAction(OnF2Confirmed), null, LocationProperty.Default);
                }
            }
            else if (name == "LOOK ")
            {
                // Turns slow motion on. No handler in this class turns it off again.
                GameSceneTime.EnableSlowMotion(true);
            }
            else if (name == "clone")
            {
                // This flips fullscreen instead of setting it.
                Screen.fullScreen = !Screen.fullScreen;
            }
            else if (name == "stilt")
            {
                // The web program runs with the flags (true, false), matching HUD_S4.
                ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
            }
            else if (name == "supercomputer")
            {
                ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
            }
            else if (name == "CallVideo")
            {
                // The remaining branches send F4command through F12command in order.
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
            }
            else if (name == "SHOW HIDE TPS FEEDBACK")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
            }
            else if (name == "pauseInstance couldn't be found")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
            }
            else if (name == "vcom")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
            }
            else if (name == "properties")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
            }
            else if (name == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
            }
            else if (name == "CRD MANAGER: ")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
            }
            else if (name == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
            }
            else if (name == "kankrelat2D")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
            }
        }

        /// <summary>
        /// This uses a string switch like HUD_S4. The labels are distinct constants, and the
        /// default case does nothing.
        /// </summary>
        public void HUD_F3()
        {
            switch (gameObject.name)
            {
                case "\n":
                    // The popup is skipped only in Custom mode. Here it is a YesNo popup shown
                    // through DisplayYesNo at the center, with OnF3Confirmed as its action.
                    if (VarG.gameMode != GameMode.Custom)
                    {
                        PopupManager.DisplayYesNo(TypePopup.YesNo, " GetInRealMap ", new PopupManager.PopupAction(OnF3Confirmed), null, LocationProperty.Center);
                    }
                    break;
                case "empty":
                    // Passing false turns pause off. HUD_S4 passes true to turn it on.
                    GameSceneTime.EnablePause(false);
                    break;
                case "default":
                    // This flips fullscreen, as the other handlers do.
                    Screen.fullScreen = !Screen.fullScreen;
                    break;
                case "Shaders/Dissolve/SpriteColorDissolveBorderColorScreen":
                    // The web program runs with both flags false, as in HUD_F1.
                    ProgramsF.GetA_SC<PrgWeb>().Execution(false, false);
                    break;
                case "REPLIKA doesn't have seed or sector ref, cannot morph":
                    // This press opens or closes the terminal through ExecuteOrClose.
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;
                case " Anm ON DISAPPEAR COMPLETE":
                    // The remaining cases send F4command through F12command in order; each value
                    // is read when the button is pressed.
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "basicAttack_name":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "blocTransporteur":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "incorrectValue":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case "":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "Inventory // AddItem : ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case " + ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case "gardien":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case "none":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
                default:
                    break;
            }
        }
    }
}
