// Stand-in for the game engine's UnityEngine.SceneManagement.Scene: a handle to a scene that SceneManager tracks.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal readonly int m_Handle;

        internal Scene(int handle)
        {
            m_Handle = handle;
        }

        public int handle => m_Handle;

        public string name => SceneManager.Info(m_Handle)?.Name;

        /// <summary>
        /// Always under Assets/Scenes, unlike the engine, whose path is where the scene asset
        /// really lies.
        /// </summary>
        public string path => SceneManager.Info(m_Handle) is SceneManager.SceneInfo info ? "Assets/Scenes/" + info.Name + ".unity" : null;

        public int buildIndex => SceneManager.Info(m_Handle)?.BuildIndex ?? -1;

        public bool isLoaded => SceneManager.Info(m_Handle)?.Loaded ?? false;

        public bool IsValid()
        {
            return SceneManager.Info(m_Handle) != null;
        }

        public GameObject[] GetRootGameObjects()
        {
            return Roots().ToArray();
        }

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            rootGameObjects.AddRange(Roots());
        }

        IEnumerable<GameObject> Roots()
        {
            int h = m_Handle;
            return EngineLoop.s_gameObjects.Where(go => !go.m_destroyed && go.transform.parent == null && go.scene.m_Handle == h).ToList();
        }

        public static bool operator ==(Scene lhs, Scene rhs)
        {
            return lhs.m_Handle == rhs.m_Handle;
        }

        public static bool operator !=(Scene lhs, Scene rhs)
        {
            return lhs.m_Handle != rhs.m_Handle;
        }

        public override bool Equals(object other)
        {
            return other is Scene s && s.m_Handle == m_Handle;
        }

        public override int GetHashCode()
        {
            return m_Handle;
        }
    }
}
