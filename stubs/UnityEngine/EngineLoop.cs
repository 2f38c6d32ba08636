// The stand-in's own frame driver (not engine API): it plays the engine's part for the stand-in
// objects: life cycle calls, coroutines, Invoke timers, delayed Destroy, Time and startup hooks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<Action> s_nextFrame = new List<Action>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour.InvokeEntry> s_invokes = new List<MonoBehaviour.InvokeEntry>();
        static readonly List<KeyValuePair<double, Object>> s_delayedDestroy = new List<KeyValuePair<double, Object>>();
        internal static readonly List<GameObject> s_gameObjects = new List<GameObject>();
        internal static readonly List<ScriptableObject> s_scriptables = new List<ScriptableObject>();
        static bool s_inFrame;

        /// <summary>Time a frame takes in the stand-in (unscaled seconds).</summary>
        public static float FrameDelta = 1f / 60f;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; set; }

        /// <summary>The names of the scenes by build index (the stand-in's build settings).</summary>
        public static readonly List<string> BuildScenes = new List<string>();

        /// <summary>Set by the host: builds the named scene's objects when it loads; says whether it knows the scene.</summary>
        public static Func<string, bool> SceneBuilder;

        /// <summary>The last scene that was loaded with no builder for it (null if none).</summary>
        public static string UnbuiltScene { get; set; }

        /// <summary>Loads a scene at once (the host's first scene), instead of at the next frame as SceneManager.LoadScene does.</summary>
        public static Scene LoadSceneNow(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return SceneManager.LoadNow(name, mode);
        }

        /// <summary>Makes a prefab: a GameObject outside every scene (no life cycle, not found by searches) for Instantiate to copy.</summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name, true);
        }

        /// <summary>Runs the action at the start of the next frame.</summary>
        public static void OnNextFrame(Action action)
        {
            if (action != null)
            {
                lock (s_nextFrame)
                {
                    s_nextFrame.Add(action);
                }
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Frame();
            }
        }

        /// <summary>Runs frames until the condition holds or the frame limit passes; says whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 10000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                {
                    return true;
                }
                Frame();
            }
            return condition();
        }

        /// <summary>One frame: next-frame actions, scene loads, fixed steps, Start, Update, Invoke, coroutines, LateUpdate, destroys, end of frame.</summary>
        public static void Frame()
        {
            if (s_inFrame)
            {
                throw new InvalidOperationException("EngineLoop.Frame called from inside a frame");
            }
            s_inFrame = true;
            SynchronizationContext outside = UnitySynchronizationContext.Enter();
            try
            {
                // Each frame moves the clock on by exactly FrameDelta. Unity measures the real
                // time that passed between frames instead.
                Time.Advance(FrameDelta);
                List<Action> actions;
                lock (s_nextFrame)
                {
                    actions = new List<Action>(s_nextFrame);
                    s_nextFrame.Clear();
                }
                foreach (Action a in actions)
                {
                    Guard(a);
                }
                SceneManager.ProcessPending();

                while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
                {
                    Time.BeginFixedStep();
                    CallAll("FixedUpdate");
                    StepCoroutines(Coroutine.Wait.FixedUpdate);
                    Time.EndFixedStep();
                }

                RunPendingStarts();
                CallAll("Update");
                RunInvokes();
                StepCoroutines(Coroutine.Wait.Frame);
                CallAll("LateUpdate");
                ProcessDestroys();
                StepCoroutines(Coroutine.Wait.EndOfFrame);
                ProcessDestroys();
                Input.EndFrame();
            }
            finally
            {
                s_inFrame = false;
                SynchronizationContext.SetSynchronizationContext(outside);
            }
        }

        /// <summary>Invokes the static [RuntimeInitializeOnLoadMethod] methods of the assembly, load type by load type in the engine's order.</summary>
        public static void RunInitializeHooks(Assembly assembly)
        {
            // This list leaves out AfterSceneLoad, so those hooks never run from this overload.
            // Unity runs them after the first scene has loaded, so the host must pass that load
            // type to the other overload itself.
            RunInitializeHooks(assembly, RuntimeInitializeLoadType.SubsystemRegistration, RuntimeInitializeLoadType.AfterAssembliesLoaded,
                RuntimeInitializeLoadType.BeforeSplashScreen, RuntimeInitializeLoadType.BeforeSceneLoad);
        }

        public static void RunInitializeHooks(Assembly assembly, params RuntimeInitializeLoadType[] types)
        {
            SynchronizationContext outside = UnitySynchronizationContext.Enter();
            var hooks = new List<KeyValuePair<RuntimeInitializeLoadType, MethodInfo>>();
            Type[] all;
            try
            {
                all = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                all = e.Types.Where(t => t != null).ToArray();
            }
            foreach (Type t in all)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var attr = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                    if (attr != null && m.GetParameters().Length == 0 && !m.ContainsGenericParameters)
                    {
                        hooks.Add(new KeyValuePair<RuntimeInitializeLoadType, MethodInfo>(attr.loadType, m));
                    }
                }
            }
            foreach (RuntimeInitializeLoadType type in types)
            {
                foreach (var hook in hooks.Where(h => h.Key == type))
                {
                    Guard(() => hook.Value.Invoke(null, null));
                }
            }
            SynchronizationContext.SetSynchronizationContext(outside);
        }

        /// <summary>Clears every object, timer, coroutine and the clock (between tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_gameObjects.ToArray())
            {
                if (go != null && go.transform.parent == null)
                {
                    Object.DestroyImmediate(go);
                }
            }
            s_gameObjects.Clear();
            foreach (ScriptableObject so in s_scriptables.ToArray())
            {
                so.m_destroyed = true;
            }
            s_scriptables.Clear();
            lock (s_nextFrame)
            {
                s_nextFrame.Clear();
            }
            s_coroutines.Clear();
            s_invokes.Clear();
            s_delayedDestroy.Clear();
            MonoBehaviour.s_pendingStart.Clear();
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            AddressableAssets.Addressables.AssetDatabase.Clear();
            PlayerPrefs.Reset();
            SceneManager.Reset();
            QuitRequested = false;
            UnbuiltScene = null;
        }

        /// <summary>Sends OnApplicationQuit to the scripts of the active objects (Application.Quit).</summary>
        internal static void SendApplicationQuit()
        {
            foreach (GameObject go in s_gameObjects.ToArray())
            {
                if (!go.m_destroyed && go.activeInHierarchy)
                {
                    foreach (Component c in go.m_components.ToArray())
                    {
                        if (c is MonoBehaviour mb && !mb.m_destroyed)
                        {
                            mb.CallMessage("OnApplicationQuit");
                        }
                    }
                }
            }
        }

        internal static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                Debug.LogException(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void AddCoroutine(Coroutine c)
        {
            s_coroutines.Add(c);
        }

        internal static void RemoveCoroutines(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_coroutines)
            {
                if (match(c))
                {
                    c.Stop();
                }
            }
            s_coroutines.RemoveAll(match);
        }

        internal static void AddInvoke(MonoBehaviour.InvokeEntry e)
        {
            s_invokes.Add(e);
        }

        internal static List<MonoBehaviour.InvokeEntry> Invokes => s_invokes;

        internal static void DestroyLater(Object obj, float delay)
        {
            s_delayedDestroy.Add(new KeyValuePair<double, Object>(Time.timeAsDouble + delay, obj));
        }

        static void RunPendingStarts()
        {
            // Start comes before the first Update of each enabled script; scripts enabled during Start get theirs too.
            for (int guard = 0; guard < 16 && MonoBehaviour.s_pendingStart.Count > 0; guard++)
            {
                var ready = MonoBehaviour.s_pendingStart.Where(mb => mb.isActiveAndEnabled).ToList();
                if (ready.Count == 0)
                {
                    break;
                }
                foreach (MonoBehaviour mb in SortByOrder(ready))
                {
                    if (MonoBehaviour.s_pendingStart.Remove(mb) && mb.isActiveAndEnabled)
                    {
                        mb.CallStart();
                    }
                }
            }
        }

        static IEnumerable<MonoBehaviour> SortByOrder(IEnumerable<MonoBehaviour> list)
        {
            return list.OrderBy(mb => ExecutionOrder(mb.GetType()));
        }

        static readonly Dictionary<Type, int> s_order = new Dictionary<Type, int>();

        static int ExecutionOrder(Type t)
        {
            if (!s_order.TryGetValue(t, out int order))
            {
                // Only the DefaultExecutionOrder attribute sets the order here. The Script
                // Execution Order in Unity's project settings plays no part.
                var attr = t.GetCustomAttribute<DefaultExecutionOrder>(true);
                order = attr != null ? attr.order : 0;
                s_order[t] = order;
            }
            return order;
        }

        static void CallAll(string method)
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in s_gameObjects.ToArray())
            {
                if (go.m_destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.m_components)
                {
                    if (c is MonoBehaviour mb && mb.m_started && mb.enabled && MonoBehaviour.FindMethod(mb.GetType(), method) != null)
                    {
                        list.Add(mb);
                    }
                }
            }
            foreach (MonoBehaviour mb in SortByOrder(list))
            {
                if (!mb.m_destroyed && mb.isActiveAndEnabled)
                {
                    mb.CallMessage(method);
                }
            }
        }

        static void RunInvokes()
        {
            foreach (MonoBehaviour.InvokeEntry e in s_invokes.ToArray())
            {
                if (e.Owner.m_destroyed)
                {
                    s_invokes.Remove(e);
                    continue;
                }
                if (Time.timeAsDouble + 1e-6 >= e.Due && s_invokes.Contains(e))
                {
                    if (e.Rate > 0f)
                    {
                        e.Due += e.Rate;
                    }
                    else
                    {
                        s_invokes.Remove(e);
                    }
                    if (e.Owner.isActiveAndEnabled || e.Rate <= 0f)
                    {
                        e.Owner.CallMessage(e.Method);
                    }
                }
            }
        }

        static void StepCoroutines(Coroutine.Wait phase)
        {
            Coroutine.BeginPass();
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (!c.Done && c.Resumes(phase))
                {
                    c.Step();
                }
            }
            s_coroutines.RemoveAll(c => c.Done);
        }

        static void ProcessDestroys()
        {
            double now = Time.timeAsDouble + 1e-6;
            var due = s_delayedDestroy.Where(p => p.Key <= now).ToList();
            foreach (var p in due)
            {
                s_delayedDestroy.Remove(p);
            }
            foreach (var p in due)
            {
                if (!p.Value.m_destroyed)
                {
                    Object.DestroyImmediate(p.Value);
                }
            }
        }
    }
}
