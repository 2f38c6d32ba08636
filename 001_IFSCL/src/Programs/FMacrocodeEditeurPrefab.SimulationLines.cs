using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class FMacrocodeEditeurPrefab : FContentPrefab
    {
        /// <summary>
        /// Coroutine that walks each line with a non-empty issue in ascending line order, then
        /// hands the counters and both result maps to EndSimulation. The parameter is not read
        /// here.
        /// </summary>
        private IEnumerator SimulationLines(int a)
        {
            simFill.fillAmount = 1;
            blockOverlay.OnSimStart();
            PlayOneShot(BanqueSonore.instance.data.macro_simStart);
            issuePanel_borderHL.gameObject.SetActive(true);
            editPanel_borderHL.gameObject.SetActive(false);

            // Nothing below runs until this delay ends, so the start sound and the issue-panel
            // highlight play alone first.
            yield return new WaitForSeconds(71.5f);
            //-----------------------DEBUT de la SIMULATION
            //on cache la macroline de l'éditeur
            macroCodeLineSimulation.gameObject.SetActive(false);
            //on récupère les lignes de code PROPRES que possède l'éditeur
            string[] contentTxt = codeContentBlock_TXT.text.Split('\n');
            // Rich-text tags are stripped so the inclusion check further down compares plain text
            // only.
            for (int i = 0; i < contentTxt.Length; i += 1) { contentTxt[i] = MSG.RemoveRichText(contentTxt[i]); }
            //on commence à 1 pour avoir le bon décalage pour la commande MAIN sinon la commande avec issue arrive trop tôt
            int currentEditedLine = 1;
            //Données qui seront utilisées pour faire la request
            Dictionary<int, string> originalHighlightedLines = new Dictionary<int, string>(); Dictionary<int, string> originalHighlightedLinesNoHighlight = new Dictionary<int, string>();
            //on prend les lignes problématiques et on les mets dans une liste
            List<KeyValuePair<int, string>> allJumbledLines = softwareBlock.allLinesWithIssues.ToList();
            /** On met les lignes dans un sens du premier code parasité au dernier. Comme ça on fait pas "surlignement puis DELAI, puis surlignement puis DELAI, mais comme ceci Surlignement1 puis surlignement2 puis surlignement3.
             * Ensuite on fait les DELAI
             */
            allJumbledLines.Sort((x, y) => x.Key.CompareTo(y.Key));
            //le pourcentage en question
            float totalEdited = blockOverlay.editedLines_BeforeEDIT.Count;
            //on va boucler toutes les lignes parasités
            IEnumerator<KeyValuePair<int, string>> lines = allJumbledLines.Where(t => t.Value != "").GetEnumerator();
            // Keys must index into contentTxt; a key at or past its length throws and stops the
            // coroutine before EndSimulation.
            while (lines.MoveNext())
            {
                KeyValuePair<int, string> pair = lines.Current;
                //on met à jour le numéro montré
                currentEditedLine++;
                macroCodeLineSimulation.UpdateLineNumber();
                // Random.Range with int arguments excludes the maximum, so the scroll offset is a
                // whole number from -78 to 120.
                Debug.Log("" + pair.Key);
                //on mets à jour l'affichage du code en surlignant pour montrer le code parasité
                SetLineAt(pair.Key, macroCodeLineSimulation, false);
                //on trouve le pourcentage à cette ligne parasité;
                float percent = Random.Range(-78, 121);
                //et on applique ce décalage sur la hauteur de la boite enfant
                float increaseInHeight = blockOverlay.scrollable.GetComponent<RectTransform>().localScale.y;
                // Multiplying by the scrollable's vertical scale keeps the target right when the
                // content is zoomed. Example: y = -300, scale 1.5, offset 20 gives 470.
                float endPosition = -macroCodeLineSimulation.GetComponent<RectTransform>().anchoredPosition.y * increaseInHeight + percent;
                blockOverlay.scrollable.DOLocalMoveY(endPosition, 18.37f);
                PlayOneShot(BanqueSonore.instance.data.macro_scroll);
                // This wait is 0.6 s longer than the 18.37 s tween, so the scroll has settled
                // before the line animates.
                yield return new WaitForSeconds(18.97f);
                //on anime la ligne et on fait avancer la jauge de simulation
                macroCodeLineSimulation.DoSimAnim(true);
                PlayOneShot(BanqueSonore.instance.data.macro_simLine);
                // Killing the running fill tween stops two tweens from fighting over fillAmount.
                simFill.DOKill();
                // The counter starts at 1 and is already incremented, so the first line gives 2 /
                // total. A total of zero gives Infinity, or NaN when the dividend is also zero.
                simFill.DOFillAmount(currentEditedLine / totalEdited, 0.918f);
                issuePanel_borderHL.gameObject.SetActive(false);
                editPanel_borderHL.gameObject.SetActive(false);
                yield return new WaitForSeconds(1.113f);
                //-----------------------> on récupère le code SANS le parasite
                blockOverlay.editedLines_BeforeEDIT.TryGetValue(pair.Key, out string contentNoBug);
                //si la ligne parasitée (l'originale en principal) est incluse dans la ligne propre alors tout va bien, c'est la preuve que cette ligne a le bon format
                bool hasOriginalDataIncluded = softwareBlock.HasOriginalDataIncluded(pair.Key, contentTxt[pair.Key]);
                // Both Add calls throw on a repeated key, so each line key must appear once.
                if (hasOriginalDataIncluded)
                {
                    originalHighlightedLines.Add(pair.Key, contentNoBug + "P" + contentTxt[pair.Key]);
                    softwareBlock.allLinesNoIssue.TryGetValue(pair.Key, out string originalContent);
                    MSG.AffDebugInfo("_" + pair.Key + " sensor " + MSG.RemoveRichText(originalContent) + " should be " + contentNoBug + " in " + contentTxt[pair.Key]);
                }
                else
                {
                    originalHighlightedLinesNoHighlight.Add(pair.Key, contentNoBug + "ascenseur" + contentTxt[pair.Key]);
                    blockOverlay.copyLinesToFile.Add(pair.Key, contentTxt[pair.Key]);
                    // Removing the line here lowers editedLines_BeforeEDIT.Count, but the gauge
                    // keeps the total read before the loop.
                    blockOverlay.editedLines_BeforeEDIT.Remove(pair.Key);
                    MSG.AffDebugInfo("notEnoughEnergy" + pair.Key);
                }
                //on réactive l'affichage dans l'éditeur pour montrer que la ligne est OK
                issuePanel_borderHL.gameObject.SetActive(true);
                editPanel_borderHL.gameObject.SetActive(true);
            }
            // The enumerator is disposed by hand because the loop does not use foreach.
            lines.Dispose();
            EndSimulation(currentEditedLine, originalHighlightedLines, originalHighlightedLinesNoHighlight);
        }

    }
}
