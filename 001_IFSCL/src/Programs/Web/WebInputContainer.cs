// One input field of a web page's form (WebInputTooltip): its text, the dotted line that marks it as
// the active field, and a short colour flash to draw the eye to it.
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Web
{
    public class WebInputContainer : MonoBehaviour
    {
        public TextMeshProUGUI inputField;
        public Image dotLine;
        public Color highlightColor = Color.yellow;
        public float highlightDuration = 0.5f;
        /// <summary>Longest text the field takes; WebInputTooltip stops typing at it. Set per field on the prefab.</summary>
        public int maxChars = 32;

        private Coroutine highlightCC;
        private Color normalColor;

        /// <summary>Flashes the field's text in the highlight colour, then puts its colour back.</summary>
        public void DoHighlight()
        {
            if (inputField == null || !gameObject.activeInHierarchy)
            {
                return;
            }
            if (highlightCC != null)
            {
                StopCoroutine(highlightCC);
            }
            else
            {
                normalColor = inputField.color;
            }
            highlightCC = StartCoroutine(Highlight());
        }

        private IEnumerator Highlight()
        {
            inputField.color = highlightColor;
            yield return new WaitForSeconds(highlightDuration);
            inputField.color = normalColor;
            highlightCC = null;
        }
    }
}
