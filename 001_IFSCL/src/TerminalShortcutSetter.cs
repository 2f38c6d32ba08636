/*
 * One editable row of the terminal's F-key shortcut panel, covering F4 to F12. Init binds the row
 * to a shortcut index and fills the field with the stored command. Show and Hide enable or disable
 * the field and run or reset its loading fill. OnClick and SelectShortcutField focus the field,
 * tell the parent TerminalShortcutContainer which row is selected, and change which rows show
 * their clickable overlay.
 */
using DG.Tweening;
using IFSCL.Programs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class TerminalShortcutSetter : MonoBehaviour
    {
        public int shortcutID;
        public TMP_InputField inputField;
        public TextMeshProUGUI shortcutNameTXT;
        public Image loadBG;

        public int fkeyINT;

        public GameObject clickable;

        public void Awake()
        {
            // The field stays disabled until Show, so it can't be edited before the panel opens.
            inputField.enabled = false;
        }

        // allow the user to set command from 4 to 12
        public void Init(int id)
        {
            shortcutID = id;

            // Index 0 maps to F4, so fkeyINT is id+4; for example, id 8 is F12.
            fkeyINT = id + 4;

            inputField.text = "";

            // Ids outside 0 to 8 leave the label unchanged and the field empty.
            switch (shortcutID)
            {
                case 0:
                    shortcutNameTXT.text = "F4";
                    inputField.text = VarG.fkeys.F4command;
                    break;
                case 1:
                    shortcutNameTXT.text = "F5";
                    inputField.text = VarG.fkeys.F5command;
                    break;
                case 2:
                    shortcutNameTXT.text = "F6";
                    inputField.text = VarG.fkeys.F6command;
                    break;
                case 3:
                    shortcutNameTXT.text = "F7";
                    inputField.text = VarG.fkeys.F7command;
                    break;
                case 4:
                    shortcutNameTXT.text = "F8";
                    inputField.text = VarG.fkeys.F8command;
                    break;
                case 5:
                    shortcutNameTXT.text = "F9";
                    inputField.text = VarG.fkeys.F9command;
                    break;
                case 6:
                    shortcutNameTXT.text = "F10";
                    inputField.text = VarG.fkeys.F10command;
                    break;
                case 7:
                    shortcutNameTXT.text = "F11";
                    inputField.text = VarG.fkeys.F11command;
                    break;
                case 8:
                    shortcutNameTXT.text = "F12";
                    inputField.text = VarG.fkeys.F12command;
                    break;
            }
        }

        public void Hide()
        {
            inputField.enabled = false;
            // Resets to fully covered and kills running tweens, so the next Show starts its fill
            // from 1 again.
            loadBG.fillAmount = 1;
            loadBG.DOKill();
        }

        public void Show()
        {
            inputField.enabled = true;

            // Each row's reveal waits id/20 seconds, so the rows uncover in a cascade; for
            // example, id 4 starts after 0.2 s.
            loadBG.DOFillAmount(0, 0.5f)
                .SetEase(Ease.OutExpo)
                .SetDelay(shortcutID / 20f);
        }

        public void ShowClickable()
        {
            clickable.SetActive(true);
        }

        public void SelectShortcutField()
        {
            if (!inputField.isFocused)
            {
                DebugLogList.LogFocus("SelectShortcutField " + shortcutID, gameObject);
            }
            // MoveTextEnd and the caret assignment both put the caret after the last character, so
            // typing appends to the command.
            inputField.ActivateInputField();
            inputField.Select();
            inputField.MoveTextEnd(false);
            inputField.caretPosition = inputField.text.Length;
            // Shows the other rows' overlays before hiding this one, leaving the selected row as
            // the only one without an overlay.
            if (clickable.activeSelf)
            {
                GetComponentInParent<TerminalShortcutContainer>(true)
                    .ShowOtherClickables();
                clickable.SetActive(false);
            }
        }

        public void OnClick()
        {
            // Passing true finds the container even when it is inactive.
            GetComponentInParent<TerminalShortcutContainer>(true)
                .currentlySelected = shortcutID;

            SelectShortcutField();
        }

        public void Deselect()
        {
            inputField.DeactivateInputField();
        }
    }
}
