/*
 * Fills the side panel with one portrait per translated character whose XANA control status is
 * None, clearing any spare portrait slots. Among those characters it finds the one whose
 * translation countdown has the largest span since its startup point. It attaches the shared
 * countdown display to that character and slides the selection line under their portrait. The
 * chosen character is kept between calls so the next update can detach the display first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;



namespace IFSCL.Programs
{
    public class SideScreenTranslationPanel : MonoBehaviour
    {
        public SideTranslationPortrait[] portraits = new SideTranslationPortrait[0];
        public Countdown countdownDisplay;
        /// <summary>
        /// Holds the character picked by the last UpdateContent call, or null if none qualified.
        /// </summary>
        LyokoGuerrier lwWithLowestTiming = null;
        public RectTransform selectionLine;
        public void UpdateContent()
        {
            // Detaches the display from the previous pick so it is not driven by two countdowns
            // after re-selection.
            if (lwWithLowestTiming != null && lwWithLowestTiming.replikaGuide != null)
            {
                lwWithLowestTiming.replikaGuide.translationCountdown.RemoveDynamicDisplay (countdownDisplay);
            }

            List<LyokoGuerrier> lgs = new List<LyokoGuerrier>();
            foreach (var item in VarG.translatedList)
            {
                if (item != CharacterBase.none)
                {
                    if (LyokoGuerrier.GetByCharacter (item).controle == XanaControlStatus.None)
                    {
                        lgs.Add (LyokoGuerrier.GetByCharacter (item));
                    }
                }  
            }

            for (int i = 0; i < portraits.Length; i++)
            {
                // Portraits fill in list order, so slot i shows the i-th eligible character.
                if (i < lgs.Count)
                {
                    var portraitKey = "tlsSidePortrait_" + lgs[i].character.ToString() + "_" + lgs[i].lyokoCostume.ToString();
                    portraits[i].Setup(lgs[i], SpriteSheet.GetByKey_TlsSidePortrait(portraitKey));
                }
                else
                {
                    portraits[i].Setup(null, null);
                }
            }

            // Starting at zero means only spans above zero qualify. With spans 0, 5 and 5, the
            // first 5 wins because the comparison is strict.
            int tempMostTime = 0;
            lwWithLowestTiming = null;
            foreach (var item in lgs)
            {
                if (item.replikaGuide != null && item.replikaGuide.translationCountdown != null && item.replikaGuide.translationCountdown.GetSpanTimeSinceStartupPoint()>tempMostTime
                    && (lwWithLowestTiming == null || item.replikaGuide.translationCountdown.GetSpanTimeSinceStartupPoint() > lwWithLowestTiming.replikaGuide.translationCountdown.GetSpanTimeSinceStartupPoint()))
                {
                    lwWithLowestTiming = item;
                }
            }

            // Cleared so the display shows nothing when no character qualifies.
            countdownDisplay.Setup(null);
            lwWithLowestTiming?.replikaGuide.translationCountdown.AddDynamicDisplay (countdownDisplay);
            foreach (var item in portraits)
            {
                if (item.linkedLW == lwWithLowestTiming)
                {
                    selectionLine.anchoredPosition = new Vector3(item.GetComponent<RectTransform>().anchoredPosition.x, selectionLine.anchoredPosition.y);
                    // Stops at the first matching portrait. If none matches, the line stays where
                    // it was.
                    return;
                }
            }
        }

        public void PrintHasUnit()
        {
            Debug.Log("countdownDisplay.unit" + countdownDisplay.unit?.ToString());
        }

        #region Animators + Disables
        /// <summary>
        /// The direct flag is ignored, and both methods just toggle the object.
        /// </summary>
        public void Show(bool direct) { gameObject.SetActive (true); }
        public void Hide(bool direct) { gameObject.SetActive (false); }
        #endregion
    }


}
