// Stand-in for Unity's UnityEngine.ResourceManagement.ResourceProviders.SceneInstance: the scene an Addressables scene load loaded.
using UnityEngine.SceneManagement;

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public struct SceneInstance
    {
        public Scene Scene { get; internal set; }
    }
}
