// Stand-in for the Malbers Animations package's MalbersAnimationsExtensions: transform and layer helpers (in the global
// namespace, as the game's files call it without a using).
using UnityEngine;

public static class MalbersAnimationsExtensions
{
    /// <summary>The first descendant (depth first) of that name, or null.</summary>
    public static Transform FindGrandChild(this Transform aParent, string aName)
    {
        Transform result = aParent.Find(aName);
        if (result != null)
        {
            return result;
        }
        foreach (Transform child in aParent)
        {
            result = child.FindGrandChild(aName);
            if (result != null)
            {
                return result;
            }
        }
        return null;
    }

    public static void SetLayer(this GameObject parent, int layer, bool includeChildren = true)
    {
        parent.layer = layer;
        if (includeChildren)
        {
            foreach (Transform child in parent.transform)
            {
                child.gameObject.SetLayer(layer, true);
            }
        }
    }
}
