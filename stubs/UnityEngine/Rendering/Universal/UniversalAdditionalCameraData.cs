// Stand-in for Unity's UnityEngine.Rendering.Universal.UniversalAdditionalCameraData: keeps a camera's
// pipeline settings; renders nothing.
namespace UnityEngine.Rendering.Universal
{
    public class UniversalAdditionalCameraData : MonoBehaviour
    {
        public bool renderPostProcessing { get; set; }
    }
}
