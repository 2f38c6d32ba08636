/*
 * Coroutine that replays the player's edits on issue lines as an animated simulation, then reports
 * which edits fixed their issue. The on-screen code text is split into lines and stripped of rich
 * text. Each edited issue line is scrolled into view, animated and checked with
 * softwareBlock.HasLineIssue. Fixed lines move from blockOverlay.editedLines_BeforeEDIT into
 * blockOverlay.copyLinesToFile. Both result maps then go to EndSimulation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class FMacrocodeEditeurPrefab : FContentPrefab
    {
        private IEnumerator SimulateMacrocode()
        {
            simFill.fillAmount = 0f;
            blockOverlay.OnSimStart();
            PlayOneShot(BanqueSonore.instance.data.macro_simStart);
            issuePanel_borderHL.gameObject.SetActive(false);
            editPanel_borderHL.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.5f);

            macroCodeLineSimulation.gameObject.SetActive(true);
            string[] codeLines = codeContentBlock_TXT.text.Split('\n');
            for (int f = 0; f < codeLines.Length; f += 1)
            {
                // Rich-text tags are removed so the issue check compares plain text.
                codeLines[f] = MSG.RemoveRichText(codeLines[f]);
            }
            int simulatedCount = 0;
            Dictionary<int, string> linesNotFixed = new Dictionary<int, string>();
            Dictionary<int, string> linesFixed = new Dictionary<int, string>();
            List<KeyValuePair<int, string>> issueLines = softwareBlock.allLinesWithIssues.ToList();
            // Sorting by line index makes the simulation walk down the code from top to bottom.
            issueLines.Sort((first, second) => first.Key.CompareTo(second.Key));
            // The denominator is read once, before any fixed line is removed from
            // editedLines_BeforeEDIT, so progress ends at 1. With 4 edited lines, the third step
            // fills to 3/4 = 0.75.
            float totalCount = blockOverlay.editedLines_BeforeEDIT.Count;

            // Where is evaluated lazily. Removing the current key inside the loop leaves the test
            // for later lines unaffected.
            foreach (KeyValuePair<int, string> line in issueLines.Where(IsLineToSimulate))
            {
                simulatedCount++;
                macroCodeLineSimulation.ClearSim();
                Debug.Log("SIM/ trying to find line " + line.Key);
                SetLineAt(line.Key, macroCodeLineSimulation, false);
                float offset = Random.Range(-270, -330);
                float scale = blockOverlay.scrollable.GetComponent<RectTransform>().localScale.y;
                // The scrollable is moved opposite the line's scaled anchored position, shifted by
                // the random offset.
                float targetY = -macroCodeLineSimulation.GetComponent<RectTransform>().anchoredPosition.y * scale + offset;
                blockOverlay.scrollable.DOLocalMoveY(targetY, 0.25f);
                PlayOneShot(BanqueSonore.instance.data.macro_scroll);
                yield return new WaitForSeconds(0.25f);

                macroCodeLineSimulation.DoSimAnim(false);
                PlayOneShot(BanqueSonore.instance.data.macro_simLine);
                // Any running fill tween is stopped first so the new one starts from the current
                // amount.
                simFill.DOKill();
                simFill.DOFillAmount(simulatedCount / totalCount, 1.5f);
                issuePanel_borderHL.gameObject.SetActive(true);
                editPanel_borderHL.gameObject.SetActive(true);
                yield return new WaitForSeconds(1.5f);

                blockOverlay.editedLines_BeforeEDIT.TryGetValue(line.Key, out string beforeEdit);
                if (softwareBlock.HasLineIssue(line.Key, codeLines[line.Key]))
                {
                    linesNotFixed.Add(line.Key, beforeEdit + " >> " + codeLines[line.Key]);
                    softwareBlock.allLinesNoIssue.TryGetValue(line.Key, out string noIssue);
                    MSG.AffDebugInfo("SIM/ issue not fixed on line " + line.Key + " | noIssue = " + MSG.RemoveRichText(noIssue) + " | beforeEdit = " + beforeEdit + " | current = " + codeLines[line.Key]);
                }
                else
                {
                    linesFixed.Add(line.Key, beforeEdit + " >> " + codeLines[line.Key]);
                    // Only a fixed line is queued for copying to the file and dropped from the
                    // pending edits. An unfixed line keeps its pre-edit text.
                    blockOverlay.copyLinesToFile.Add(line.Key, codeLines[line.Key]);
                    blockOverlay.editedLines_BeforeEDIT.Remove(line.Key);
                    MSG.AffDebugInfo("SIM/ issue fixed on line " + line.Key);
                }
                issuePanel_borderHL.gameObject.SetActive(false);
                editPanel_borderHL.gameObject.SetActive(false);
            }

            EndSimulation(simulatedCount, linesNotFixed, linesFixed);
        }

        /// <summary>
        /// Only the issue lines the player edited are simulated: the ones with a pre-edit text in
        /// editedLines_BeforeEDIT, whose count is the progress denominator.
        /// </summary>
        private bool IsLineToSimulate(KeyValuePair<int, string> line)
        {
            return blockOverlay.editedLines_BeforeEDIT.ContainsKey(line.Key);
        }
    }
}
