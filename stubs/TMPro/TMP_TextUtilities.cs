// Stand-in for TextMesh Pro's TMPro.TMP_TextUtilities: hit tests of a screen point against a text. Nothing is drawn on a
// screen, so a point never lies on a text or one of its links.
using UnityEngine;

namespace TMPro
{
    public static class TMP_TextUtilities
    {
        public static bool IsIntersectingRectTransform(RectTransform rectTransform, Vector3 position, Camera camera)
        {
            return false;
        }

        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            return -1;
        }
    }
}
