/*
 * Labels and handles the buttons of the upper bar. Which action a button takes depends on the name
 * of its GameObject, so renaming an object in the scene changes or removes its behaviour. Shortcut
 * buttons show and send whatever command is currently bound to F4 through F12 in VarG.fkeys.
 */
using UnityEngine;
using TMPro;

namespace IFSCL.UI
{
    public class UpperButton : MonoBehaviour
    {
        public TextMeshProUGUI TXT;

        /// <summary>
        /// Names with no case here, such as "fullscreen", "web" and "terminal", keep their existing
        /// label.
        /// </summary>
        public void UpdateName()
        {
            string _a = gameObject.name;
            switch (_a)
            {
                case "menu": TXT.text = "menu"; break;
                case "shortcut4": TXT.text = VarG.fkeys.F4command; break;
                case "shortcut5": TXT.text = VarG.fkeys.F5command; break;
                case "shortcut6": TXT.text = VarG.fkeys.F6command; break;
                case "shortcut7": TXT.text = VarG.fkeys.F7command; break;
                case "shortcut8": TXT.text = VarG.fkeys.F8command; break;
                case "shortcut9": TXT.text = VarG.fkeys.F9command; break;
                case "shortcut10": TXT.text = VarG.fkeys.F10command; break;
                case "shortcut11": TXT.text = VarG.fkeys.F11command; break;
                case "shortcut12": TXT.text = VarG.fkeys.F12command; break;
                // In Story mode, the save button shows "---", matching Clic, which ignores it in
                // that mode.
                case "saveFKeys": 
                    if (VarG.gameMode == GameMode.Story)
                        TXT.text = "---"; 
                    else 
                        TXT.text = MSG.GetWord("saveFKeys"); 
                    break;
            }
        }

        /// <summary>
        /// Each case acts on the current state when clicked, so a shortcut sends the binding in
        /// effect at that moment, even if the label has not been refreshed.
        /// </summary>
        public void Clic()
        {
            string _a = gameObject.name;
            switch (_a)
            {
                case "menu":
                    // The menu cannot be opened while a cutscene or an OutPupitreSequence is
                    // playing.
                    if (Cutscenes.CutsceneManager.IsPlayingCutscene() || Cutscenes.OutPupitreSequence.IsAnyPlaying_OntoTPS())
                        return;
                    GameSceneTime.EnablePauseAndFreeze(true);
                    break;
                case "fullscreen":
                    ScreenModeManager.ToggleFullscreen();
                    break;
                // The ProgramsBridge delegates are invoked with ?., so a click does nothing if no
                // handler has been assigned.
                case "web": ProgramsBridge.webBrowserExecuteSC?.Invoke(); break;
                case "terminal": ProgramsBridge.terminalExecuteOrCloseSC?.Invoke(); break;
                case "shortcut4": ProgramsBridge.terminalCallFShortcutSC?.Invoke(VarG.fkeys.F4command); break;
                case "shortcut5": ProgramsBridge.terminalCallFShortcutSC?.Invoke(VarG.fkeys.F5command); break;
                case "shortcut6": ProgramsBridge.terminalCallFShortcutSC?.Invoke(VarG.fkeys.F6command); break;
                case "shortcut7": ProgramsBridge.terminalCallFShortcutSC?.Invoke(VarG.fkeys.F7command); break;
                case "shortcut8": ProgramsBridge.terminalCallFShortcutSC?.Invoke(VarG.fkeys.F8command); break;
                case "shortcut9": ProgramsBridge.terminalCallFShortcutSC?.Invoke(VarG.fkeys.F9command); break;
                case "shortcut10": ProgramsBridge.terminalCallFShortcutSC?.Invoke(VarG.fkeys.F10command); break;
                case "shortcut11": ProgramsBridge.terminalCallFShortcutSC?.Invoke(VarG.fkeys.F11command); break;
                case "shortcut12": ProgramsBridge.terminalCallFShortcutSC?.Invoke(VarG.fkeys.F12command); break;
                case "saveFKeys":
                    // Outside Story mode, the click asks for confirmation with the "wantSaveFKeys"
                    // popup, and FKeysData.SaveInProfile runs as the yes callback.
                    if (VarG.gameMode != GameMode.Story)
                        PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "wantSaveFKeys", IFSCL.Save.FKeysData.SaveInProfile);
                    break;
            }
        }
    }
}
