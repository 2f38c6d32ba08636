// Stand-in for Unity's UnityEngine.UI.VerticalLayoutGroup: keeps its settings; lays nothing out.
namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
