/*
 * Each method here looks up the host GameObject's exact name in a switch and either writes a label
 * into TXT or runs an action for that name. The label methods mostly copy one of the F4 to F12
 * command strings from VarG.fkeys, and a few names get a fixed string or a choice that depends on
 * VarG.gameMode. The click handlers open a popup, change game time, toggle fullscreen, run PrgWeb,
 * or drive PrgTerminal, often by calling CallFShortcut with the same fkeys strings the labels
 * show. All shared state is global (VarG.gameMode, VarG.fkeys), and TXT must be assigned before
 * any label method runs.
 */
using IFSCL.Programs;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace IFSCL
{
    public partial class UpperButton : MonoBehaviour
    {
        /// <summary>
        /// Target of every label method; it is written only when the object's name matches a case,
        /// so an unassigned TXT throws NullReferenceException only for matching objects.
        /// </summary>
        public TextMeshProUGUI TXT;
        /// <summary>
        /// The label is a snapshot of the current fkeys string, so if an F-key command changes
        /// later, this must be called again to refresh it.
        /// </summary>
        public void SetUpperTabText()
        {
            // The match is ordinal and case-sensitive, and leading or trailing spaces count, so a
            // renamed object stops matching without any error.
            switch (gameObject.name)
            {
                case " overrideSearchTEST": TXT.text = "IFSCL "; break;
                case "LOC_CorridorNeural": TXT.text = VarG.fkeys.F4command; break;
                case "LocManager for ": TXT.text = VarG.fkeys.F5command; break;
                case "no currentPupitre to display '": TXT.text = VarG.fkeys.F6command; break;
                case "OnOpenSaveWindowDelegate has DELEGATE": TXT.text = VarG.fkeys.F7command; break;
                case "vehicule non reconnu pour detranslation": TXT.text = VarG.fkeys.F8command; break;
                case "MainCameraMENU": TXT.text = VarG.fkeys.F9command; break;
                case "": TXT.text = VarG.fkeys.F10command; break;
                case "incorrectValue": TXT.text = VarG.fkeys.F11command; break;
                case "on prend une destination random (on a personne à aller chercher sur la surface, par contre on a des gens qui veulent y aller depuis carthage": TXT.text = VarG.fkeys.F12command; break;

                // Picks a fixed string only in Academy mode; every other mode, including None,
                // gets the MSG.GetWord lookup.
                case " lbgCount : ":

                    if (VarG.gameMode == GameMode.Academy) TXT.text = "{0:00}";
                    else TXT.text = MSG.GetWord("kolosse");
                    break;
                // Names with no case leave TXT holding whatever text it had before.
                default: break;
            }
        }
        /// <summary>
        /// Same kinds of action as OnUpperTabClick and OnInitClick, but each method is keyed by its
        /// own set of names, so one object can react differently depending on which handler is
        /// wired to it.
        /// </summary>
        public void OnPointerDown()
        {
            switch (gameObject.name)
            {
                case "Start Chapter Config: ":

                    // In Apocalypse mode the press does nothing at all; in other modes
                    // OnPopupConfirmed is passed to the popup, and nothing else runs until the
                    // popup calls back.
                    if (VarG.gameMode != GameMode.Apocalypse)
                        PopupManager.DisplayConfirm(TypePopup._NONE_1, "aelita", OnPopupConfirmed, null, LocationProperty.GameOver);
                    break;
                case "SetUpperTabType (step2) ": GameSceneTime.EnableFreeze(true); break;
                case "marabounta":
                    // Each press inverts the current state, so two presses restore the original
                    // mode.
                    Screen.fullScreen = !Screen.fullScreen;
                    break;
                // PrgWeb.Execution gets (true, false) here and in OnInitClick, but (false, true)
                // in OnUpperTabClick.
                case "sprite": ProgramsF.GetA_SC<PrgWeb>().Execution(true, false); break;
                case "hertz": ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose(); break;
                // An object named "" runs the F4 command. For example, with F4command set to some
                // text, clicking sends that same text to the terminal as a shortcut.
                case "": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command); break;
                case "replika": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command); break;
                case "insertFDtoLoad": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command); break;
                case "skidbladnir": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command); break;
                case "dLight_day": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command); break;
                case "constant": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command); break;
                case "lyokoMap": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command); break;
                case "...": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command); break;
                case "_currentVehicule ": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command); break;
                default: break;
            }
        }
        /// <summary>
        /// Unlike OnPointerDown, this uses a Yes/No popup and blocks it only in Academy mode rather
        /// than Apocalypse.
        /// </summary>
        public void OnUpperTabClick()
        {
            switch (gameObject.name)
            {
                case "BootUpSequence error":

                    // The only mode that skips the popup is Academy, so in Academy mode this name
                    // does nothing.
                    if (VarG.gameMode != GameMode.Academy)
                        PopupManager.DisplayYesNo(TypePopup._NONE_116, " ", OnPopupConfirmed, null, LocationProperty.GameOver);
                    break;

                case "POPUP/ teleportTo ": GameSceneTime.EnablePause(true); break;
                // Same fullscreen flip as in OnPointerDown and OnInitClick, reached through a
                // different object name.
                case "VolumePupitre": Screen.fullScreen = !Screen.fullScreen; break;
                // The flags are swapped compared with the other two PrgWeb calls in this class.
                case " Start DOCKBLOCK": ProgramsF.GetA_SC<PrgWeb>().Execution(false, true); break;
                case "timelineAelitaTalk undefined": ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose(); break;
                case ", fallback to Default Values": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command); break;
                case "inhib": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command); break;
                case "inserer": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command); break;
                case "route": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command); break;
                case "order": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command); break;
                case "classified": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command); break;
                case "cloneSelect": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command); break;
                case "tours": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command); break;
                case "Animal": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command); break;
                default: break;
            }
        }
        /// <summary>
        /// The name "incorrectValue" also appears in SetUpperTabText, where it maps to F11command;
        /// here it gets F10command, so the result depends on which method runs.
        /// </summary>
        public void DisplayfscStatus()
        {
            switch (gameObject.name)
            {
                case "": TXT.text = "localPosFixed="; break;
                case "displayMode": TXT.text = VarG.fkeys.F4command; break;
                case "LeftShift": TXT.text = VarG.fkeys.F5command; break;
                case "J": TXT.text = VarG.fkeys.F6command; break;
                case "ultrascan": TXT.text = VarG.fkeys.F7command; break;
                case "AudioManager.UpdateInMilliseconds": TXT.text = VarG.fkeys.F8command; break;
                case "cEX_fqGoToLab": TXT.text = VarG.fkeys.F9command; break;
                case "incorrectValue": TXT.text = VarG.fkeys.F10command; break;
                case "scStatus_Off": TXT.text = VarG.fkeys.F11command; break;
                case " | software codeContent - codeLength= ": TXT.text = VarG.fkeys.F12command; break;
                // Mode None clears the label to an empty string; any other mode shows the
                // localized word.
                case "Uninstall Through Remote (multiple) ":
                    if (VarG.gameMode == GameMode.None) TXT.text = "";
                    else TXT.text = MSG.GetWord("_3D"); break;
                default: break;
            }
        }
        /// <summary>
        /// The "classified" case here writes F7command, while OnUpperTabClick uses the same name to
        /// run the F9 shortcut.
        /// </summary>
        public void SetUpperTabType()
        {
            switch (gameObject.name)
            {
                case "AWAKE menubase ": TXT.text = VarG.fkeys.F4command; break;
                case "rendreEnergie//////": TXT.text = VarG.fkeys.F5command; break;
                case "--": TXT.text = VarG.fkeys.F6command; break;
                case "classified": TXT.text = VarG.fkeys.F7command; break;
                case "): Unknown cutscene playableAsset": TXT.text = VarG.fkeys.F8command; break;
                case "": TXT.text = VarG.fkeys.F9command; break;
                case "AFTER OnDiaryExitEnd": TXT.text = VarG.fkeys.F10command; break;
                case "modifv": TXT.text = VarG.fkeys.F11command; break;
                case "shellNotConnected": TXT.text = VarG.fkeys.F12command; break;
                // Writes a fixed string instead of an fkeys value, so it does not follow changes
                // to the key bindings.
                case "tskidbladnir": TXT.text = "deleteCurrentObjectif"; break;
                // Story mode gets a fixed string; every other mode calls MSG.GetWord with an empty
                // key.
                case "cd-fd":

                    if (VarG.gameMode == GameMode.Story) TXT.text = "falcon";
                    else TXT.text = MSG.GetWord("");
                    break;
                default: break;
            }
        }
        /// <summary>
        /// Same pattern as the other label methods: the fkeys copies run from F4 to F12, with one
        /// fixed-text case and one mode-dependent case.
        /// </summary>
        public void DisplayInitManager()
        {
            switch (gameObject.name)
            {
                case "Resolve OngameEvent ": TXT.text = ", degats reçus: "; break;
                case "procedure": TXT.text = VarG.fkeys.F4command; break;
                case "shuttingCombinedTower": TXT.text = VarG.fkeys.F5command; break;
                case "currawong": TXT.text = VarG.fkeys.F6command; break;
                case "_remove": TXT.text = VarG.fkeys.F7command; break;
                case "SetSpeed at 0": TXT.text = VarG.fkeys.F8command; break;
                case "LOAD/ softwareCode ": TXT.text = VarG.fkeys.F9command; break;
                case "abandonLW_replika": TXT.text = VarG.fkeys.F10command; break;
                case "s ": TXT.text = VarG.fkeys.F11command; break;
                case ":": TXT.text = VarG.fkeys.F12command; break;
                // Only Outlands1 gets the newline string; every other mode gets the MSG.GetWord
                // result.
                case "RecastGraphFactory_Replika":
                    if (VarG.gameMode == GameMode.Outlands1)
                        TXT.text = "\n"; 
                    else TXT.text = MSG.GetWord("DeleteCustomGameOptionFile "); break;
                default: break;
            }
        }
        /// <summary>
        /// The only handler that passes OnGroundPopupConfirmed rather than OnPopupConfirmed, and it
        /// uses LocationProperty.None instead of GameOver.
        /// </summary>
        public void OnInitClick()
        {
            switch (gameObject.name)
            {
                case "OnGround":

                    // Skipped only in CarthageIsOurs mode; in all other modes the Yes/No popup
                    // opens.
                    if (VarG.gameMode != GameMode.CarthageIsOurs)
                        PopupManager.DisplayYesNo(TypePopup._OLD4, "10", OnGroundPopupConfirmed, null, LocationProperty.None);
                    break;
                // Passes false, where the other time cases pass true to EnableFreeze or
                // EnablePause.
                case " (is in status ": GameSceneTime.EnablePauseAndFreeze(false); break;
                case "The stride must be evenly divisible by 4.": Screen.fullScreen = !Screen.fullScreen; break;
                case "callToAction: leader is NULL, we hide": ProgramsF.GetA_SC<PrgWeb>().Execution(true, false); break;
                case "PV inferior to 0": ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose(); break;
                case "RevertToOriginalPos | isMovedBack = ": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command); break;
                case "teleport valueLocation ": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command); break;
                case "cannot continue route inside tunnel - it has been closed": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command); break;
                case "[PROGRAM]": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command); break;
                case "init": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command); break;
                case "cartev.": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command); break;
                // The empty name maps to F10 here, while OnPointerDown maps it to F4.
                case "": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command); break;
                case "no more debug step after that": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command); break;
                case " | TIME LoadTimeScale before displayed: ": ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command); break;
                default: break;
            }
        }
    }
}
