// Stand-in for Unity's UnityEngine.RuntimeAnimatorController: an animator controller asset; holds its clips.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }
}
