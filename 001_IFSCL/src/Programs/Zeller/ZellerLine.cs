/*
 * Moves this UI element vertically to follow one line of a TextMeshPro text, keeping its own x
 * position.
 */
using TMPro;
using UnityEngine;

namespace IFSCL.Programs.Zeller
{
    public class ZellerLine : MonoBehaviour
    {
        public float posYMultiplier = 0.65f;

        public float lineHeight = 18;

        public int addIndex = 1;



        public void UpdatePos(TextMeshProUGUI txt, int index)
        {
            Vector2 pos = GetComponent<RectTransform>().anchoredPosition;

            // addIndex shifts the line looked up, so with the default of 1, index 0 reads the
            // text's second line.
            TMP_LineInfo lineInfo = txt.textInfo.lineInfo[index + addIndex];
            float textObjOffset = txt.rectTransform.rect.y;
            // Example: descender -20 and rect y -50 give -70, then times 0.65 is -45.5, plus 18 is
            // -27.5.
            float lineOffset = lineInfo.descender + textObjOffset;
            lineOffset *= posYMultiplier;
            lineOffset += lineHeight;

            GetComponent<RectTransform>().anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x, lineOffset);
        }
    }
}
