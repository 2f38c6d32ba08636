// Stand-in for Unity's UnityEngine.UI.HorizontalLayoutGroup: keeps its settings; lays nothing out.
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
