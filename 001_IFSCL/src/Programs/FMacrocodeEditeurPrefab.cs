/*
 * Drives a macrocode editor window with two views: a main view listing the code blocks of a
 * SoftwareCode, and a block view showing the lines of one SoftwareBlockCode. A MacrocodeLine
 * highlight can be placed on either view. SetLineAt puts a highlight on a text line and picks its
 * mode from the selected block's lock and issue state, or from the set of already fixed lines.
 * OnKeyboardShortcuts sends Enter and arrow keys to whichever view is active. Those handlers share
 * currentMainBlockLine_listID and softwareBlock, and CompileSourceCode checks them and the coding
 * status before it starts compiling behind an overlay.
 */
using IFSCL.RealWorld;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class FMacrocodeEditeurPrefab : FContentPrefab
    {
        public PrgMacrocodeEditeur linkedAction;
        public Color skinBgColor_Supercomputer, skinBgColor_Laptop;
        public TMPro.TextMeshProUGUI titleTXT, codeContentBlock_TXT, editsNumTXT, issuesNumTXT;
        public GameObject issuesPanel, editsPanel, simulateReadyPanel;
        public MacrocodeLine macroCodeLineBlock;
        public Transform blockContentTransform;
        public Image issuePanel_borderHL, editPanel_borderHL;
        public GameObject backButton, simulateButton, isEditingButton;

        public CanvasGroup softwareLoading;
        public Image softwareLoadingBar;
        public TMPro.TextMeshProUGUI softwareLoadingTXT;

        //theOnlyOne software de la page principale
        public MacrocodeHyperblockScreen hyperblockScreen;
        public TMPro.TextMeshProUGUI codeContentMain_TXT, linesMain_TXT;
        public TMPro.TextMeshProUGUI sourceCode_TXT;
        public MacrocodeLine macroCodeLineMain;
        public Transform mainContentTransform;
        public GameObject compilatingPanel, compilateReadyPanel, needsRevisionPanel;
        public MacrocodeOverlay blockOverlay;
        public CanvasGroup mainBlockCanvasGroup;

        //LeftBloc
        public GameObject simContainer;
        public Image simFill;
        public MacrocodeLine macroCodeLineSimulation;
        public GameObject simResultContainer;
        public TMPro.TextMeshProUGUI simResultTXT;

        [Header("--------------------------"), Sirenix.OdinInspector.ReadOnly]
        public bool isSimulating;

        //rightright block
        public GameObject softwareMainContent;
        public MacrocodeOverlay compilationOverlay;
        public bool isCompilingInCompilerWindow = false;

        //shared var
        [Header("--------------------------"), Sirenix.OdinInspector.ReadOnly]
        public int currentMainBlockLine_listID, currentBlockIssueLine_listID = 0;
        [Sirenix.OdinInspector.ReadOnly]
        public SoftwareCode software;
        [Sirenix.OdinInspector.ReadOnly]
        public SoftwareBlockCode softwareBlock;

        public Image blockContentBG;
        public ReadySyncTooltip readySyncTooltip;

        public IFSCL.UI.CerclonsAnimator cerclonAnimator;

        //bloc notice
        public GameObject consoleMode;
        public TMPro.TextMeshProUGUI consoleModeTXT;

        public AudioSource compileLoop;
        public Tween loadingTween;
        public bool updateMainCodeNeeded = false;
       
        /// <summary>
        /// Puts a newline between entries but none after the last, so ["a","b"] becomes "a\nb" and
        /// an empty array clears the block text.
        /// </summary>
        public void ReformText(string[] linesSplitArray)
        {
            string completString = "";
            int i = 0;
            foreach (var item in linesSplitArray)
            {
                completString += item;
                i++;
                if (i < linesSplitArray.Length) completString += "\n";
            }
            codeContentBlock_TXT.text = completString;
        }

        bool lastSimulationSuccessful;

        /// <summary>
        /// Overwritten with a random value each time SetLineAt scrolls the block view, so a value
        /// set in the inspector does not last past the first scroll.
        /// </summary>
        public float offset = -50;

        /// <summary>
        /// Moves a highlight line onto lineNumber of the main or block text, shows that line's text
        /// in it, sets its visual mode and can scroll the block view to it. It reads TextMeshPro
        /// textInfo, so the text must already have been laid out.
        /// </summary>
        public void SetLineAt(int lineNumber, MacrocodeLine _line, bool andScrollAround = false)
        {
            TMPro.TMP_LineInfo lContent;
            TMPro.TextMeshProUGUI td;
            int totalLines;
            float mainLinePosOrigin;
            string lineContentString;
            // The main view counts lines from the laid-out text. The block view counts entries in
            // softwareBlock.codeContent, but both then read layout and raw text from their own
            // displayed text.
            if (_line.lineType == MacroLineType.main)
            {
                totalLines = codeContentMain_TXT.textInfo.lineCount;
                if (lineNumber > totalLines)
                {
                    Debug.LogError("trying to fetch line num: " + lineNumber.ToString() + " that is higher than lineCount: " + totalLines.ToString());
                    return;
                }
                td = codeContentMain_TXT;                
                lContent = td.textInfo.lineInfo[lineNumber];
                mainLinePosOrigin = td.rectTransform.rect.y;
                lineContentString = td.text.Split('\n')[lineNumber];
            }
            else
            {
                totalLines = softwareBlock.codeContent.Length;
                if (lineNumber > totalLines)
                {
                    Debug.LogError("trying to fetch line num: " + lineNumber.ToString() + " that is higher than lineCount: " + totalLines.ToString());
                    return;
                }
                td = codeContentBlock_TXT;
                lContent = td.textInfo.lineInfo[lineNumber];
                mainLinePosOrigin = td.rectTransform.rect.y;
                lineContentString = td.text.Split('\n')[lineNumber];
            }
            // Rich-text tags are stripped so the highlight shows the bare line before any indent
            // tag is added back.
            lineContentString = MSG.RemoveRichText(lineContentString);
            if (_line.lineType == MacroLineType.block)
            {
                lineContentString = "<line-indent=29>" + lineContentString;//indent blocks cotent to avoid putting symbol +- on it
            }

            // The line's descender is added to the text rect's y, then scaled: a descender of -40
            // and a rect y of -200 give -240, then -156 after the 0.65 factor.
            float newPosY = lContent.descender + mainLinePosOrigin;
            // The main highlight's mode comes from the block at currentMainBlockLine_listID, not
            // from lineNumber. Locked or notice blocks take priority over issues, so a locked
            // block with issues still shows as locked.
            if (_line == macroCodeLineMain)
            {
                DebugLogList.LogSoftwareCode("currentMainBlockLine_listID " + currentMainBlockLine_listID + " | max= " + software.codeBlocks.Count);
                if (software.codeBlocks[currentMainBlockLine_listID].isLocked || software.codeBlocks[currentMainBlockLine_listID].blockType == CodeBlockType.notice)
                {
                    _line.SetLockedMode();
                }
                else
                if (software.codeBlocks[currentMainBlockLine_listID].GetTotalIssues() > 0)
                {
                    _line.SetAccessModeIssue();
                }
                else _line.SetAccessMode();
            }
            // Block lines found among the lines fixed before editing show as edit-ok, and every
            // other line shows as an issue.
            if (_line == macroCodeLineBlock)
            {
                if (blockOverlay.editedLines_BeforeEDIT.ContainsKey(lineNumber))
                {
                    _line.SetEditOk();
                }
                else _line.SetIssueEdit();
            }
            newPosY *= 0.65f;
            _line.SetLineAt_Y(newPosY, lineNumber, lineContentString);
            DebugLogList.LogSoftwareCode("SetLineAt " + lineNumber + " at Y " + newPosY + " | " + lineContentString);

            // Only the block highlight scrolls. The target is the line's negated anchored y times
            // the scrollable's y scale plus the offset: y -500 at scale 0.5 with offset -300 gives
            // 250 - 300 = -50.
            if (_line == macroCodeLineBlock && andScrollAround)
            {
                offset = Random.Range(-270, -370);
                //block content scroll
                float trueScaleX = blockOverlay.scrollable.GetComponent<RectTransform>().localScale.y;
                float posY = (-_line.GetComponent<RectTransform>().anchoredPosition.y) * trueScaleX + offset;

                // Outside play mode the position is set at once instead of tweened.
                if (!Application.isPlaying)
                {
                    blockOverlay.scrollable.anchoredPosition = new Vector2(blockOverlay.scrollable.GetComponent<RectTransform>().anchoredPosition.x, posY);
                }
                else
                {
                    // Killing earlier tweens first keeps a previous scroll from fighting the new
                    // one. OnScrollStarted and OnScrollCompleted bracket the 0.6 second move.
                    blockOverlay.scrollable.DOKill();
                    blockOverlay.OnScrollStarted();
                    blockOverlay.scrollable.DOLocalMoveY(posY, 0.6f).OnComplete(() => {
                        blockOverlay.OnScrollCompleted();
                    });
                }

                DebugLogList.LogSoftwareCode("METHOD FOUND = " + softwareBlock.GetMethodOfLine(lineNumber));
            }
        }
        /// <summary>
        /// Rewrites the issue counter every frame in monospaced digits while a block is open.
        /// </summary>
        public void Update()
        {
            if (softwareBlock != null)
            {
                issuesNumTXT.text = "<mspace=18>" + ((softwareBlock.GetTotalIssues() == 0) ? "0" : softwareBlock.GetTotalIssues().ToString());
            }
        }

        /// <summary>
        /// Resets both selection indexes to the first entry and hides the loading, hyperblock and
        /// block overlay panels, so each opening starts from the main listing.
        /// </summary>
        public void OnOpenStarted()
        {
            currentMainBlockLine_listID = 0;
            currentBlockIssueLine_listID = 0;
            softwareLoading.gameObject.SetActive(false);
            hyperblockScreen.gameObject.SetActive(false);
            blockOverlay.gameObject.SetActive(false);
        }

        /// <summary>
        /// True only when the target OS console is booted, the window is open and not minimized,
        /// and the block highlight is in editing mode.
        /// </summary>
        bool CanEnableInput()
        {
            return Pupitre.GetByOS(osTarget).GetStatus() == BootStatus.booted && !logicAction.IsMinimized() && logicAction.IsOpen(true) && macroCodeLineBlock.isEditing;
        }
        /// <summary>
        /// Only the first matching view handles keys, in this order: simulation result, main
        /// listing, block view, block overlay. GetKeyDown is true only on the frame of the press,
        /// so this must be polled every frame.
        /// </summary>
        public void OnKeyboardShortcuts()
        {
            if (simResultContainer.activeSelf)
            {
                if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
                {
                    OnConfirmResult();
                }
            }
            else
            if (macroCodeLineMain.gameObject.activeInHierarchy)
            {
                if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.RightArrow))
                {
                    OnAccessClick();
                }
                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    PrevMainBlockLine();
                }
                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    NextMainBlockLine();
                }
            }
            else
            if (macroCodeLineBlock.gameObject.activeInHierarchy)
            {
                if (macroCodeLineBlock.isEditing)
                {
                    if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
                    {
                        macroCodeLineBlock.CompleteEdit();
                    }
                }
                else
                {
                    // Outside editing, Enter hides the simulate-ready panel before starting an
                    // edit. Left and Right act only while the back or simulate button is visible.
                    if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
                    {
                        simulateReadyPanel.SetActive(false);
                        macroCodeLineBlock.StartEdit();
                    }
                    if (Input.GetKeyDown(KeyCode.UpArrow))
                    {
                        PrevBlockIssueLine();
                    }
                    if (Input.GetKeyDown(KeyCode.DownArrow))
                    {
                        NextBlockIssueLine();
                    }
                    if (Input.GetKeyDown(KeyCode.LeftArrow) && backButton.activeInHierarchy)
                    {
                        OnClickBack();
                    }
                    if (Input.GetKeyDown(KeyCode.RightArrow) && simulateButton.activeInHierarchy)
                    {
                        OnClickSim();
                    }
                    
                }
            }
            else if (blockOverlay.gameObject.activeInHierarchy)
            {
                if (Input.GetKeyDown(KeyCode.LeftArrow) && backButton.activeInHierarchy)
                {
                    OnClickBack();
                }
            }
        }

        public void OnClickSim()
        {
            SimulateBlockCode();
        }

        /// <summary>
        /// Uses the same locked and notice test as SetLineAt, so a block shown as locked cannot be
        /// opened from here. Configurer then opens the selected block.
        /// </summary>
        public void OnAccessClick()
        {
            if (!(software.codeBlocks[currentMainBlockLine_listID].isLocked || software.codeBlocks[currentMainBlockLine_listID].blockType == CodeBlockType.notice))
            {
                // The sound plays only in play mode.
                if (Application.isPlaying) this.PlayOneShot(BanqueSonore.instance.data.macro_openBlock);
                Configurer(software, software.codeBlocks[currentMainBlockLine_listID]);
            }
        }
        public void OnClickEditForWriting()
        {
            if (softwareBlock != null)
            {
                blockOverlay.editedLines_BeforeEDIT = softwareBlock.allLinesNoIssue;
                string[] linesBlockSplit = codeContentBlock_TXT.text.Split('\n');
                for (int i = 1; i < codeContentBlock_TXT.textInfo.lineCount; i++)
                {
                    if (blockOverlay.editedLines_BeforeEDIT.ContainsKey(i))
                    {
                        softwareBlock.allLinesNoIssue.TryGetValue(i, out string fixedLINE);
                        linesBlockSplit[i] = "<line-indent=29>" + fixedLINE + "</line-indent>";
                        // The whole block text is rebuilt after every replacement, so the text
                        // holds all fixes made so far at each step.
                        ReformText(linesBlockSplit);
                    }
                }
                UpdateCodeTXT(true);
            }
        }

        /// <summary>
        /// Compiles only from the main listing with a software loaded. Revision-type statuses
        /// report that revision is needed; any status other than readyToCompile or readyToSync
        /// reports unresolved issues.
        /// </summary>
        public void CompileSourceCode()
        {
            if (softwareBlock != null)
            {
                MSG.AffDebugInfo("TODO 46X need to go back on main display error message");
                return;
            }
            else
            if (software == null)
            {
                MSG.AffDebugInfo("TODO 46X display warning there's no software");
                return;
            }
            else
            {
                var stat = software.codingStatus;
                if (stat == CodingStatus.needsCodeSession || stat == CodingStatus.needsRevision || stat == CodingStatus.underRevision)
                {
                    logicAction.AffSentence("codeCompilationFailed_revisionNeeded", MSGcolor.grey);
                    return;
                }
                else if (software.codingStatus != CodingStatus.readyToCompile && software.codingStatus != CodingStatus.readyToSync)
                {
                    logicAction.CompositeSentence("unresolvedIssuesLeft", true);
                    return;
                }
            }
            // While a compilation is running, further calls return here, so the overlay and
            // coroutine start only once.
            if (isCompilingInCompilerWindow) return;
            isCompilingInCompilerWindow = true;
            UpdateContextualInfo();
            this.PlayOneShot(BanqueSonore.instance.data.macro_startCompil);

            // DelayedCompilation starts only in the overlay's show callback, after the flag,
            // contextual info and start sound are already set.
            compilationOverlay.Show(() => StartCoroutine(DelayedCompilation()));
        }
    }
}
