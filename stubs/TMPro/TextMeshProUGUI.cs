// Stand-in for TextMesh Pro's TMPro.TextMeshProUGUI: the UI text component; keeps its text and settings, draws nothing.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
