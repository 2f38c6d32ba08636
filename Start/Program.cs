// The start: plays the engine's part and no more. It runs the startup hooks by load type, builds the
// first scene (the launcher, with the objects that its serialized fields name), then runs frames until
// the program quits, the launcher waits for a click, or a scene that the start does not build is asked for.
using System;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Start
{
    public static class Program
    {
        const int MaxFrames = 20000;

        public static int Main()
        {
            var game = typeof(LauncherScene).Assembly;
            EngineLoop.RunInitializeHooks(game, RuntimeInitializeLoadType.SubsystemRegistration,
                RuntimeInitializeLoadType.AfterAssembliesLoaded, RuntimeInitializeLoadType.BeforeSplashScreen,
                RuntimeInitializeLoadType.BeforeSceneLoad);
            SceneManager.LoadScene("LauncherScene");
            LauncherScene launcher = BuildLauncherScene();
            EngineLoop.RunInitializeHooks(game, RuntimeInitializeLoadType.AfterSceneLoad);

            for (int frame = 0; frame < MaxFrames; frame++)
            {
                EngineLoop.Frame();
                if (EngineLoop.QuitRequested)
                {
                    Console.WriteLine("[start] the program quit.");
                    return 0;
                }
                string scene = SceneManager.GetActiveScene().name;
                if (scene != "LauncherScene")
                {
                    Console.WriteLine("[start] scene '" + scene + "' was asked for; the start does not build it, so it ends here.");
                    return 0;
                }
                if (!launcher.waitPreInitCanvas.gameObject.activeSelf)
                {
                    Console.WriteLine("[start] launcher ready, waiting for a click. It shows: resolution "
                        + launcher.currentResolutionText.text + ", quality " + launcher.currentQualityText.text
                        + ", vsync " + launcher.currentVsyncText.text + ", frame limit " + launcher.frameLimiterTXT.text);
                    return 0;
                }
            }
            Console.WriteLine("[start] the launcher did not get ready within " + MaxFrames + " frames.");
            return 1;
        }

        /// <summary>The launcher scene's objects: the launcher with the objects that its fields name, and the pre-init.</summary>
        public static LauncherScene BuildLauncherScene()
        {
            new GameObject("PreInitScene").AddComponent<PreInitScene>();
            var root = new GameObject("LauncherScene");
            root.SetActive(false);
            var launcher = root.AddComponent<LauncherScene>();
            root.AddComponent<Camera>();
            launcher.cam = root.GetComponent<Camera>();
            launcher.stage = Child(root, "Stage");
            launcher.cover = Child(launcher.stage, "Cover");
            launcher.drpR = Child(launcher.stage, "ResolutionList");
            launcher.drpQ = Child(launcher.stage, "QualityList");
            launcher.drpS = Child(launcher.stage, "VsyncList");
            launcher.resolutionScrollContent = Child(launcher.drpR, "Content");
            launcher.qualityScrollContent = Child(launcher.drpQ, "Content");
            launcher.vsyncScrollContent = Child(launcher.drpS, "Content");
            launcher.frameLimiterTXT = Text(launcher.stage, "FrameLimit");
            launcher.currentResolutionText = Text(launcher.stage, "Resolution");
            launcher.currentQualityText = Text(launcher.stage, "Quality");
            launcher.currentVsyncText = Text(launcher.stage, "Vsync");
            launcher.configTXT = Text(launcher.stage, "Config");
            launcher.checkmarkFullscreen = Child(launcher.stage, "FullscreenCheckmark");
            launcher.fullscreenToggle = Child(launcher.stage, "Fullscreen").AddComponent<Toggle>();
            launcher.vsyncToggle = Child(launcher.stage, "Vsync").AddComponent<Toggle>();
            launcher.deletePlayerPrefsBtn = Child(launcher.stage, "DeletePrefs");
            launcher.icon = Child(launcher.stage, "Icon").AddComponent<Image>();
            launcher.waitPreInitCanvas = Child(root, "WaitPreInit").AddComponent<CanvasGroup>();
            launcher.preloadError = Child(root, "PreloadError");
            var prefab = new GameObject("LauncherButton");
            prefab.AddComponent<Toggle>();
            Text(prefab, "Label");
            launcher.launcherButtonPrefab = prefab;
            root.SetActive(true);
            return launcher;
        }

        static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        static TextMeshProUGUI Text(GameObject parent, string name)
        {
            return Child(parent, name).AddComponent<TextMeshProUGUI>();
        }
    }
}
