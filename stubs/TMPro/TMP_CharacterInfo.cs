// Stand-in for TextMesh Pro's TMPro.TMP_CharacterInfo: one character of a parsed text; no font is read, so its position and
// metrics stay zero; each character owns the four vertices from vertexIndex.
using UnityEngine;

namespace TMPro
{
    public struct TMP_CharacterInfo
    {
        public float origin;
        public float descender;
        public Vector3 bottomRight;
        public bool isVisible;
        public int vertexIndex;
    }
}
