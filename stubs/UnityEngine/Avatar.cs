// Stand-in for Unity's UnityEngine.Avatar: an avatar asset; holds no skeleton.
namespace UnityEngine
{
    public class Avatar : Object
    {
    }
}
