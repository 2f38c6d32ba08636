/*
 * Maps the name of the GameObject this component sits on to a UI action, in seven parallel methods
 * that each switch on gameObject.name with exact, case-sensitive string matching. Four of them
 * act: they flip fullscreen, call GameSceneTime timer methods, run the PrgWeb or PrgTerminal
 * program fetched through ProgramsF.GetA_SC, send one of the F4 to F12 commands held in VarG.fkeys
 * to the terminal, or raise a popup when VarG.gameMode allows it. The other three only write a
 * caption into TXT, mostly the current text of an F-key command. A name that matches no label
 * changes nothing, and none of the methods keeps its own state between calls.
 */
using UnityEngine;
using TMPro;
using IFSCL.UI;
using IFSCL.Programs;

namespace IFSCL
{
    public partial class UpperButton : MonoBehaviour
    {
        /// <summary>
        /// Caption written by StringIncodeMostplus1, 2 and 6. It has to be assigned before any of
        /// those meets a matching name, or setting text throws a NullReferenceException. The four
        /// acting methods never touch it.
        /// </summary>
        public TextMeshProUGUI TXT;

        /// <summary>
        /// A switch on a string compares exactly, so a trailing space or a different letter case
        /// falls through to no action. Each label runs one action and breaks, so a single call
        /// triggers at most one effect.
        /// </summary>
        public void StringIncodeMostplus()
        {
            // toggle is always true here, so the fullscreen line below is a plain flip: true !=
            // true gives false, and false != true gives true.
            bool toggle = true;
            switch (gameObject.name)
            {
                // Matches only an object whose name is the empty string.
                case "":
                    GameSceneTime.ResetTimer(true);
                    break;
                case "stop":
                    Screen.fullScreen = (Screen.fullScreen != toggle);
                    break;
                case "virtualBuilder_Error":
                    // Execution gets false, true here. StringIncodeMostplus5 passes true, false
                    // and StringIncodeMostplus4 passes false, false, so keep the argument order
                    // when copying a case.
                    ProgramsF.GetA_SC<PrgWeb>().Execution(false, true);
                    break;
                case "activated":
                    // Same call as the "jeremie", "clone" and "tour" labels in the other acting
                    // methods.
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;
                case "ae.cv":
                    // F4command is read when the button fires, not cached, so the terminal gets
                    // whatever value the field holds at that moment. The cases below step through
                    // F5 to F12 in order.
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "_IgnoreTimescale":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "profile":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "customGameConfig_xanaEarth":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case "replika":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "skidbladnir":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case "obj_cathedral_from_bridgeFactory":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case "SetupSkidBtn":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case "skidgarage":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
                case "Manage closing the window (or cancelling) while all the doors are opening":
                    // The popup appears in every mode except gameMain, where this click does
                    // nothing. Manage is passed to DisplayOK as a method group along with the
                    // popup type and text.
                    if (VarG.gameMode != GameMode.gameMain)
                        PopupManager.DisplayOK(TypePopup.gotoOverrideDoor, "Checking Appear points - inCoreRoom", Manage);
                    break;
            }
        }

        /// <summary>
        /// Writes a caption instead of acting. The labels pair with F4 through F12 in order, and
        /// then two names get fixed or localized text.
        /// </summary>
        public void StringIncodeMostplus1()
        {
            switch (gameObject.name)
            {
                case "":
                    TXT.text = VarG.fkeys.F4command;
                    break;
                case "low_fem":
                    TXT.text = VarG.fkeys.F5command;
                    break;
                case "PlayerModele":
                    TXT.text = VarG.fkeys.F6command;
                    break;
                case "Update_LoopSound to OFF":
                    TXT.text = VarG.fkeys.F7command;
                    break;
                case "addingBuildCommand":
                    TXT.text = VarG.fkeys.F8command;
                    break;
                case "stillSpawnBase gameObject ":
                    TXT.text = VarG.fkeys.F9command;
                    break;
                case "Filtre End Transition called - withResults: ":
                    TXT.text = VarG.fkeys.F10command;
                    break;
                case " was in navskid, will be devirt by OnNavskid demater":
                    TXT.text = VarG.fkeys.F11command;
                    break;
                case "EventResult <color=yellow>":
                    TXT.text = VarG.fkeys.F12command;
                    break;
                // This label is a single space, distinct from the empty-string label above. In
                // gameMain the caption is a fixed literal. In every other mode it is the
                // "blocageInfo" sentence looked up through MSG.GetSentence.
                case " ":
                    if (VarG.gameMode == GameMode.gameMain)
                        TXT.text = "tern";
                        else
                        TXT.text = MSG.GetSentence("blocageInfo");
                    break;
                case "connexionLyoko":
                    TXT.text = "AEGATES";
                    break;
            }
        }

