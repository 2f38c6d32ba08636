// Stand-in for the game engine's UnityEngine.SceneManagement.SceneManager: tracks the loaded scenes and the active one and
// raises the events. A load happens at the start of the next frame; a Single load destroys the objects of the scenes it
// replaces (not those kept by DontDestroyOnLoad). Scene content is built only by EngineLoop.SceneBuilder, if the host sets one.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal sealed class SceneInfo
        {
            public int Handle;
            public string Name;
            public int BuildIndex;
            public bool Loaded;
        }

        sealed class Pending
        {
            public string Name;
            public LoadSceneMode Mode;
            public AsyncOperation Operation;
        }

        const int DontDestroyHandle = -1;
        static readonly List<SceneInfo> s_loaded = new List<SceneInfo>();
        static readonly List<Pending> s_pending = new List<Pending>();
        static readonly SceneInfo s_dontDestroy = new SceneInfo { Handle = DontDestroyHandle, Name = "DontDestroyOnLoad", BuildIndex = -1, Loaded = true };
        static int s_nextHandle = 1;
        static SceneInfo s_active;
        static SceneInfo s_building;
        static SceneInfo s_unloading;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount => s_loaded.Count;

        public static int sceneCountInBuildSettings => EngineLoop.BuildScenes.Count;

        internal static Scene DontDestroyOnLoadScene => new Scene(DontDestroyHandle);

        internal static SceneInfo Info(int handle)
        {
            if (handle == DontDestroyHandle)
            {
                return s_dontDestroy;
            }
            if (s_unloading != null && s_unloading.Handle == handle)
            {
                return s_unloading;
            }
            return s_loaded.FirstOrDefault(s => s.Handle == handle);
        }

        public static Scene GetActiveScene()
        {
            if (s_building != null)
            {
                return new Scene(s_building.Handle);
            }
            if (s_active == null)
            {
                s_active = new SceneInfo { Handle = s_nextHandle++, Name = "", BuildIndex = -1, Loaded = true };
                s_loaded.Add(s_active);
            }
            return new Scene(s_active.Handle);
        }

        public static bool SetActiveScene(Scene scene)
        {
            SceneInfo info = s_loaded.FirstOrDefault(s => s.Handle == scene.handle);
            if (info == null)
            {
                return false;
            }
            if (info != s_active)
            {
                Scene old = s_active != null ? new Scene(s_active.Handle) : default;
                s_active = info;
                activeSceneChanged?.Invoke(old, scene);
            }
            return true;
        }

        public static Scene GetSceneAt(int index)
        {
            if (index < 0 || index >= s_loaded.Count)
            {
                throw new ArgumentException("The scene index is out of range.");
            }
            return new Scene(s_loaded[index].Handle);
        }

        public static Scene GetSceneByName(string name)
        {
            SceneInfo info = s_loaded.FirstOrDefault(s => s.Name == name || ("Assets/Scenes/" + s.Name + ".unity") == name);
            return info != null ? new Scene(info.Handle) : default;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            s_pending.Add(new Pending { Name = sceneName, Mode = mode });
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            LoadScene(NameOf(sceneBuildIndex), mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            s_pending.Add(new Pending { Name = sceneName, Mode = mode, Operation = op });
            return op;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            return LoadSceneAsync(NameOf(sceneBuildIndex), mode);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return UnloadSceneAsync(GetSceneByName(sceneName));
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            SceneInfo info = s_loaded.FirstOrDefault(s => s.Handle == scene.handle);
            if (info == null || s_loaded.Count == 1)
            {
                Debug.LogError("Unloading the scene is not valid: it is not loaded or it is the last one.");
                return null;
            }
            var op = new AsyncOperation();
            EngineLoop.OnNextFrame(() =>
            {
                if (s_loaded.Contains(info))
                {
                    Unload(info);
                }
                op.Complete();
            });
            return op;
        }

        static string NameOf(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= EngineLoop.BuildScenes.Count)
            {
                Debug.LogError("Scene with build index " + buildIndex + " couldn't be loaded: it is not in the build settings.");
                return null;
            }
            return EngineLoop.BuildScenes[buildIndex];
        }

        /// <summary>Loads the scene now (EngineLoop.LoadSceneNow and the pending loads of a frame).</summary>
        internal static Scene LoadNow(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneInfo old in s_loaded.ToArray())
                {
                    Unload(old);
                }
                s_active = null;
            }
            // A name missing from the build settings still loads here, with build index -1, unlike
            // the engine, which logs an error and loads nothing.
            var info = new SceneInfo { Handle = s_nextHandle++, Name = name, BuildIndex = EngineLoop.BuildScenes.IndexOf(name), Loaded = true };
            s_loaded.Add(info);
            var scene = new Scene(info.Handle);
            s_building = info;
            try
            {
                bool built = EngineLoop.SceneBuilder != null && EngineLoop.SceneBuilder(name);
                if (!built)
                {
                    EngineLoop.UnbuiltScene = name;
                }
            }
            finally
            {
                s_building = null;
            }
            if (mode == LoadSceneMode.Single)
            {
                SetActiveScene(scene);
            }
            sceneLoaded?.Invoke(scene, mode);
            return scene;
        }

        static void Unload(SceneInfo info)
        {
            var scene = new Scene(info.Handle);
            foreach (GameObject go in scene.GetRootGameObjects())
            {
                Object.DestroyImmediate(go);
            }
            s_loaded.Remove(info);
            info.Loaded = false;
            if (s_active == info)
            {
                s_active = s_loaded.FirstOrDefault();
            }
            s_unloading = info;
            try
            {
                sceneUnloaded?.Invoke(scene);
            }
            finally
            {
                s_unloading = null;
            }
        }

        internal static void ProcessPending()
        {
            foreach (Pending p in s_pending.ToArray())
            {
                if (p.Operation != null && !p.Operation.allowSceneActivation)
                {
                    p.Operation.progress = 0.9f;
                    continue;
                }
                s_pending.Remove(p);
                if (p.Name == null)
                {
                    continue;
                }
                LoadNow(p.Name, p.Mode);
                p.Operation?.Complete();
            }
        }

        internal static void Reset()
        {
            s_loaded.Clear();
            s_pending.Clear();
            s_active = null;
            s_building = null;
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
        }
    }
}
