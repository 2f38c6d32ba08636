// Stand-in for Unity's UnityEngine.UI.HorizontalOrVerticalLayoutGroup: keeps its child sizing flags; lays nothing out.
namespace UnityEngine.UI
{
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public bool childForceExpandWidth { get; set; } = true;

        public bool childScaleWidth { get; set; }
    }
}