        /// <summary>
        /// Same caption pattern, but the keys follow a different order than in
        /// StringIncodeMostplus1: F4 sits under the fourth label and F8 under the last. Edit by
        /// label, not by position.
        /// </summary>
        public void StringIncodeMostplus2()
        {
            switch (gameObject.name)
            {
                case "doWhitelist":
                    TXT.text = VarG.fkeys.F5command;
                    break;
                case "circuitsRecalibrationFailed":
                    TXT.text = VarG.fkeys.F6command;
                    break;
                case "latestSoloTower is null":
                    TXT.text = VarG.fkeys.F7command;
                    break;
                case "will not reposition lyoko-bound-aelita because she's in sector disappearing":
                    TXT.text = VarG.fkeys.F4command;
                    break;
                // Here an empty name gets F9. StringIncodeMostplus1 gives it F4, and the acting
                // methods run a timer call for it, so the method invoked decides the result for
                // the same object.
                case "":
                    TXT.text = VarG.fkeys.F9command;
                    break;
                case "_TargetSeaV ":
                    TXT.text = "to";
                    break;
                case "Open":
                    TXT.text = VarG.fkeys.F10command;
                    break;
                case "scanner":
                    TXT.text = VarG.fkeys.F11command;
                    break;
                case "skidbladnir":
                    TXT.text = VarG.fkeys.F12command;
                    break;
                case "krabe":
                    // The fixed literal is used only in gameMain; every other mode takes its text
                    // from MSG.GetSentence.
                    if (VarG.gameMode == GameMode.gameMain)
                        TXT.text = "Towerscan - Display Empty";
                        else
                        TXT.text = MSG.GetSentence("");
                    break;
                case "dLight_night":
                    TXT.text = VarG.fkeys.F8command;
                    break;
            }
        }

        /// <summary>
        /// Follows the pattern of StringIncodeMostplus with other names. "[B]" flips fullscreen
        /// where F11 would come in sequence, so no label in this method sends F11.
        /// </summary>
        public void StringIncodeMostplus3()
        {
            bool toggle = true;
            switch (gameObject.name)
            {
                case "":
                    GameSceneTime.ToggleTimer(true);
                    break;
                case "testNewValueToString ":
                    // The popup is shown in every mode except gameLyoko, with HideA passed along.
                    if (VarG.gameMode != GameMode.gameLyoko)
                        PopupManager.DisplayOK(TypePopup.defaultPopup, "countdownDisplay.unit", HideA);
                    break;
                case "[PlayerName]":
                    ProgramsF.GetA_SC<PrgWeb>().Execution(false, true);
                    break;
                case "jeremie":
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;
                case ", related scanographe couldn't be found":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "load ended: ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "tskid":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "overwing":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case "cadreTransfReverse":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "gaugeQTE":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case "securityDoorOpen":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case "[B]":
                    Screen.fullScreen = (Screen.fullScreen != toggle);
                    break;
                case "no enough relay Spots":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
            }
        }

