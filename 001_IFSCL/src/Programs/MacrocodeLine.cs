/*
 * Drives one row of a macrocode editor: it places and labels itself, switches between editing,
 * issue (red), OK (blue), access and locked (grey) looks, and writes edits back through its link.
 * A click on a block row toggles StartEdit and CompleteEdit. CompleteEdit fades the background,
 * then ApplyEdit stores the pre-edit text for undo in link.blockOverlay.editedLines_BeforeEDIT,
 * and UpdateTEXT rewrites that line of link.codeContentBlock_TXT and passes every line to
 * link.ReformText. Each state setter kills running tweens before recoloring, and outside play mode
 * the tweens are replaced by direct assignments.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class MacrocodeLine : MonoBehaviour
	{
        public GameObject originalLine;
        public TextMeshProUGUI originalLine_contentTXT;
        public Image bgLine;
        public RectTransform line;
        public TextMeshProUGUI contentTXT;
        public TMP_InputField contentTXT_inputField;
        public TextMeshProUGUI lineTXT;
        public TextMeshProUGUI verbTXT;
        public Color lightBlue;
        public Color darkBlue;
        public Color black;
        public Color darkRed;
        public Color lightRed;
        public Color grey;
        public Color greyBg;
        public Color lightPurple;
        public Color purple;
        public float width;
        public Image arrowUp;
        public Image arrowDown;
        public bool isEditing;
        public FMacrocodeEditeurPrefab link;
        public MacroLineType lineType;
        public int currentLineNum;

        /// <summary>
        /// The input field starts disabled, so nothing can be typed until StartEdit enables it.
        /// </summary>
        public void Awake()
        {
            if (contentTXT_inputField != null) {
                contentTXT_inputField.enabled = false;
                contentTXT_inputField.DeactivateInputField(true);
            }
        }

        /// <summary>
        /// Only block and main rows react; a simulation row ignores the click. A main row hands the
        /// click to link.OnAccessClick instead of editing.
        /// </summary>
        public void OnClick() {
            if (lineType == MacroLineType.block) {
                if (isEditing) CompleteEdit();
                else StartEdit();
            }
            else if (lineType == MacroLineType.main) {
                link.OnAccessClick();
            }
        }
        /// <summary>
        /// DoSimAnim sets this to 1.5 just before driving its fill and color tweens.
        /// </summary>
        private float duration = .01f;

        /// <summary>
        /// A main row takes its label from the lineNumber-th line of link.linesMain_TXT, so
        /// lineNumber must be below that text's line count. A block row shows the number
        /// zero-padded to three digits, so 7 becomes "007".
        /// </summary>
        public void SetLineAt_Y(float posY, int lineNumber, string content)
        {
            transform.localPosition = new Vector2(transform.localPosition.x, posY);
            if (lineType == MacroLineType.main)
                lineTXT.text = link.linesMain_TXT.text.Split('\n')[lineNumber];
            else
                lineTXT.text = string.Format("{0:000}", lineNumber);
            if (contentTXT_inputField != null) {
                DebugLogList.LogSoftwareCode("set contentTXT_inputField.text ");
                contentTXT_inputField.text = MSG.RemoveRichText(content);
            }
            contentTXT.text = MSG.RemoveRichText(content);
            currentLineNum = lineNumber;
            // In play mode the row collapses to zero height and grows back over 0.1 s. Outside
            // play mode tweens do not advance, so full scale is set at once.
            if (Application.isPlaying)
            {
                transform.localScale = new Vector3(1, 0, 1);
                transform.DOScaleY(1, .1f);
            }
            else
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            UpdateArrows();
        }

        public void ResetContent()
        {
            SetIssueEdit();
        }

        #region anims ///==========
        
        /// <summary>
        /// Restarts the fill from empty and white, then fills it over 1.5 s while tinting to
        /// lightPurple or purple depending on lighter.
        /// </summary>
        public void DoSimAnim(bool lighter)
        {
            bgLine.fillAmount = 0;
            bgLine.color = Color.white;
            duration = 1.5f;
            bgLine.DOFillAmount(1, duration);
            if (lighter) bgLine.DOColor(lightPurple, duration);
            else bgLine.DOColor(purple, duration);
        }
        

        public void ClearSim()
        {
            bgLine.fillAmount = 0;
        }

        /// <summary>
        /// Only the first edit of a line number stores its original text, so later edits keep the
        /// earliest text for undo.
        /// </summary>
        void ApplyEdit()
        {
            //ADD TO PERSISTANT LIST for undo
            if (!link.blockOverlay.editedLines_BeforeEDIT.ContainsKey(currentLineNum))
            {
                // On a first edit that leaves the text equal to the original once rich text is
                // stripped, no undo entry is added and the code text is not rewritten. The row
                // just returns to the issue look.
                if (MSG.RemoveRichText(contentTXT.text) == MSG.RemoveRichText(originalLine_contentTXT.text)) //revert
                {
                    SetIssueEdit();
                }
                else
                {
                    link.blockOverlay.editedLines_BeforeEDIT.Add(currentLineNum, MSG.RemoveRichText(originalLine_contentTXT.text));
                    UpdateTEXT();
                }
            }
            else
            {
                // A line already tracked is always rewritten, even if the text now matches the
                // original again.
                UpdateTEXT();
            }
            UpdateArrows();
            // The link is notified on every path, after the arrows reflect the new state.
            link.OnLineEdited(currentLineNum);
        }

        public void CompleteEdit()
        {
            if(Application.isPlaying)
			    //PLAY SOUND
                link.PlayOneShot(BanqueSonore.instance.data.scipioLetterAdd);
				
			verbTXT.text = "...";
            // ApplyEdit runs only from the fade's OnComplete. A DOKill on bgLine before the fade
            // ends, as the state setters do, stops it without applying the edit.
            if (Application.isPlaying)
            {
				bgLine.DOKill();
                bgLine.DOColor(Color.white, .1f).OnComplete(() => { ApplyEdit(); });
            }
            else
            {
                bgLine.color = Color.white;
                ApplyEdit();
            }
        }
        #endregion


        #region actions ///=============

        /// <summary>
        /// Red issue state. It leaves editing, disables the input field, hides the original-line
        /// preview and brings the row back to height 16.
        /// </summary>
        public void SetIssueEdit()
        {
            isEditing = false;
			bgLine.DOKill();
            verbTXT.text = "EDIT";
			contentTXT.color = lightRed;
			lineTXT.color = lightRed;
			verbTXT.color = lightRed;
            bgLine.color = darkRed;
            if (contentTXT_inputField) {
                contentTXT_inputField.DeactivateInputField(true);
                contentTXT_inputField.enabled = false;
            }
			if (originalLine)
				originalLine.SetActive(false);
            if (Application.isPlaying)
            {
                line.DOKill();
                line.DOSizeDelta(new Vector2(width,16), .5f);
                
                line.GetComponent<LanvoVo.AlphaInOutUI>().Reset();
            }
            else
            {
                line.sizeDelta = new Vector2(width,16);
            }

            UpdateArrows();
        }

        /// <summary>
        /// Uses the issue look but relabels the verb to ACCESS.
        /// </summary>
        public void SetAccessModeIssue()
        {
            SetIssueEdit();
            isEditing = false;
            verbTXT.text = "ACCESS";
            UpdateArrows();
        }

        /// <summary>
        /// Blue OK state. Unlike the issue and locked setters it does not refresh the arrows;
        /// ApplyEdit and SetAccessMode do that after calling it.
        /// </summary>
        public void SetEditOk()
        {
            isEditing = false;
			bgLine.DOKill();
            verbTXT.text = "EDIT";
			contentTXT.color = lightBlue;
			lineTXT.color = contentTXT.color;
			verbTXT.color = contentTXT.color;
            bgLine.color = darkBlue;
            if (contentTXT_inputField) {
                contentTXT_inputField.DeactivateInputField(true);
                contentTXT_inputField.enabled = false;
            }
			if (originalLine)
				originalLine.SetActive(false);
            if (Application.isPlaying)
            {
                line.DOKill();
                line.DOSizeDelta(new Vector2(width,16), .5f);
            
                line.GetComponent<LanvoVo.AlphaInOutUI>().Reset();
            }
            else
            {
                line.sizeDelta = new Vector2(width,16);
            }
        }

        public void SetAccessMode()
        {
            SetEditOk();
            isEditing = false;
            verbTXT.text = "ACCESS";
            UpdateArrows();
        }

        /// <summary>
        /// Grey locked state, with the same input and size reset as the other setters.
        /// </summary>
        public void SetLockedMode()
        {
            isEditing = false;
            bgLine.DOKill();
            verbTXT.text = "LOCKED";
            contentTXT.color = grey;
            lineTXT.color = grey;
            verbTXT.color = grey;
            bgLine.color = greyBg;
            if (contentTXT_inputField) {
                contentTXT_inputField.DeactivateInputField(true);
                contentTXT_inputField.enabled = false;
            }
            if (originalLine)
                originalLine.SetActive(false);
            if (Application.isPlaying)
            {
                line.DOKill();
                line.DOSizeDelta(new Vector2(width,16), .5f);

                line.GetComponent<LanvoVo.AlphaInOutUI>().Reset();
            }
            else
            {
                line.sizeDelta = new Vector2(width,16);
            }

            UpdateArrows();
        }

        void UpdateTEXT()
        {
            //get block info
            var tmpSplits = link.codeContentBlock_TXT.text.Split('\n');
            //save text input
            string tmpInput = StringExtensions.RemoveWhitespace(MSG.RemoveRichText(contentTXT.text));
            DebugLogList.LogSoftwareCode("apply change, line => " + tmpInput + " | charCount=" + tmpInput.Length);
            // Only tab, LF, CR and printable ASCII (0x20 to 0x7E) survive, so an input "x=1é"
            // becomes "x=1".
            tmpInput = System.Text.RegularExpressions.Regex.Replace(tmpInput, @"[^\u0009\u000A\u000D\u0020-\u007E]", "");
            DebugLogList.LogSoftwareCode("with r & n removal, line => " + tmpInput + " | charCount=" + tmpInput.Length);
            // editing the splitted content line with input
            tmpSplits[currentLineNum] = "<line-indent=29>" + tmpInput + "</line-indent>";
            //put back in main code : replace the lines()
            link.ReformText(tmpSplits);           
            // After the code text is rebuilt the row shows the blue OK look.
            SetEditOk();
        }


        /// <summary>
        /// The preview shows the saved pre-edit text if this line was edited before, otherwise the
        /// current content. The original text therefore stays visible across repeated edits.
        /// </summary>
        public void StartEdit()
        {
			if (Application.isPlaying)
			{
				link.PlayOneShot(BanqueSonore.instance.data.citymapGyroBip);
				bgLine.DOKill();
			}
			
			//GetInputText::
            string inputText;
            if (link.blockOverlay.editedLines_BeforeEDIT.ContainsKey(currentLineNum))
            {
                link.blockOverlay.editedLines_BeforeEDIT.TryGetValue(currentLineNum, out inputText);

                DebugLogList.LogSoftwareCode("reload originSavedValue: " + inputText + " | charCount=" + inputText.Length);
                inputText = MSG.RemoveRichText(inputText);
            }
            else
            {
                inputText = MSG.RemoveRichText(contentTXT.text);
            }

            isEditing = true;
            verbTXT.text = "EDITING";
			contentTXT.color = black;
			lineTXT.color = black;
			verbTXT.color = black;
            bgLine.color = lightBlue;
            // The caret move waits a frame in MoveTextEnd, so it happens after the field has been
            // activated.
            if (contentTXT_inputField) {
                contentTXT_inputField.enabled = true;
                contentTXT_inputField.ActivateInputField();
                StartCoroutine(MoveTextEnd());
            }
			originalLine.SetActive(true);
            originalLine_contentTXT.text = "<line-indent=29>" + inputText;

            if (Application.isPlaying)
            {
				line.DOKill();
                // The row snaps to height 5 and grows to 16 over 0.2 s, a short pop on entering
                // edit mode.
                line.sizeDelta = new Vector2(width, 5);
                line.DOSizeDelta(new Vector2(width,16), .2f);

                line.GetComponent<LanvoVo.AlphaInOutUI>().Reset();

                // Keyboard focus is requested only in play mode, after the input field is active.
                link.logicAction.GiveKeyboardFocus();
            }
            else
            {
                line.sizeDelta = new Vector2(width,16);
            }
            

            UpdateArrows();

            // The link refreshes its contextual info once the row is in editing state.
            link.UpdateContextualInfo();
        }

        #endregion






        #region arrows
        /// <summary>
        /// The hide flags are crossed: at the first index forceHideDown is set and it hides
        /// arrowUp, and at the last index arrowDown is hidden. For example, a main row with listID
        /// 0 out of 3 blocks hides arrowUp and shows arrowDown. Both arrows hide while editing, and
        /// simulation rows leave them untouched.
        /// </summary>
        public void UpdateArrows()
        {
            if (lineType == MacroLineType.simulation) return;
            bool forceHideUp = false; bool forceHideDown = false;
            //if it's main => check at array level >> 0 and (count - 1)
            if (lineType == (int)MacroLineType.main)
            {
                if (link.currentMainBlockLine_listID <= 0) forceHideDown = true;
                if (link.currentMainBlockLine_listID >= (link.software.codeBlocks.Count - 1)) forceHideUp = true;   
            }
            else if ((int)lineType == (int)MacroLineType.block)
            {
                if (link.currentBlockIssueLine_listID <= 0) forceHideDown = true;
                if (link.currentBlockIssueLine_listID >= (link.softwareBlock.GetTotalIssues() - 1)) forceHideUp = true;
            }
            // The arrows copy the verb color, so this must run after any recoloring to match the
            // current state.
            arrowDown.color = verbTXT.color;
            arrowUp.color = verbTXT.color;
            arrowDown.gameObject.SetActive(forceHideUp == false && isEditing == false);
            arrowUp.gameObject.SetActive(forceHideDown == false && isEditing == false);        
        }
        #endregion


        #region COROUTINE
        /// <summary>
        /// Waits until the end of the frame, then puts the caret at the end without extending a
        /// selection.
        /// </summary>
        public System.Collections.IEnumerator MoveTextEnd()
        {
            yield return new WaitForEndOfFrame();
            contentTXT_inputField.MoveTextEnd(false);
        }
        #endregion
	}
}
