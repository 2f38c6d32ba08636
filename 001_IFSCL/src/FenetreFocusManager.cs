/*
 * Tracks which program window holds keyboard focus in one static field and keeps it valid each
 * time CheckFocusStatus runs. That check clears focus while the closest desk's shutdown bar is
 * active. It kills focus when the holder is closed, has no focus type, or belongs to a different
 * OS than the one in use, and otherwise renews it. Ctrl+Tab hands focus on through FocusNext. With
 * no holder and the camera at the desk, focus goes back to the firewall, then to the previous
 * program, then to FocusNext.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.Programs;

namespace IFSCL
{
    public class FenetreFocusManager 
    {
        /// <summary>
        /// Null means no program has keyboard focus; every method here reads it and only SetCurrent
        /// writes it.
        /// </summary>
        static ProgramsF currentKeyboardFocus;

        public static ProgramsF GetCurrent()
        {
            return currentKeyboardFocus;
        }

        public static void SetCurrent(ProgramsF action)
        {
            currentKeyboardFocus = action;
        }

        /// <summary>
        /// With no holder and an OS other than PC_J in use, an open terminal of that OS takes focus
        /// first; in every other case ProgramsF.GiveFocus chooses the target.
        /// </summary>
        public static void FocusNext()
        {
            //focused app will loose focus and i have to find the right app to give focus
            if (currentKeyboardFocus == null)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.PC_J)
                {
                    PrgTerminal term = ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS());
                    if (term.IsOpen(false))
                    {
                        term.GiveKeyboardFocus();
                        return;
                    }
                }
            }
            ProgramsF.GiveFocus();
        }

        public static void CheckFocusStatus()
        {
            if (Pupitre.GetClosest() != null)
            {
                if (Pupitre.GetClosest().IsShutDownBarActivated())
                {
                    // Returning here skips shortcuts and refocusing for as long as the shutdown
                    // bar is shown.
                    if (currentKeyboardFocus != null)
                        SetCurrent(null);
                    return;
                }
            }

            if (currentKeyboardFocus != null)
            {
                //if focused does not load try to refocus
                if (!currentKeyboardFocus.IsOpen(false) || currentKeyboardFocus.keyboardFocusType == KFocusType.NONE)
                {
                    ProgramsF.KillAllKeyboardFocus();
                }

            }

            //when os bureau do not have focus but still accept keyboard input
            if (currentKeyboardFocus != null && currentKeyboardFocus.osTarget != Pupitre.GetCurrentlyUsedOS())
            {
                ProgramsF.KillAllKeyboardFocus();
            }

            if (currentKeyboardFocus != null)
            {
                if (currentKeyboardFocus.IsOpen(false))
                {
                    currentKeyboardFocus.KeepKeyboardFocus();
                }
            }

            if (Pupitre.GetCurrentlyUsed() != null)
            {
                // Accepts Ctrl+Tab whether Tab or Ctrl is pressed last, or both in the same frame;
                // each branch needs one key pressed this frame, so holding both does not repeat.
                if ((Input.GetKeyDown(KeyCode.Tab) && (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl)))
                || (Input.GetKeyDown(KeyCode.Tab) && (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)))
                || (Input.GetKey(KeyCode.Tab) && (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl)))
                    )
                {
                    // Cycling is blocked while the closest OS's firewall has focus, the shutdown
                    // bar is active, the bug report is visible or the game is paused; the return
                    // still skips the refocus below.
                    if (currentKeyboardFocus != ProgramsF.GetAByOS<PrgFirewall>(Pupitre.GetClosestOs()))
                        if (!Pupitre.GetClosest().IsShutDownBarActivated())
                            if (!ReadmeOverlay.IsReportBugVisible())
                                if (!VarG.modePause)
                                    FocusNext();
                    return;
                }
            }

            if (currentKeyboardFocus == null)
                if (CameraBrain.instance.realCameraType == RealCameraType.pupitre)
                {

                    if (Pupitre.GetCurrentlyUsed() != null)
                        if (ProgramsF.GetAByOS<PrgFirewall>(Pupitre.GetCurrentlyUsedOS()).IsOpen(false)) //2.1.5
                        {
                            ProgramsF.GetAByOS<PrgFirewall>(Pupitre.GetCurrentlyUsedOS()).GiveKeyboardFocus();
                            return;
                        }

                    if (ProgramsF.previousF != null)
                        if (ProgramsF.previousF.IsOpen(false)) //2.1.5
                        {
                            // The previous program regains focus only if it opens with focus or
                            // takes it on demand, and runs on the OS in use.
                            if (ProgramsF.previousF.keyboardFocusType == KFocusType.ON_OPENING || ProgramsF.previousF.keyboardFocusType == KFocusType.ON_DEMAND)
                                if (Pupitre.GetCurrentlyUsedOS() == ProgramsF.previousF.osTarget)
                                {
                                    ProgramsF.previousF.GiveKeyboardFocus();
                                    return;
                                }
                        }

                    FocusNext();
                }
        }

        public static void ShortcutsTrigger()
        {
            // With no focused program, shortcuts do nothing.
            if (currentKeyboardFocus != null)
                currentKeyboardFocus.DoKeyboardShortcuts();
        }

    }
}
