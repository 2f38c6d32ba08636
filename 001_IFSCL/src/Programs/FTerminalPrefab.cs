/*
 * Drives the UI of one terminal window: a scrolling history, the command input field, the energy
 * and Enter animations, and recall of earlier commands. AfterClavierCMD records each submitted
 * command, splits it into up to five parts kept in the latestCut fields, and shows them as the
 * placeholder. OnKeyboardShortcuts reads those parts back on Tab to complete the input one part at
 * a time. Input text is saved on every edit and restored when Escape ends editing. SetActionLink
 * must be called before any TouchInput handler, since each one calls into actionLink.
 */
using DG.Tweening;
using IFSCL.Save;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FTerminalPrefab : FContentPrefab
    {
        //UI elements
        public TextMeshProUGUI history;
        public TextMeshProUGUI systemInfoTXT;
        public TextMeshProUGUI energieTXT;
        public Image energyChangeFeedback;
        public TMP_InputField inputField;
        public GameObject energie;
        public GameObject adn;
        public Image barre1;
        public Image barre2;
        public TextMeshProUGUI dernierecmd;
        public GameObject fleche;
        public GameObject unfocusPanel;
        public TextMeshProUGUI inputFieldPlaceholder;
        public string saveInputField;
        public Image enterFeedback;
        /// <summary>
        /// Index into dernieresCommandes. It is set to the newest entry after each command, and
        /// again whenever the input is emptied.
        /// </summary>
        public int niveauCmd;
        /// <summary>
        /// Stays null until SetActionLink is called; TouchInputEnter, TouchInputSystemInfo,
        /// TouchInputAdn and TouchInputEnergie all call through it.
        /// </summary>
        PrgTerminal actionLink;
        public string[] txtSplit;
        public List<string> dernieresCommandes = new List<string>();
        /// <summary>
        /// Parts of the last submitted command, filled by AfterClavierCMD. An empty value means the
        /// command had no such part, and OnKeyboardShortcuts skips that step.
        /// </summary>
        public string latestCutDebut = "";
        public string latestCutVal0 = "";
        public string latestCutVal1 = "";
        public string latestCutVal2 = "";
        public string latestCutVal3 = "";
        /// <summary>
        /// Starting alpha of the Enter flash in DoEnterFeedback; fillSpeed is how long its fill
        /// takes to drain.
        /// </summary>
        public float alphaStart = 0.5f;
        float fillSpeed = 0.5f;

        //Options for shortcuts

        public bool deleteCtrlKeyEnabled = true;

        /// <summary>
        /// Recomputed on every Tab press from parenthesisMode, so a change of that setting takes
        /// effect at the next completion.
        /// </summary>
        string separator = ".";
        string endSeparator = "";

        public void DBGClearAll()
        {
            ClearAllHistory();
        }
        public string GetInputFieldText()
        {
            return inputField.text;
        }
        /// <summary>
        /// The alpha goes back to 1 because the previous run ended by fading it to 0. The sequence
        /// is a 0.6 s fill, then a 0.2 s fade, then the image is hidden.
        /// </summary>
        public void OnEnergyChange()
        {
            energyChangeFeedback.gameObject.SetActive(true);
            energyChangeFeedback.DOKill(true);
            energyChangeFeedback.fillAmount = 0;

            Color actualColor = energyChangeFeedback.color;
            actualColor.a = 1;
            energyChangeFeedback.color = actualColor;

            energyChangeFeedback.DOFillAmount(1, 0.6f).OnComplete(() =>
            {
                energyChangeFeedback.DOFade(0, 0.2f).OnComplete(HideEnergyChangeFeedback);
            });
        }
        /// <summary>
        /// The caret is moved by MoveTextEnd_NextFrame at the end of the frame, not straight after
        /// the text is set.
        /// </summary>
        public void LoadCurrentInputField()
        {
            Debug.Log("LoadCurrentInputField");
            SetInputFieldText(saveInputField);
            StartCoroutine(MoveTextEnd_NextFrame());
        }
        /// <summary>
        /// Shows a full, faint bar (alpha 0.2 rising to 0.5 over 0.1 s); HideEnterFeedback then
        /// fades it out over 0.4 s and deactivates it.
        /// </summary>
        public void DoEnterEmptyFeedback()
        {
            enterFeedback.DOKill();

            enterFeedback.fillAmount = 1;

            enterFeedback.SetTransparency(0.2f);

            enterFeedback.gameObject.SetActive(true);
            enterFeedback.DOFade(0.5f, 0.1f).OnComplete(HideEnterFeedback);
        }
        public void SetInputFieldText(string _newString)
        {
            inputField.text = _newString;
        }
        public bool IsInputFieldFocused()
        {
            return inputField.isFocused;
        }
        public void ClearLatestValues()
        {
            latestCutDebut = "";
            latestCutVal0 = "";
            latestCutVal1 = "";
            latestCutVal2 = "";
            latestCutVal3 = "";
        }
        /// <summary>
        /// Writes vertex colors by index into the mesh after forcing a mesh update so the color
        /// array matches the current text. Each character index is mapped to the four vertices
        /// of that character's quad.
        /// </summary>
        void ChangeColor(TMP_Text textMeshPro, int[] characterIndexes, Color color)
        {
            textMeshPro.ForceMeshUpdate();

            var newVertexColors = textMeshPro.mesh.colors;

            foreach (int characterIndex in characterIndexes)
            {
                TMP_CharacterInfo charInfo = textMeshPro.textInfo.characterInfo[characterIndex];
                // Invisible characters such as spaces are skipped, so their vertex colors are left
                // unchanged.
                if (!charInfo.isVisible)
                {
                    continue;
                }
                int vertexIndex = charInfo.vertexIndex;
                for (int v = 0; v < 4; v++)
                {
                    newVertexColors[vertexIndex + v] = color;
                }
            }

            textMeshPro.mesh.colors = newVertexColors;
            // The new colors live only in the current mesh, so any later regeneration of the text
            // rebuilds them.
            textMeshPro.UpdateGeometry(textMeshPro.mesh, 0);
        }
        /// <summary>
        /// Clears only what is shown and refills barre1. The command list and the latestCut parts
        /// survive; ClearAllHistory also resets those.
        /// </summary>
        public void ClearAll()
        {
            Debug.Log("CLEAR HISTORY TERMINAL " + osTarget.ToString());

            history.text = "";

            SetInputFieldText("");
            dernierecmd.text = "";

            inputFieldPlaceholder.text = "";
            barre1.fillAmount = 1;

            inputFieldPlaceholder.text = MSG.GetWord("enterCommand") + "...";
        }
        public void ClearAllHistory()
        {
            ClearAll();
            ClearLatestValues();
            niveauCmd = 0;
            dernieresCommandes.Clear();
        }
        public void AfterClavierCMD(string cmd)
        {
            // Newest command goes on top. Past 300 characters the list is cut to its first 200,
            // which keeps the most recent entries.
            dernierecmd.text = cmd + "\n" + dernierecmd.text;

            if (dernierecmd.text.Length > 300)
            {
                dernierecmd.text = dernierecmd.text.Substring(0, 200);
            }

            char splitChar = '.';
            string splitString = "";

            // In parenthesis mode a command splits on '(' and every ')' is stripped from each
            // part.
            if (SavedSettingsOptions.parenthesisMode.ToBool())
            {
                splitChar = '(';
                splitString = ")";
            }

            // Example: "scan.tower.3" gives parts scan, tower, 3, so Val0 is "tower", Val1 is "3",
            // and Val2 and Val3 are emptied. In parenthesis mode "scan(tower)(3)" gives the same
            // values, but the placeholder reads "scan(tower(3". Parts past the fifth are ignored.
            string[] parts = cmd.Split(splitChar);

            if (parts.Length > 0)
            {
                latestCutDebut = ReplaceEvenIfEmpty(parts[0], splitString, "");
                inputFieldPlaceholder.text = latestCutDebut;
            }

            if (parts.Length > 1)
            {
                latestCutVal0 = ReplaceEvenIfEmpty(parts[1], splitString, "");
                inputFieldPlaceholder.text = latestCutDebut + splitChar.ToString() + latestCutVal0;
            }
            else
            {
                latestCutVal0 = "";
            }

            if (parts.Length > 2)
            {
                latestCutVal1 = ReplaceEvenIfEmpty(parts[2], splitString, "");
                inputFieldPlaceholder.text = latestCutDebut + splitChar.ToString() + latestCutVal0 + splitChar.ToString() + latestCutVal1;
            }
            else
            {
                latestCutVal1 = "";
            }

            if (parts.Length > 3)
            {
                latestCutVal2 = ReplaceEvenIfEmpty(parts[3], splitString, "");
                inputFieldPlaceholder.text = latestCutDebut + splitChar.ToString() + latestCutVal0 + splitChar.ToString() + latestCutVal1 + splitChar.ToString() + latestCutVal2;
            }
            else
            {
                latestCutVal2 = "";
            }

            if (parts.Length > 4)
            {
                latestCutVal3 = ReplaceEvenIfEmpty(parts[4], splitString, "");
                inputFieldPlaceholder.text = latestCutDebut + splitChar.ToString() + latestCutVal0 + splitChar.ToString() + latestCutVal1 + splitChar.ToString() + latestCutVal2 + splitChar.ToString() + latestCutVal3;
            }
            else
            {
                latestCutVal3 = "";
            }

            dernieresCommandes.Add(cmd);
            // Recall starts again from the command just added.
            niveauCmd = dernieresCommandes.Count - 1;

            // barre1 loses 0.05 per command. Roughly every twenty commands it drops below 0.05, is
            // refilled, and barre2 loses 0.05 instead. barre2 is refilled once it falls below
            // 0.05.
            if (barre2.fillAmount < 0.05f)
            {
                barre2.fillAmount = 1;
            }

            if (barre1.fillAmount < 0.05f)
            {
                barre1.fillAmount = 1;

                barre2.fillAmount -= 0.05f;
            }
            else
            {
                barre1.fillAmount -= 0.05f;
            }
        }
        public void SelectInputField()
        {
            if (CanEnableInput())
            {
                inputField.Select();
            }
        }
        /// <summary>
        /// Input is allowed only when all of these hold: the story lock is off, the Pupitre for
        /// this OS is booted, the window is open and not minimized, and the on-screen keyboard
        /// window is hidden. logicAction and keyboardWindowInteract come from the base class.
        /// </summary>
        bool CanEnableInput()
        {
            return !StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).IsOn() && IFSCL.RealWorld.Pupitre.GetByOS(osTarget).GetStatus() == IFSCL.RealWorld.BootStatus.booted && !logicAction.IsMinimized() && logicAction.IsOpen(true) && !keyboardWindowInteract.transform.gameObject.activeSelf;
        }
        public void TouchInputEnter()
        {
            actionLink.CallEnter();
        }
        void HideEnergyChangeFeedback()
        {
            energyChangeFeedback.gameObject.SetActive(false);
        }
        /// <summary>
        /// Colors white every '.' in the rendered input text. '(' is not matched, and each
        /// character is logged.
        /// </summary>
        public void ChangeInputColors()
        {
            List<int> colorIndex = new List<int>();

            int i = 0;
            foreach (var c in inputField.textComponent.text)
            {
                Debug.Log("found char: " + c);
                if (c == '.')
                {
                    colorIndex.Add(i);
                }
                i++;
            }

            ChangeColor(inputField.textComponent, colorIndex.ToArray(), Color.white);
        }
        public void OnKeyboardShortcuts()
        {
            if (StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).IsOn())
            {
                return;
            }

            // Tab with either Ctrl key held is left alone.
            if (Input.GetKeyDown(KeyCode.Tab) && !Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.RightControl))
            {
                if (SavedSettingsOptions.parenthesisMode.ToBool())
                {
                    separator = "(";
                    endSeparator = ")";
                }
                else
                {
                    separator = ".";
                    endSeparator = "";
                }

                if (inputField)
                {
                    // Each check strips the separators from the input and compares the result with
                    // the stored parts joined together. On a match it writes out one more part
                    // plus a trailing separator. The checks run from longest to shortest, so a
                    // rewrite made by a later check is not tested again by an earlier one, and
                    // each Tab adds one part. Example after "scan.tower.3": an empty input becomes
                    // "scan.", then "scan.tower.", then "scan.tower.3.".
                    if (latestCutVal3 != "" && ReplaceEvenIfEmpty(ReplaceEvenIfEmpty(inputField.text, separator, ""), endSeparator, "") == latestCutDebut + latestCutVal0 + latestCutVal1 + latestCutVal2)
                    {
                        inputField.text = latestCutDebut + separator + latestCutVal0 + endSeparator + separator + latestCutVal1 + endSeparator + separator + latestCutVal2 + endSeparator + separator + latestCutVal3 + endSeparator + separator;
                    }

                    if (latestCutVal2 != "" && ReplaceEvenIfEmpty(ReplaceEvenIfEmpty(inputField.text, separator, ""), endSeparator, "") == latestCutDebut + latestCutVal0 + latestCutVal1)
                    {
                        inputField.text = latestCutDebut + separator + latestCutVal0 + endSeparator + separator + latestCutVal1 + endSeparator + separator + latestCutVal2 + endSeparator + separator;

                    }

                    if (latestCutVal1 != "" && ReplaceEvenIfEmpty(ReplaceEvenIfEmpty(inputField.text, separator, ""), endSeparator, "") == latestCutDebut + latestCutVal0)
                    {
                        inputField.text = latestCutDebut + separator + latestCutVal0 + endSeparator + separator + latestCutVal1 + endSeparator + separator;
                    }

                    if (latestCutVal0 != "" && ReplaceEvenIfEmpty(ReplaceEvenIfEmpty(inputField.text, separator, ""), endSeparator, "") == latestCutDebut)
                    {
                        inputField.text = latestCutDebut + separator + latestCutVal0 + endSeparator + separator;
                    }

                    // Only an empty input gets the first part; text that matches nothing stays as
                    // typed.
                    if (latestCutDebut != "" && inputField.text == "")
                    {
                        inputField.text = latestCutDebut + separator;
                    }

                    // Whether or not the text changed, the caret is put at the end so typing
                    // continues after the completion.
                    inputField.MoveTextEnd(false);
                    inputField.caretPosition = inputField.text.Length;
                }
            }
        }
        void HideEnterFeedback()
        {
            enterFeedback.DOFade(0, 0.4f).OnComplete(() =>
            {
                enterFeedback.gameObject.SetActive(false);
            });
        }
        /// <summary>
        /// New lines go on top and are also sent to DebugLogList. Lines arriving while the Pupitre
        /// is shut down or shutting down are dropped.
        /// </summary>
        public void AddHistory(string _newString)
        {


            if (IFSCL.RealWorld.Pupitre.GetByOS(logicAction.osTarget).GetStatus() == IFSCL.RealWorld.BootStatus.shutdown || IFSCL.RealWorld.Pupitre.GetByOS(logicAction.osTarget).GetStatus() == IFSCL.RealWorld.BootStatus.shuttingDown)
            {
                return;
            }

            DebugLogList.LogTerminal(_newString);
            history.text = _newString + "\n" + history.text;
        }
        public void SetActionLink(PrgTerminal _at)
        {
            actionLink = _at;
        }
        /// <summary>
        /// The caret is moved only if the field is still active at the end of the frame.
        /// </summary>
        public IEnumerator MoveTextEnd_NextFrame()
        {
            yield return new WaitForEndOfFrame();
            if (inputField.gameObject.activeInHierarchy)
            {
                inputField.MoveToEndOfLine(false, false);
            }

            yield break;
        }
        public void SetInputFieldReadOnly(bool _readOnly)
        {
            inputField.readOnly = _readOnly;
        }
        public void TouchInputSystemInfo()
        {
            actionLink.OpenSystemInfo();
        }
        /// <summary>
        /// Edits made while Escape is pressed are not saved, so OnTextEditEnd can restore the text
        /// saved before it. Clearing the input sends recall back to the newest command.
        /// </summary>
        public void OnTextEdit()
        {
            if (!Input.GetKeyDown(KeyCode.Escape))
            {
                SaveCurrentInputField();
                if (inputField.text == "" && dernieresCommandes.Count > 0)
                {
                    niveauCmd = dernieresCommandes.Count - 1;
                }
            }
        }
        /// <summary>
        /// The flash rises from alphaStart to 1 in 0.1 s, then fades over fillSpeed - 0.1 while the
        /// fill drains from 1 to 0 over fillSpeed. With the default 0.5, both end at 0.5 s and the
        /// image is then deactivated.
        /// </summary>
        public void DoEnterFeedback()
        {
            enterFeedback.DOKill();

            enterFeedback.fillAmount = 1;

            enterFeedback.SetTransparency(alphaStart);

            enterFeedback.gameObject.SetActive(true);
            enterFeedback.DOFade(1, 0.1f).OnComplete(() =>
            {
                enterFeedback.DOFade(0, fillSpeed - 0.1f);
            });
            enterFeedback.DOFillAmount(0, fillSpeed).OnComplete(() =>
            {
                enterFeedback.gameObject.SetActive(false);
            });
        }
        public void Awake()
        {
            history.text = "";
        }
        public void MoveInputFieldNext()
        {
            if (inputField.text.Length > 0)
            {
                inputField.MoveTextEnd(true);
                inputField.MoveTextStart(true);
            }
        }
        /// <summary>
        /// The field is focused or unfocused to match CanEnableInput. Deactivation passes true,
        /// which also clears any selection.
        /// </summary>
        public void CheckInputField()
        {
            if (CanEnableInput())
            {
                inputField.ActivateInputField();
            }
            else
            {
                inputField.DeactivateInputField(true);
            }
        }
        /// <summary>
        /// The energy feedback starts hidden, and the placeholder gets its localized prompt.
        /// </summary>
        public void Start()
        {
            energyChangeFeedback.gameObject.SetActive(false);

            inputFieldPlaceholder.text = MSG.GetWord("enterCommand") + "...";
        }
        public void TouchInputAdn()
        {
            // Only an SC terminal opens the Adn view; on other targets a touch does nothing.
            if (actionLink.osTarget == OSTarget.SC)
            {
                actionLink.OpenAdn();
            }
        }
        public void OnTextEditEnd()
        {
            // Escape discards the edit and brings back the text saved before that key press.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                LoadCurrentInputField();
            }
        }
        public string ReplaceEvenIfEmpty(string fullSentence, string baseString, string replace)
        {
            // string.Replace throws on an empty search string, so an empty baseString, such as
            // endSeparator in dot mode, returns the sentence unchanged.
            if (baseString == "")
            {
                return fullSentence;
            }
            else
            {
                return fullSentence.Replace(baseString, replace);
            }
        }
        public void SaveCurrentInputField()
        {
            saveInputField = inputField.text;
        }
        public void TouchInputEnergie()
        {
            actionLink.OpenEnergie();
        }
    }
}
