/*
 * Renders a menu button as one line of text. InitFirst fetches the Button and TextMeshProUGUI
 * components before base initialisation, and AfterSetContent then writes the capitalised label
 * followed by a suffix.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using IFSCL.UI;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class ButtonLine : MenuButton
    {
        /// <summary>
        /// When false, the whole suffix is dropped, including any translated value.
        /// </summary>
        public bool hasUnderscore = true;

        #region TextCalls

        public override void InitFirst()
        {
            bt = GetComponent<Button>();
            texte = GetComponent<TextMeshProUGUI>();

            base.InitFirst();
        }

        #endregion

        #region AbstractCalls

        protected override void AfterSetContent(BtnLineStatus blAction, string wordToTranslate = "", string translatedValue = "", bool translateFirstWord = true, bool hasDescription = false, string replaceDescription = "", LevelableOption original_Level = null, bool picVariation = false, LevelableOption disableIfDisabled = null, bool futureOnly = false, bool hasGradation = true)
        {
            // The suffix defaults to a bare underscore. For example, the value "On" gives ":
            // <color=white>On_</color>", with a space before the colon when the language is "fr".
            string endDeWord = "_";

            if (translatedValue != "")
            {
                if (VarG.langage == "fr")
                {
                    endDeWord = " : <color=white>" + translatedValue + "_</color>";
                }
                else
                {
                    endDeWord = ": <color=white>" + translatedValue + "_</color>";
                }
            }

            if (!hasUnderscore)
            {
                endDeWord = "";
            }

            if (texte == null) return;

            if (wordToTranslate != "")
            {
                // Only a non-empty word turns raycasting on; otherwise the previous raycastTarget
                // setting is kept.
                texte.raycastTarget = true;
            }

            if (translateFirstWord)
            {
                // The word is first looked up through MSG.GetOptionNames, then capitalised.
                texte.text = MSG.GetOptionNames(wordToTranslate).UppercaseFirst() + endDeWord;
            }
            else
            {
                texte.text = wordToTranslate.UppercaseFirst() + endDeWord;
            }
        }

        #endregion AbstractCalls
    }
}
