// Stand-in for Unity's UnityEngine.RenderSettings: keeps the scene's fog and skybox values.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static bool fog { get; set; }

        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);

        public static float fogStartDistance { get; set; }

        public static float fogEndDistance { get; set; } = 300f;

        // A scene starts with the engine's default procedural skybox material.
        public static Material skybox { get; set; } = new Material(Shader.Find("Skybox/Procedural")) { name = "Default-Skybox" };
    }
}
