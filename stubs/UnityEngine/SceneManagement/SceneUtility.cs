// Stand-in for the game engine's UnityEngine.SceneManagement.SceneUtility: the path of a scene in the
// build settings (EngineLoop.BuildScenes), in the engine's "Assets/Scenes/<name>.unity" form.
namespace UnityEngine.SceneManagement
{
    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= EngineLoop.BuildScenes.Count)
            {
                return "";
            }
            return "Assets/Scenes/" + EngineLoop.BuildScenes[buildIndex] + ".unity";
        }
    }
}
