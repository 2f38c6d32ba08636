/*
 * Builds a framed, colour-tagged text report of a simulation run and passes it to the ShowLines
 * coroutine. The report has a header with the total, optional sections for successful and failed
 * lines, and a closing prompt chosen by the lastSimulationSuccessful field.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class FMacrocodeEditeurPrefab : FContentPrefab
    {
        #region Private methods

        /// <summary>
        /// Each pair is printed as "Key [Value]" in the order given; no sorting happens here.
        /// </summary>
        void ShowSimulationResult(int testedTotal, List<KeyValuePair<int, string>> sortSuccessfulLines, List<KeyValuePair<int, string>> sortFailedLines)
        {
            List<string> linesToShow = new List<string>() { "*****************************************\n", "<color=#82AFD9>// " + MSG.GetWord("simulationResult").ToUpper() + "</color>\n", MSG.GetWord("totalEdits") + " = " + testedTotal + "\n", "*****************************************\n" };
            // An empty list drops both the section and its heading.
            if (sortSuccessfulLines.Count > 0)
            {
                linesToShow.Add("\n<color=#82AFD9>// " + MSG.GetWord("succeded") + "</color>\n");
                // Entries added by Select carry their own trailing newline, like the framing strings,
                // so consecutive result lines are separated.
                linesToShow.AddRange(sortSuccessfulLines.Select(x => x.Key + " [" + x.Value + "]\n"));
            }
            if (sortFailedLines.Count > 0)
            {
                linesToShow.Add("\n<color=#82AFD9>// " + MSG.GetWord("failed") + "</color>\n");
                linesToShow.AddRange(sortFailedLines.Select(x => x.Key + " [" + x.Value + "]\n"));
            }

            linesToShow.Add("\n*****************************************\n");
            // The prompt reads the field's value at call time, not the two lists passed in.
            if (lastSimulationSuccessful)
                linesToShow.Add("<color=#82AFD9>// " + MSG.GetSentence("pressToExitBlock") + "</color>\n");
            else
                linesToShow.Add("<color=#82AFD9>// " + MSG.GetSentence("pressToContinueEdit") + "</color>\n");
            linesToShow.Add("*****************************************\n");

            // Display runs as a coroutine, so it can continue after this method returns.
            StartCoroutine(ShowLines(linesToShow));
        }

        #endregion
    }
}
