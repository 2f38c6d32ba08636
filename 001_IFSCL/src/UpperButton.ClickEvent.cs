/*
 * Maps a clicked or refreshed UI button to an action by switching on its own GameObject name. The
 * actions open a reset popup, update or lock rain, toggle fullscreen, run the web program, open or
 * close the terminal, or send one of the F4 to F12 shortcut commands to the terminal. ClickEvent,
 * OptionClickEvent and MenuClickEvent each use their own set of names, and the same name can mean
 * different things in different methods. RefreshShortcutText reads the same VarG.fkeys commands
 * that the click methods send, so a label only matches its action again after it is called.
 */
using Beebyte.Obfuscator;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.UI;
using TMPro;
using UnityEngine;

namespace IFSCL
{
    public partial class UpperButton : MonoBehaviour
    {
        public void ClickEvent()
        {
            // With keepFullScreen fixed at true, the expression below is just a negation of the
            // current fullscreen state.
            bool keepFullScreen = true;
            // The switch has no default, so a button whose name matches none of the labels does
            // nothing when clicked.
            switch (base.gameObject.name)
            {
                case ")":
                    // In GD mode no popup appears and FKeysData is left unchanged.
                    if (VarG.gameMode != GameMode.GD)
                    {
                        // The delegate that calls FKeysData.ResetValue is handed to PopupManager,
                        // which decides when or whether it runs, so the reset does not happen
                        // during this call.
                        PopupManager.ShowPopup(TypePopup.Q2_senterAction, "navskid", delegate ()
                        {
                            FKeysData.ResetValue();
                        }, null, LocationProperty.HereR);
                    }
                    break;
                case "WindowFrame_SC":
                    GameSceneTime.UpdateRainSolo(true);
                    break;
                case "-\n-":
                    // Example: fullscreen true gives true != true, which is false, so the window
                    // leaves fullscreen, and false gives true, so it enters fullscreen.
                    Screen.fullScreen = (Screen.fullScreen != keepFullScreen);
                    break;
                case "\n[W1]! Hex table":
                    // Each click method passes a different flag pair to Execution: false,false
                    // here, true,false in OptionClickEvent and false,true in MenuClickEvent.
                    ProgramsF.GetA_SC<PrgWeb>().Execution(false, false);
                    break;
                case "jeremie":
                    // One button both opens and closes the terminal, depending on its current
                    // state.
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;
                case "exception_fragment1":
                    // These cases map one name each to F4 through F12 in order, and read the
                    // command string from VarG.fkeys at click time, so edits to the shortcut
                    // values take effect on the next click.
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "PremenuScene":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "BitmapContent/Spritesheet/sps_AelitaPapers":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "_Color":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case "Task_LOAD - SocialFile COMPLETE: ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "SET ACTIVE FALSE OF TOWER FOW":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case "podOccupied":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case "link":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case "rekin":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
            }
        }

        /// <summary>
        /// Writes the label text for this button, which for most names is the shortcut command from
        /// VarG.fkeys that the click methods send.
        /// </summary>
        public void RefreshShortcutText()
        {
            switch (base.gameObject.name)
            {
                case "UpdateRainSolo on ":
                    // A fixed string, not taken from the shortcut data.
                    TXT.text = "fr";
                    break;
                case "Mouse ScrollWheel":
                    // The text is copied once, so if the shortcut changes later this label stays
                    // stale until the method runs again.
                    TXT.text = VarG.fkeys.F4command;
                    break;
                case "":
                    TXT.text = VarG.fkeys.F5command;
                    break;
                case " destination is OK":
                    TXT.text = VarG.fkeys.F6command;
                    break;
                case "signatureRequired":
                    TXT.text = VarG.fkeys.F7command;
                    break;
                case "Install through remote installed program in SC on ":
                    TXT.text = VarG.fkeys.F8command;
                    break;
                case "AUTO FadeIn - No Contextual":
                    TXT.text = VarG.fkeys.F9command;
                    break;
                case "include":
                    TXT.text = VarG.fkeys.F10command;
                    break;
                case "Hopper devrait avoir la capacité vol à son Initialisation":
                    TXT.text = VarG.fkeys.F11command;
                    break;
                case "1":
                    TXT.text = VarG.fkeys.F12command;
                    break;
                case "lagrange":
                    // When no game mode is set, a fixed English string is shown and the localized
                    // lookup below is skipped.
                    if (VarG.gameMode == GameMode.None)
                    {
                        TXT.text = " something might have gone wrong";
                        return;
                    }
                    // Otherwise the text comes from MSG.GetWord with a fixed key.
                    TXT.text = MSG.GetWord("blocRepairsDNA");
                    break;
            }
        }

        /// <summary>
        /// Works like ClickEvent with a separate set of button names, but opens its popup with
        /// OpenPopup and a different popup type and callback.
        /// </summary>
        public void OptionClickEvent()
        {
            switch (base.gameObject.name)
            {
                case "CheckResolve for OnWindowSaveDiary_Open => waitForSeconds(":
                    // As in ClickEvent, the popup is not offered in GD mode.
                    if (VarG.gameMode != GameMode.GD)
                    {
                        PopupManager.OpenPopup(TypePopup._OLD4, "scStatus3D_Open", delegate ()
                        {
                            FKeysData.RestoreDefaults();
                        }, null, LocationProperty.HereR);
                    }
                    break;
                case "TryTowerTakeControl ":
                    GameSceneTime.UpdateRainAll(true);
                    break;
                case "softwareBlock":
                    // Toggles fullscreen directly, which gives the same result as the comparison
                    // used in the other two methods.
                    Screen.fullScreen = !Screen.fullScreen;
                    break;
                case "_":
                    ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
                    break;
                case "willet":
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;
                case "palmchat":
                    // Same F4 to F12 order as in ClickEvent, keyed by different names.
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "recastgraphreplika":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "gatherTeam":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case "connexionLyoko":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "scCircuit":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case "https://localhost":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case ", copies number ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case "</size>":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
            }
        }

        /// <summary>
        /// A third name table for menu buttons, which checks Story mode instead of GD and uses
        /// LocationProperty.Here instead of HereR.
        /// </summary>
        public void MenuClickEvent()
        {
            bool keepFullScreen = true;
            switch (base.gameObject.name)
            {
                case "holo":
                    // Only outside Story mode is the popup offered.
                    if (VarG.gameMode != GameMode.Story)
                    {
                        // The callback reloads the shortcut values instead of resetting or
                        // restoring them.
                        PopupManager.OpenPopup(TypePopup.Q1_senterHere, "magpie-robin", delegate ()
                        {
                            FKeysData.ReloadValues();
                        }, null, LocationProperty.Here);
                    }
                    break;
                case "replika":
                    // Passes false, where the other two methods call rain update routines with
                    // true.
                    GameSceneTime.LockRainAll(false);
                    break;
                case "RAZbyFENLEREN_step04":
                    Screen.fullScreen = (Screen.fullScreen != keepFullScreen);
                    break;
                case "sps_cryptoNumbers_s0":
                    ProgramsF.GetA_SC<PrgWeb>().Execution(false, true);
                    break;
                case "_BaseMap":
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;
                case "</color>\n":
                    // The shortcut table starts at F4, matching the other two methods.
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "arena":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "UpdateRainSolo on ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case "exe":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "{0:000}":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case "noinit":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case "<img>":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case " try teleport to world obj (obj_":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
            }
        }
    }
}
