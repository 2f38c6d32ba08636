// Stand-in for TextMesh Pro's TMPro.VertexGradient: the four corner colours of a text's gradient.
using UnityEngine;

namespace TMPro
{
    public struct VertexGradient
    {
        public Color topLeft;
        public Color topRight;
        public Color bottomLeft;
        public Color bottomRight;
    }
}
