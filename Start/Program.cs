// The start: plays the engine's part and no more. It runs the startup hooks by load type, builds the
// first scene (the launcher, with the objects that its serialized fields name), then runs frames until
// the program quits, the launcher waits for a click, or a scene that the start does not build is asked for.
// As the engine does with a scene file, it finds the scene's scripts and their fields by name.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Start
{
    public static class Program
    {
        /// <summary>
        /// Frames run before Main gives up with exit code 1 if the launcher is not ready.
        /// </summary>
        const int MaxFrames = 20000;
        /// <summary>
        /// Assembly.Load throws when no assembly named Game is found, so a missing game fails at
        /// the first use of this field, before any hook runs.
        /// </summary>
        public static readonly Assembly Game = Assembly.Load("Game");

        public static int Main()
        {
            // The four earlier load types run before any scene exists; AfterSceneLoad waits until
            // the launcher scene is built, keeping the engine's order around the first load.
            EngineLoop.RunInitializeHooks(Game, RuntimeInitializeLoadType.SubsystemRegistration,
                RuntimeInitializeLoadType.AfterAssembliesLoaded, RuntimeInitializeLoadType.BeforeSplashScreen,
                RuntimeInitializeLoadType.BeforeSceneLoad);
            Component launcher = null;
            // The builder answers true only for "LauncherScene" with a built launcher, and it sets
            // the captured local as it goes, so the check below sees whether the build worked.
            EngineLoop.SceneBuilder = name => name == "LauncherScene" && (launcher = BuildLauncherScene()) != null;
            EngineLoop.LoadSceneNow("LauncherScene");
            // No launcher was built, so the run fails with 1 before the AfterSceneLoad hooks or
            // any frame.
            if (launcher == null)
            {
                return 1;
            }
            EngineLoop.RunInitializeHooks(Game, RuntimeInitializeLoadType.AfterSceneLoad);

            // Quitting, leaving the launcher scene and getting ready all end with 0; only running
            // out of frames ends with 1.
            for (int frame = 0; frame < MaxFrames; frame++)
            {
                EngineLoop.Frame();
                if (EngineLoop.QuitRequested)
                {
                    Console.WriteLine("[start] the program quit.");
                    return 0;
                }
                string scene = SceneManager.GetActiveScene().name;
                // Only the launcher scene can be built, so a refused scene request or any other
                // active scene ends the run.
                if (EngineLoop.UnbuiltScene != null || scene != "LauncherScene")
                {
                    Console.WriteLine("[start] scene '" + (EngineLoop.UnbuiltScene ?? scene) + "' was asked for; the start does not build it, so it ends here.");
                    return 0;
                }
                // Readiness is read from the launcher's own field: once the wait canvas's object
                // is inactive, the four settings texts are printed and the run stops.
                if (!Field<CanvasGroup>(launcher, "waitPreInitCanvas").gameObject.activeSelf)
                {
                    Console.WriteLine("[start] launcher ready, waiting for a click. It shows: resolution "
                        + Field<TextMeshProUGUI>(launcher, "currentResolutionText").text + ", quality "
                        + Field<TextMeshProUGUI>(launcher, "currentQualityText").text + ", vsync "
                        + Field<TextMeshProUGUI>(launcher, "currentVsyncText").text + ", frame limit "
                        + Field<TextMeshProUGUI>(launcher, "frameLimiterTXT").text);
                    return 0;
                }
            }
            Console.WriteLine("[start] the launcher did not get ready within " + MaxFrames + " frames.");
            return 1;
        }

        /// <summary>The launcher scene's objects: the launcher with the objects that its fields name, and the pre-init.</summary>
        public static Component BuildLauncherScene()
        {
            Type launcherType = Game.GetType("IFSCL.UI.LauncherScene");
            Type preInitType = Game.GetType("IFSCL.UI.PreInitScene");
            if (launcherType == null || preInitType == null)
            {
                Console.WriteLine("[start] the launcher scene's scripts (LauncherScene, PreInitScene) are not in the build; see Game/OutOfBuild.");
                return null;
            }
            // The pre-init script sits on its own root, outside the inactive launcher root.
            new GameObject("PreInitScene").AddComponent(preInitType);
            var root = new GameObject("LauncherScene");
            // The root stays inactive until every field is set, so the launcher's object becomes
            // active only when every object it names is in place.
            root.SetActive(false);
            Component launcher = root.AddComponent(launcherType);
            Set(launcher, "cam", root.AddComponent<Camera>());
            GameObject stage = Child(root, "Stage");
            Set(launcher, "stage", stage);
            Set(launcher, "cover", Child(stage, "Cover"));
            GameObject drpR = Child(stage, "ResolutionList"), drpQ = Child(stage, "QualityList"), drpS = Child(stage, "VsyncList");
            Set(launcher, "drpR", drpR);
            Set(launcher, "drpQ", drpQ);
            Set(launcher, "drpS", drpS);
            Set(launcher, "resolutionScrollContent", Child(drpR, "Content"));
            Set(launcher, "qualityScrollContent", Child(drpQ, "Content"));
            Set(launcher, "vsyncScrollContent", Child(drpS, "Content"));
            foreach (string text in new[] { "frameLimiterTXT", "currentResolutionText", "currentQualityText", "currentVsyncText", "configTXT" })
            {
                Set(launcher, text, Child(stage, text).AddComponent<TextMeshProUGUI>());
            }
            Set(launcher, "checkmarkFullscreen", Child(stage, "FullscreenCheckmark"));
            Set(launcher, "fullscreenToggle", Child(stage, "Fullscreen").AddComponent<Toggle>());
            Set(launcher, "vsyncToggle", Child(stage, "Vsync").AddComponent<Toggle>());
            Set(launcher, "deletePlayerPrefsBtn", Child(stage, "DeletePrefs"));
            Set(launcher, "icon", Child(stage, "Icon").AddComponent<Image>());
            Set(launcher, "waitPreInitCanvas", Child(root, "WaitPreInit").AddComponent<CanvasGroup>());
            Set(launcher, "preloadError", Child(root, "PreloadError"));
            GameObject button = EngineLoop.CreatePrefab("LauncherButton");
            button.AddComponent<Toggle>();
            Child(button, "Label").AddComponent<TextMeshProUGUI>();
            Set(launcher, "launcherButtonPrefab", button);
            root.SetActive(true);
            return launcher;
        }

        static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            // Passing false keeps the child's local position, rotation and scale rather than its
            // world placement.
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        static void Set(Component script, string field, object value)
        {
            // GetField sees public and non-public fields of the runtime type but not private ones
            // of a base class; a name it cannot find gives a NullReferenceException here, and a
            // value of the wrong type makes SetValue throw.
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
        }

        public static T Field<T>(Component script, string field)
        {
            // The cast throws InvalidCastException when the field holds something other than T.
            return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(script);
        }
    }
}
