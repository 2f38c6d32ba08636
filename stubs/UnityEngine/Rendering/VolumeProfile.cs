// Stand-in for Unity's UnityEngine.Rendering.VolumeProfile: a post-processing profile asset.
namespace UnityEngine.Rendering
{
    public class VolumeProfile : ScriptableObject
    {
    }
}
