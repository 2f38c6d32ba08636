/*
 * Runs the terminal's keyboard-shortcut editing list as a panel that slides in and out. Setup
 * collects and numbers the setter rows, and Show slides the list in and selects the first row. The
 * arrow keys move the selection with wrap-around. Return or Hide saves every row's text into the
 * function-key table, refreshes the names shown in the upper interface, and slides the list out
 * before handing focus back to the terminal's input field.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class TerminalShortcutContainer : MonoBehaviour
    {
        public GameObject annexeListeContent;
        /// <summary>
        /// True while the hide slide is still running; during that time key handling is ignored.
        /// </summary>
        public bool isHiding;

        public TerminalShortcutSetter[] shortcutSetters;
        public int currentlySelected;

        public void OnKeyboardShortcuts()
        {
            if (isHiding)
            {
                return;
            }
            
            // Selection wraps around: with four rows, Down from index 3 goes to 0 and Up from
            // index 0 goes to 3.
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                if (currentlySelected == shortcutSetters.Length-1)
                {
                    currentlySelected = 0;
                }
                else
                {
                    currentlySelected += 1;
                }
                shortcutSetters[currentlySelected].SelectShortcutField();
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                if (currentlySelected == 0)
                {
                    currentlySelected = shortcutSetters.Length-1;
                }
                else
                {
                    currentlySelected -= 1;
                }
                shortcutSetters[currentlySelected].SelectShortcutField();
            }

            if (Input.GetKeyDown(KeyCode.Return))
            {
                Hide(false);
            }
        }

        public TerminalShortcutSetter GetCurrentField()
        {
            return shortcutSetters[currentlySelected];
        }
        

        /// <summary>
        /// Setters are found even on inactive children and are numbered 0, 1, 2 and so on in the
        /// order they are found. The container then starts hidden.
        /// </summary>
        public void Setup()
        {
            int pos = 0;
            shortcutSetters = gameObject.GetComponentsInChildren<TerminalShortcutSetter>(true);
            foreach (TerminalShortcutSetter ts in shortcutSetters)
            {
                ts.Init(pos);
                pos++;
            }
            
            gameObject.SetActive(false);
        }

        public void Show()
        {
            foreach (TerminalShortcutSetter ts in shortcutSetters)
            {
                ts.Hide();
            }
            
            // Before sliding down to y 15 over 0.2s, the list is placed at y 366.7; the rows
            // appear and the first row is selected only when the slide ends.
            annexeListeContent.transform.localPosition = new Vector3(annexeListeContent.transform.localPosition.x,366.7f, annexeListeContent.transform.localPosition.z);
            ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).ASF_PlayOneShot(BanqueSonore.instance.data.sonPhoneDisplayList);
            gameObject.SetActive(true);
            // DOKill(false) stops any slide still in progress without finishing it, so that
            // slide's completion callback does not run.
            annexeListeContent.transform.DOKill(false);
            annexeListeContent.transform.DOLocalMoveY(15f, 0.2f).OnComplete(()=>
            {
                foreach (TerminalShortcutSetter ts in shortcutSetters)
                {
                    ts.Show();
                }
                shortcutSetters[0].SelectShortcutField();
            });

        }
        
        /// <summary>
        /// Does nothing when the panel is already hidden. Each row's text is written into the
        /// function-key table at that row's fkeyINT, which is why this runs before the rows are
        /// deselected.
        /// </summary>
        public void Hide(bool direct)
        {
            if (gameObject.activeSelf == false) return;

            foreach (TerminalShortcutSetter ts in shortcutSetters)
            {
                VarG.fkeys.SetValue(ts.fkeyINT,ts.inputField.text);
            }
            
            MSG.Aff("toucheConfig",Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue);
            PupitreSc.instance.interfaceHaute.MajNames();

            foreach (TerminalShortcutSetter ts in shortcutSetters)
            {
                ts.Deselect();
                if (currentlySelected == ts.shortcutID)
                {
                    currentlySelected = 0;
                }
            }
            
            isHiding = true;

            ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).ASF_PlayOneShot(BanqueSonore.instance.data.sonPhoneHideList);
            annexeListeContent.transform.DOKill(false);

            // After the 0.1s slide up to y 373.8, the panel is deactivated and focus returns to
            // the terminal's input field, which is then checked.
            annexeListeContent.transform.DOLocalMoveY(373.8f,0.1f).OnComplete(() =>
            {
                isHiding = false;
                gameObject.SetActive(false);
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).graph.SelectInputField();
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).graph.CheckInputField();
            });
        }

        public bool IsDisplayed()
        {
            return gameObject.activeSelf;
        }

        public void SetInputFieldReadOnly(bool readOnly)
        {
            foreach (TerminalShortcutSetter ts in shortcutSetters)
            {
                ts.inputField.readOnly = readOnly;
            }
        }

        public void ShowOtherClickables()
        {
            foreach (TerminalShortcutSetter ts in shortcutSetters)
            {
                ts.ShowClickable();
            }
        }
    }
}
