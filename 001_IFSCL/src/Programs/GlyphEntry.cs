/*
 * Displays one code glyph in the UI: an empty glyph clears the image and hides the entry, while
 * any other glyph has its sprite looked up and shown.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class GlyphEntry : MonoBehaviour
    {
        public Image colorBG;
        public Image codeGlyph;


        public void Set(CodeGlyphType codeGlyphType)
        {
            if (codeGlyphType == CodeGlyphType.Empty)
            {
                // Clearing the sprite, not just hiding, means nothing stale remains if this object
                // is reactivated without another Set call.
                this.codeGlyph.sprite = null;
                this.gameObject.SetActive(false);
                return;
            }

            this.codeGlyph.sprite = CodeGlyphREF.GetByEnum(codeGlyphType, false).sprite;
            this.gameObject.SetActive(true);
        }
    }
}
