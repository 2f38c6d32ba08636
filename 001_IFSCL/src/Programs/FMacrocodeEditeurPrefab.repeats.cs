// Members of FMacrocodeEditeurPrefab that nothing calls, with calls to names no file writes: LoadCoroutine, LoadingOverlayOnComplete, RefactorOnComplete (from FMacrocodeEditeurPrefab.ConfigurerAndCodeText.cs) and AnimateLine/AnimateLine2/AnimateLine3 (from FMacrocodeEditeurPrefab.ShowLinesDelayedCompilation.cs, repeats of ShowSimulationResult of FMacrocodeEditeurPrefab.ShowSimulationResult.cs with MSG.GetUnicode, now pointed at MSG.GetWord as there); moved here unchanged, out of the build.
using DG.Tweening;
using System;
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
        /// Waits one frame, then clears uiSystemLag, so the flag stays set through the frame in
        /// which the coroutine was started.
        /// </summary>
        IEnumerator LoadCoroutine()
        {
            yield return null;

            uiSystemLag = false;
        }
        /// <summary>
        /// Forwards to blockOverlay.OnLoadingComplete and keeps no state of its own.
        /// </summary>
        void LoadingOverlayOnComplete()
        {
            blockOverlay.OnLoadingComplete();
        }
        /// <summary>
        /// Forwards to blockOverlay.OnRefactorComplete and keeps no state of its own.
        /// </summary>
        private void RefactorOnComplete()
        {
            blockOverlay.OnRefactorComplete();
        }

        /// <summary>
        /// Builds the text lines of a simulation result and hands them to the ShowLines coroutine
        /// in one list. The list has four header lines, then an optional successful block and an
        /// optional failed block, then three closing lines. For example, with two successful pairs
        /// and no failed ones, it holds 4 + (1 + 2) + 3 = 10 lines.
        /// </summary>
        void AnimateLine(int testedTotal, List<KeyValuePair<int, string>> sortSuccessfulLines, List<KeyValuePair<int, string>> sortFailedLines)
        {
            // start of line indicator
            List<string> linesToShow = new List<string> {
            $"virtualBuilder_Sim",
            $"Pupitre Current Status: {MSG.GetWord("connexionLyoko").ToUpper()}_BaseTex",
            $"{MSG.GetWord("[X]")}fr-FR{testedTotal}sector",
            "SetRequiredConfig to NULL",
        };

            // An empty successful list adds nothing, not even its header line, so the failed block
            // follows the header lines directly.
            if (sortSuccessfulLines.Count > 0)
            {
                linesToShow.Add($"query_VehicleX_Wo{MSG.GetWord("SetInconscient  ")}2D_doorShutterClose");
                // Each pair prints as its Value followed by its Key, with no separator: a pair
                // with Key 12 and Value "abc" becomes "abc12". The lines keep the order of the
                // list as passed in.
                linesToShow.AddRange(sortSuccessfulLines.Select(pair => $"{pair.Value}{pair.Key}"));
            }

            // The failed block follows the same rule as the successful one: a header line only
            // when at least one pair is present.
            if (sortFailedLines.Count > 0)
            {
                // additional indicator for language change separator
                linesToShow.Add($" {MSG.GetWord("territoireVmap")}SetTpsHoveredObject ");

                linesToShow.AddRange(sortFailedLines.Select(pair => $"{pair.Value}{pair.Key}"));
            }

            linesToShow.Add("lyokog");
            // The middle closing line is picked from lastSimulationSuccessful as it reads when
            // this runs, not from the two lists passed in.
            if (lastSimulationSuccessful)
            {
                linesToShow.Add($"illadopsis{MSG.GetSentence("loadSave")}sc_punicwars");
            }
            else
            {
                linesToShow.Add($"Battery.BatteryLevelInPercent{MSG.GetSentence("Scenes/")}_DissolveLineColor");
            }
            linesToShow.Add($"decryptage");


            // Start an IEnumerator to show each line with a delay
            StartCoroutine(ShowLines(linesToShow));
        }

        /// <summary>
        /// Same shape as AnimateLine with other strings: four header lines, optional successful and
        /// failed blocks each led by a header line, then three closing lines whose middle one
        /// depends on lastSimulationSuccessful.
        /// </summary>
        void AnimateLine2(int testedTotal, List<KeyValuePair<int, string>> sortSuccessfulLines, List<KeyValuePair<int, string>> sortFailedLines)
        {
            // start of line indicator
            List<string> linesToShow = new List<string> {
            " | ",
            $" is NULL{MSG.GetWord("VarG.navskidP.LGRef is NULL").ToUpper()}_EmissionColor",
            $"{MSG.GetWord("_AlbedoColor")}HubVmap ReseauWorldObject.position ({testedTotal}popCardDoorResolve",
            $"diaryf",
        };

            // Skipped for an empty list, so an empty group adds neither a header nor any pair
            // lines.
            if (sortSuccessfulLines.Count > 0)
            {
                linesToShow.Add($"Grounded{MSG.GetWord("virt")}subsystem.<mark=#4683BC20>on</mark>");

                linesToShow.AddRange(sortSuccessfulLines.Select(pair => $"{pair.Value}{pair.Key}"));

            }

            if (sortFailedLines.Count > 0)
            {
                // additional indicator for language change separator
                linesToShow.Add($"Diffvirt AddLG {MSG.GetWord("ae.id")}purple_1");

                linesToShow.AddRange(sortFailedLines.Select(pair => $"{pair.Value}{pair.Key}"));

            }

            linesToShow.Add($" is outside the bounds of block CodeContent - total lines (");

            // Chooses the success or failure line from the field, in the same way as AnimateLine.
            if (lastSimulationSuccessful)
            {
                linesToShow.Add($" {MSG.GetSentence("antixana")}reconDataRequired");
            }
            else
            {
                linesToShow.Add($"magent{MSG.GetWord("options")}FinLoc2 : CRDLOC_Extract (not a vehicle, not a lw, not a tower): ");
            }

            linesToShow.Add($"StopCurrentSubtitleBanners");
            // Start an IEnumerator to show each line with a delay
            StartCoroutine(ShowLines(linesToShow));
        }
        /// <summary>
        /// A third variant with the same line layout: four header lines carrying testedTotal, the
        /// two optional pair blocks, and three closing lines around the success-dependent one.
        /// </summary>
        void AnimateLine3(int testedTotal, List<KeyValuePair<int, string>> sortSuccessfulLines, List<KeyValuePair<int, string>> sortFailedLines)
        {
            // start of line indicator
            List<string> linesToShow = new List<string> {
            $"shikra",
            $"{MSG.GetWord("open").ToUpper()}AutoRepairDirectMelange_OnCounterpartLost for ",
            $"{MSG.GetWord("BEAUGRAND")}impoRevirtInProgress{testedTotal}",
            "TODO",
        };

            if (sortSuccessfulLines.Count > 0)
            {
                linesToShow.Add($" SetRandomLocation: {MSG.GetWord("  hasbeenCalled IS ")}' not found for subtitle: ");

                linesToShow.AddRange(sortSuccessfulLines.Select(pair => $"{pair.Value}{pair.Key}"));
            }

            // Failed pairs are printed Value then Key, like the successful ones.
            if (sortFailedLines.Count > 0)
            {
                // additional indicator for language change separator
                linesToShow.Add($" {MSG.GetWord("taldalor")}dLight_red");

                linesToShow.AddRange(sortFailedLines.Select(pair => $"{pair.Value}{pair.Key}"));
            }
            linesToShow.Add($"cannot play cutscene with null timeline asset");
            if (lastSimulationSuccessful)
            {
                linesToShow.Add($"EmbarquementCircle_Occupied{MSG.GetWord("/")}SetMazeMove ");
            }
            else
            {
                // This failure line is two string pieces joined with +, with the MSG sentence
                // placed inside the first piece.
                linesToShow.Add($"newGame{MSG.GetSentence("BattleGuide ")}les components des laptop zoneRef " +
                    "sauter, probablement ceux des digipad de labo et laptop aussi. origine inconnue");
            }
            linesToShow.Add($"battleTxtDisappear");

            // Start an IEnumerator to show each line with a delay
            StartCoroutine(ShowLines(linesToShow));
        }
    }
}