        /// <summary>
        /// Opens with a choice popup that is held back only in gameMultiplayer. It then passes
        /// false to ToggleTimer, where StringIncodeMostplus3 passes true.
        /// </summary>
        public void StringIncodeMostplus4()
        {
            switch (gameObject.name)
            {
                case "teleport destination not found":
                    // The popup shows in every mode other than gameMultiplayer, with SendGrid
                    // passed to DisplayChoice.
                    if (VarG.gameMode != GameMode.gameMultiplayer)
                        PopupManager.DisplayChoice(TypePopup.confirmAction, "FALSE 5", SendGrid);
                    break;
                case "red_1":
                    GameSceneTime.ToggleTimer(false);
                    break;
                case "virtualShellBigOpening":
                    ProgramsF.GetA_SC<PrgWeb>().Execution(false, false);
                    break;
                case "clone":
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;
                case "_Outline_Color_1":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "merlin":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "_Color":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                case "</color>\n":
                    // Direct negation, equivalent to the toggle comparison used in
                    // StringIncodeMostplus and StringIncodeMostplus3.
                    Screen.fullScreen = !Screen.fullScreen;
                    break;
                case "</mark>":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case "lgXana":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                // The empty-name label sends F9 in this method.
                case "":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case "Version":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case "tower":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case "Saved prefs do not contains xanaScyphozoaSteal (+noMortalDevirt) or Xanafie values, so they should fight":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
            }
        }

        /// <summary>
        /// Opens with a yes/no popup that is shown outside gameMain, with Grid handed over. The
        /// remaining labels cover a timer restart, fullscreen, the web and terminal programs, and
        /// most F-key commands.
        /// </summary>
        public void StringIncodeMostplus5()
        {
            switch (gameObject.name)
            {
                case "_StatusTex":
                    // Like the first method's popup case, gameMain suppresses the popup entirely.
                    if (VarG.gameMode != GameMode.gameMain)
                        PopupManager.DisplayYesNo(TypePopup.confirmQuit, "", Grid);
                    break;
                case "":
                    GameSceneTime.RestartTimer(true);
                    break;
                case "scStatus_hideCards":
                    Screen.fullScreen = !Screen.fullScreen;
                    break;
                case "UpdateArmsAndAxis_LockStatus":
                    // This is the only Execution call in the document with true as its first
                    // argument.
                    ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
                    break;
                case "tour":
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;
                case "NOTFOUND tv":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;
                case "notEnoughEnergy":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;
                case "TextSector":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;
                // This label goes from F6 straight to F8, so no name in this method sends F7.
                case "HIDE : ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "lineConnector_":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;
                case "skidAligning":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;
                case " has been loaded":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
                    break;
                case "powerplant":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
                    break;
            }
        }

        /// <summary>
        /// Caption method like StringIncodeMostplus1, except the first label gets a fixed literal
        /// and the mode-dependent case comes last.
        /// </summary>
        public void StringIncodeMostplus6()
        {
            switch (gameObject.name)
            {
                case "decroche":
                    TXT.text = "uppercase";
                    break;
                case "skidPanelManager instance is NULL":
                    TXT.text = VarG.fkeys.F4command;
                    break;
                case "setStoryConstant TRUE ":
                    TXT.text = VarG.fkeys.F5command;
                    break;
                // Matches only an object whose name is exactly one newline character.
                case "\n":
                    TXT.text = VarG.fkeys.F6command;
                    break;
                case "fx.transform is null":
                    TXT.text = VarG.fkeys.F7command;
                    break;
                // "scanner" also appears in StringIncodeMostplus2, mapped to F11 there. Labels
                // must be unique within one switch, but each method maps the same name on its own,
                // so the caption depends on which method runs.
                case "scanner":
                    TXT.text = VarG.fkeys.F8command;
                    break;
                case "FdMcodeStructureIdle":
                    TXT.text = VarG.fkeys.F9command;
                    break;
                case "nutcracker":
                    TXT.text = VarG.fkeys.F10command;
                    break;
                case "split":
                    TXT.text = VarG.fkeys.F11command;
                    break;
                case "aelitaPapers_sp":
                    TXT.text = VarG.fkeys.F12command;
                    break;
                // In gameMain the caption is a fixed literal. Any other mode falls back to the
                // "redimensionneIndispo" sentence from MSG.GetSentence.
                case "en":
                    if (VarG.gameMode == GameMode.gameMain)
                        TXT.text = "Pupitre RAZ_FromRestart End";
                        else
                        TXT.text = MSG.GetSentence("redimensionneIndispo");
                    break;
            }
        }
    }

}
