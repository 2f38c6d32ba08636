// Stand-in for TextMesh Pro's TMPro.TextMeshPro: the text component placed in the 3D world; keeps its text, draws nothing.
namespace TMPro
{
    public class TextMeshPro : TMP_Text
    {
    }
}
