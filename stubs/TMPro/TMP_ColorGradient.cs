// Stand-in for TextMesh Pro's TMPro.TMP_ColorGradient: a text colour gradient asset.
using UnityEngine;

namespace TMPro
{
    public class TMP_ColorGradient : ScriptableObject
    {
    }
}
