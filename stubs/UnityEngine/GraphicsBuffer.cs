// Stand-in for Unity's UnityEngine.GraphicsBuffer. The game's files name it only in a "using static" line and
// use none of its members; the type lets that line resolve. It holds no GPU data.
namespace UnityEngine
{
    public sealed class GraphicsBuffer
    {
    }
}
