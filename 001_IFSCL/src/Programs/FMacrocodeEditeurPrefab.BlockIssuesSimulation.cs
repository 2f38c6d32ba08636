/*
 * Handles the macrocode editor's block mode: stepping through issue lines and main block lines,
 * starting and finishing a block simulation, and refreshing counters and panels. SimulateBlockCode
 * checks the editor state, clears pending fixes, switches to the simulation view and starts the
 * SimulateMacrocode coroutine. EndSimulation writes fixed lines from blockOverlay.copyLinesToFile
 * into the block and recounts issues. It then plays a win or fail sound and fills the result panel
 * before ShowSimulationResult receives the sorted lines. The two list index fields are passed
 * through a line-number lookup to SetLineAt to show the current line.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public partial class FMacrocodeEditeurPrefab : FContentPrefab
	{
		/// <summary>
		/// Only the line number is checked against editedLines_BeforeEDIT; the text in the pair is
		/// ignored.
		/// </summary>
		private bool IsLineEdited(KeyValuePair<int, string> line)
		{
			return blockOverlay.editedLines_BeforeEDIT.ContainsKey(line.Key);
		}

		public void NextBlockIssueLine()
		{
			// The index is a position in the issue list, not a line number. With 3 issues it moves
			// 0, 1, 2 and stops; with none it never moves.
			if (softwareBlock.GetTotalIssues() > 0 && currentBlockIssueLine_listID < softwareBlock.GetTotalIssues() - 1)
			{
				// Outside play mode the sound is skipped, but the index still advances.
				if (Application.isPlaying)
				{
					PlayOneShot(BanqueSonore.instance.data.macro_scroll);
				}
				currentBlockIssueLine_listID++;
				SetLineAt(softwareBlock.GetIssueLine_Num(currentBlockIssueLine_listID), macroCodeLineBlock, true);
			}
		}

		public void NextMainBlockLine()
		{
			// Bounded by the number of code blocks, so the last block cannot be passed.
			if (currentMainBlockLine_listID < software.codeBlocks.Count - 1)
			{
				if (Application.isPlaying)
				{
					PlayOneShot(BanqueSonore.instance.data.macro_upDownBlock);
				}
				currentMainBlockLine_listID++;
				SetLineAt(software.GetBlockLine_Num(currentMainBlockLine_listID), macroCodeLineMain, false);
			}
		}

		public bool IsInputFieldFocused()
		{
			return macroCodeLineBlock.contentTXT_inputField.isFocused;
		}

		public void PrevBlockIssueLine()
		{
			// Zero is the floor, so stepping back from the first issue does nothing.
			if (currentBlockIssueLine_listID > 0)
			{
				if (Application.isPlaying)
				{
					PlayOneShot(BanqueSonore.instance.data.macro_scroll);
				}
				currentBlockIssueLine_listID--;
				SetLineAt(softwareBlock.GetIssueLine_Num(currentBlockIssueLine_listID), macroCodeLineBlock, true);
			}
		}

		private void EndSimulation(int testedTotal, Dictionary<int, string> failedLines, Dictionary<int, string> successfulLines)
		{
			// Only fixes collected during this run are present, because SimulateBlockCode clears
			// the map before starting.
			if (blockOverlay.copyLinesToFile.Count > 0)
			{
				Debug.Log("SIM/ issueFix found " + blockOverlay.copyLinesToFile.Count.ToString() + " to apply");
				// Keys at or above GetTotalLines are never applied. Each applied line replaces the
				// block text and drops out of the issue list.
				for (int line = 0; line < softwareBlock.GetTotalLines(); line++)
				{
					if (blockOverlay.copyLinesToFile.ContainsKey(line))
					{
						string s;
						blockOverlay.copyLinesToFile.TryGetValue(line, out s);
						softwareBlock.codeContent[line] = s;
						softwareBlock.allLinesWithIssues.Remove(line);
					}
				}
			}
			else
			{
				Debug.Log("no issueFix found to apply");
			}
			software.AutoUpdateReadyToCompile_ReadyToCode();
			// The mspace tag makes TextMeshPro draw the digits at a fixed width.
			issuesNumTXT.text = "<mspace=18>" + softwareBlock.GetTotalIssues().ToString();
			editsNumTXT.text = "<mspace=18>" + blockOverlay.editedLines_BeforeEDIT.Count.ToString();
			// Success is judged by the issues left after fixes are applied, not by whether
			// failedLines is empty.
			if (softwareBlock.GetTotalIssues() > 0)
			{
				PlayOneShot(BanqueSonore.instance.data.macro_simFail);
				lastSimulationSuccessful = false;
			}
			else
			{
				PlayOneShot(BanqueSonore.instance.data.macro_simWin);
				lastSimulationSuccessful = true;
			}
			List<KeyValuePair<int, string>> sortFailedLines = failedLines.ToList<KeyValuePair<int, string>>();
			// Sorted by line text with ordinal comparison, not by line number, so uppercase text
			// comes before lowercase.
			sortFailedLines.Sort((KeyValuePair<int, string> pair1, KeyValuePair<int, string> pair2) => {
                return string.Compare(pair1.Value, pair2.Value, System.StringComparison.Ordinal);
            });
			List<KeyValuePair<int, string>> sortSuccessfulLines = successfulLines.ToList<KeyValuePair<int, string>>();
			sortSuccessfulLines.Sort((KeyValuePair<int, string> pair1, KeyValuePair<int, string> pair2) => {
                return string.Compare(pair1.Value, pair2.Value, System.StringComparison.Ordinal);
            });
			simResultContainer.SetActive(true);
			// Killing any running fill first lets a quick rerun restart the reveal from 0 instead
			// of stacking tweens. The result is shown when the 0.5 s fill completes.
			simResultContainer.GetComponent<Image>().DOKill(false);
			simResultContainer.GetComponent<Image>().fillAmount = 0f;
			simResultContainer.GetComponent<Image>().DOFillAmount(1f, 0.5f).OnComplete(() => ShowSimulationResult(testedTotal, sortSuccessfulLines, sortFailedLines));
			// Cleared so the previous result is not visible while the panel fills.
			simResultTXT.text = "";
			UpdateContextualInfo();
		}

		private string GetSoftwareName()
		{
			if (software != null)
			{
				// No separator is inserted, so a name "X" gives "softwareX".
				return "software" + software.nom;
			}
			return "software = none";
		}

		public void OnInit(PrgMacrocodeEditeur _linkedAction)
		{
			linkedAction = _linkedAction;
			if (osTarget == OSTarget.SC)
			{
				GetComponent<Image>().color = skinBgColor_Supercomputer;
                blockContentBG.color = skinBgColor_Supercomputer;
            }
            else
            {
				GetComponent<Image>().color = skinBgColor_Laptop;
				blockContentBG.color = skinBgColor_Laptop;
			}
			Configurer(null, null, -1);
		}

		public void CheckInputField()
		{
			if (CanEnableInput())
			{
				macroCodeLineBlock.contentTXT_inputField.ActivateInputField();
				return;
			}
			macroCodeLineBlock.contentTXT_inputField.DeactivateInputField(true);
		}

		public void SimulateBlockCode()
		{
			// Each guard reports its reason and returns before isSimulating is set, so a rejected
			// start changes nothing.
			if (softwareBlock == null)
			{
				logicAction.CompositeAnomalyQuery("query_blockCodeInEditor");
				return;
			}
			if (macroCodeLineBlock.isEditing)
			{
				logicAction.CompositeSentence("lineBeingEdited", true);
				return;
			}
			if (!simulateReadyPanel.activeSelf)
			{
				logicAction.CompositeSentence("blockCodeNotReadySim", true);
				return;
			}
			isSimulating = true;
			blockOverlay.copyLinesToFile.Clear();
			simulateReadyPanel.SetActive(false);
			simContainer.SetActive(true);
			macroCodeLineBlock.gameObject.SetActive(false);
			macroCodeLineSimulation.gameObject.SetActive(false);
			// A zero-duration tween snaps the overlay scroll back to the top at once.
			DG.Tweening.ShortcutExtensions.DOLocalMoveY(blockOverlay.scrollable, 0f, 0f, false);
			lastSimulationSuccessful = false;
			UpdateContextualInfo();
			StartCoroutine(SimulateMacrocode());
		}

		public void OnCompilationEnds_OrClose()
		{
			// Does nothing unless a compilation was running in the compiler window.
			if (isCompilingInCompilerWindow)
			{
				compilationOverlay.Hide();
				isCompilingInCompilerWindow = false;
				UpdateContextualInfo();
			}
		}

		public void OnBlockOverlayHidden()
		{
			mainBlockCanvasGroup.alpha = 1f;
			// The localized word for code block selection replaces the [X] placeholder.
			consoleModeTXT.text = MSG.GetWord("macroModeX").Replace("[X]", MSG.GetWord("codeblockSelection"));
		}

		public void OnLineEdited(int lineNum)
		{
			// With no block loaded, there is no edit count to show.
			if (softwareBlock == null)
			{
				return;
			}
			editsNumTXT.text = "<mspace=18>" + blockOverlay.editedLines_BeforeEDIT.Count.ToString();
			UpdateContextualInfo();
		}
	}
}
