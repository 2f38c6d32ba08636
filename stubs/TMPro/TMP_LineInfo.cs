// Stand-in for TextMesh Pro's TMPro.TMP_LineInfo: one line of a parsed text; no font is read, so its metrics stay zero.
namespace TMPro
{
    public struct TMP_LineInfo
    {
        public float descender;
    }
}
