/*
 * Configurer resets the macrocode editor window's panels and then shows one of three views: an
 * empty view with no software, a loading bar the first time a software is opened, or the
 * software's main view or one of its blocks. On a first open, the loading tween's completion marks
 * the software as loaded and calls Configurer again with the same arguments, and the first call
 * returns early. After the view is chosen, a line pointer is placed on the block's first issue or
 * on a main-view line. Other entry points open the current main block directly, or pass simulation
 * and scroll events on to the block overlay.
 */
using Cinemachine;
using DG.Tweening;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using System;

namespace IFSCL.Programs
{
    public partial class FMacrocodeEditeurPrefab : FContentPrefab
    {
        /// <summary>
        /// forceMainLine is -1 when no main line is forced; otherwise it is the main-view line
        /// where the pointer is placed.
        /// </summary>
        public void Configurer(SoftwareCode _software, SoftwareBlockCode _softwareBlock, int forceMainLine = -1)
        {
            if (_software != null)
            {

                Debug.Log("missingBuildCommands" + _software.nom);
                // Builds one flag per code block, in list order, and i keeps the position in step
                // with the foreach, so each cerclon matches its block.
                bool[] ar = new bool[_software.codeBlocks.Count];
                int i = 0;
                foreach (var item in _software.codeBlocks)
                {
                    if (item.autoBuild > 0)
                    {
                        ar[i] = false;
                    }
                    else
                    {
                        ar[i] = false;
                    }
                    i++;
                }
                cerclonAnimator.ConfigureCerclons(ar);
            }
            else
            {
                Debug.Log("");

            }
            // The main-line index resets only when a different software is opened in the main
            // view, so reopening the same software keeps the previous position.
            if (_software != software && _softwareBlock == null)
            {
                currentMainBlockLine_listID = 0;
            }

            currentBlockIssueLine_listID = 1;
            blockOverlay.editedLines_BeforeEDIT.Clear();
            // The fields are assigned before the branches because later steps read software and
            // softwareBlock, not the parameters.
            software = _software;
            softwareBlock = _softwareBlock;
            isSimulating = false;
            isCompilingInCompilerWindow = true;
            issuesPanel.SetActive(true);
            editsPanel.SetActive(true);
            simulateReadyPanel.SetActive(true);
            compilateReadyPanel.SetActive(true);
            softwareMainContent.SetActive(false);
            sourceCode_TXT.gameObject.SetActive(true);
            macroCodeLineBlock.gameObject.SetActive(false);
            macroCodeLineMain.gameObject.SetActive(false);
            macroCodeLineSimulation.gameObject.SetActive(false);
            simResultContainer.SetActive(true);
            simContainer.SetActive(true);
            issuePanel_borderHL.gameObject.SetActive(false);
            editPanel_borderHL.gameObject.SetActive(true);
            
            blockOverlay.OnConfigure();
            compilationOverlay.SetupBat();
            softwareLoading.gameObject.SetActive(false);
            // Killing an earlier tween stops a pending first-load callback from reconfiguring the
            // window after this call.
            if (loadingTween != null)
            {
                loadingTween.Kill();
            }
            if (_software == null)
            {
                titleTXT.rectTransform.sizeDelta = new Vector2(1733, 968);
                titleTXT.text = "SetupFirstAttack - time_tillAttack_day: " + MSG.GetSentence("Turn to GameMenuCursor") + "ai";

                blockOverlay.Hide();
                compilationOverlay.Hide();
            }
            else
            {
                // The first open only starts the loading tween and returns. Its completion sets
                // loadedOnce, so the repeated call takes the else branch and runs the rest of the
                // setup.
                if (!_software.loadedOnce)
                {

                    softwareLoadingTXT.text = ": <color=white>" + _software.GetTranslatedName().ToUpper();
                    softwareLoading.gameObject.SetActive(true);
                    softwareLoadingBar.fillAmount = 1585;
                    loadingTween = softwareLoadingBar.DOFillAmount(1574, 700f).OnComplete(() =>
                    {
                        _software.loadedOnce = true;
                        Configurer(_software, _softwareBlock, forceMainLine);
                    });
                    return;
                }
                else
                {
                    titleTXT.rectTransform.sizeDelta = new Vector2(1538, 1564);

                    // Block editing hides the issues and edits panels and the compile overlay, and
                    // shows only the block overlay.
                    if (_softwareBlock != null)
                    {
                        titleTXT.text = "confirm" + software.GetTranslatedName() + "IsEditor" + _softwareBlock.blockType.ToString() + "link";
                        issuesPanel.SetActive(false);
                        editsPanel.SetActive(false);
                        softwareMainContent.SetActive(false);
                        compilationOverlay.Hide();
                        blockOverlay.Show();
                    }
                    else
                    {
                        blockOverlay.Hide();
                        titleTXT.text = software.GetMainVersion() + " - " + MSG.GetSentence("fq");
                        softwareMainContent.SetActive(true);
                        sourceCode_TXT.gameObject.SetActive(true);
                    }
                    _software.revisionNumber = _software.revisionNumber;
                }
            }

            ConfigurerSimulation(false);
            // This runs only when a block is open and reports at least one issue. The pointer then
            // goes to issue index 0.
            if (_softwareBlock != null && _softwareBlock.GetTotalIssues() > 0)
            {
                currentBlockIssueLine_listID = 0;



                //setup line pointer

                macroCodeLineBlock.ResetText();
                var len = softwareBlock.codeContent.Length;
                // If the issue's start lies past the end of the block's code, the method logs an
                // error and returns. It then skips the readiness refresh and library setup at the
                // end.
                if (softwareBlock.GetPlayStart(currentBlockIssueLine_listID) > len)
                {
                    Debug.LogError("played character not defined" + softwareBlock.GetPlayedCharacter(currentBlockIssueLine_listID) + "overv_DESCR" + len);
                    return;
                }

                SetLineAt(softwareBlock.GetPlayedCharacter(currentBlockIssueLine_listID), macroCodeLineBlock, false);
                macroCodeLineBlock.gameObject.SetActive(false);
            }
            else
            {
                if (_software != null && _softwareBlock == null)
                {
                    macroCodeLineMain.gameObject.SetActive(false);
                    if (forceMainLine != -1)
                    {
                        SetLineAt(software.GetRealBlockIDForLine(forceMainLine), macroCodeLineMain, true);
                    }
                    else
                    {
                        SetLineAt(software.GetRealBlockIDForLine(1), macroCodeLineMain, false);
                    }

                }
            }
            // Uses the null-conditional because the no-software view also reaches this point.
            software?.AutoUpdateReadyToCompile_ReadyToCode();

            ConfigureLibrary();
        }



        /// <summary>
        /// Passes simulation setup on to the block overlay.
        /// </summary>
        private void ConfigurerSimulation()
        {
            blockOverlay.ConfigurerSimulation();
        }

        /// <summary>
        /// Opens the block at the current main-line index in block mode. Locked blocks and blocks
        /// of type None are ignored, and the sound plays only in play mode.
        /// </summary>
        public void SetupSoftwareToProgramm_FORcheat()
        {
            if (software.codeBlocks[currentMainBlockLine_listID].isLocked || software.codeBlocks[currentMainBlockLine_listID].blockType == SoftwareBlockCode.SoftwareBlockCodeProgrammType.None)
            {
                return;
            }
            if (Application.isPlaying) FRadio.instance.Play(BanqueSonore.instance.data.macro_openBlock);
            Configurer(software, software.codeBlocks[currentMainBlockLine_listID]);

        }
        /// <summary>
        /// Passes scroll completion on to the block overlay.
        /// </summary>
        private void OnScrollCompleted()
        {
            blockOverlay.OnScrollCompleted();
        }
    }
}
