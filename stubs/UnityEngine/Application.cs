// Stand-in for the game engine's UnityEngine.Application: a player build (isEditor false) whose folders all live under one
// root (env var UNITY_DATA_ROOT, else <working directory>/UnityData), the log event, Quit (asks EngineLoop to stop) and settings it keeps.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static readonly object s_logLock = new object();
        static StreamWriter s_logFile;
        static string s_logPath;
        static readonly System.Collections.Generic.HashSet<string> s_logsOpened = new System.Collections.Generic.HashSet<string>();

        public static event LogCallback logMessageReceived;

        public static event LogCallback logMessageReceivedThreaded;

        /// <summary>
        /// Always false in this stub, so code here always takes the player path; Unity's isEditor
        /// is true when running inside the editor.
        /// </summary>
        public static bool isEditor => false;

        public static bool isPlaying => true;

        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsWindows())
                {
                    return RuntimePlatform.WindowsPlayer;
                }
                return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>
        /// Fixed in this stub, like productName and companyName; Unity reads these from the
        /// project's player settings.
        /// </summary>
        public static string version => "1.0.0";

        public static string unityVersion => "2022.3.0f1";

        public static string productName => "Game";

        public static string companyName => "Company";

        public static int targetFrameRate { get; set; } = -1;

        public static bool runInBackground { get; set; }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Only these seven languages are recognised here, and every other culture gives
                // Unknown; Unity maps many more, such as Japanese or Russian.
                string lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                switch (lang)
                {
                    case "fr":
                        return SystemLanguage.French;
                    case "es":
                        return SystemLanguage.Spanish;
                    case "it":
                        return SystemLanguage.Italian;
                    case "pl":
                        return SystemLanguage.Polish;
                    case "pt":
                        return SystemLanguage.Portuguese;
                    case "de":
                        return SystemLanguage.German;
                    case "en":
                        return SystemLanguage.English;
                    default:
                        return SystemLanguage.Unknown;
                }
            }
        }

        internal static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("UNITY_DATA_ROOT");
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.Combine(Directory.GetCurrentDirectory(), "UnityData");
                }
                return root;
            }
        }

        static string Folder(params string[] parts)
        {
            string path = Path.Combine(Root, Path.Combine(parts));
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        public static string dataPath => Folder("Data");

        public static string streamingAssetsPath => Folder("Data", "StreamingAssets");

        public static string persistentDataPath => Folder("PersistentData");

        public static string temporaryCachePath => Folder("TemporaryCache");

        // As the engine's desktop player: the log is persistentDataPath/Player.log.
        public static string consoleLogPath => persistentDataPath + "/Player.log";

        public static void Quit()
        {
            Debug.Log("Application.Quit()");
            EngineLoop.QuitRequested = true;
            EngineLoop.SendApplicationQuit();
        }

        public static void OpenURL(string url)
        {
            // Only writes a log line in this stub; Unity opens the URL with the system's default
            // handler.
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>
        /// Empty body here, so the chosen stack trace type has no effect on logging, unlike Unity.
        /// </summary>
        public static void SetStackTraceLogType(LogType logType, StackTraceLogType stackTraceType)
        {
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            lock (s_logLock)
            {
                try
                {
                    // The log follows consoleLogPath, which moves with UNITY_DATA_ROOT. The run's first open of a log keeps
                    // the previous run's as Player-prev.log, as the engine does; a later open goes on with this run's log.
                    if (s_logFile == null || s_logPath != consoleLogPath)
                    {
                        s_logFile?.Dispose();
                        s_logPath = consoleLogPath;
                        bool first = s_logsOpened.Add(s_logPath);
                        if (first && File.Exists(s_logPath))
                        {
                            File.Move(s_logPath, Path.Combine(Path.GetDirectoryName(s_logPath), "Player-prev.log"), true);
                        }
                        var stream = new FileStream(s_logPath, first ? FileMode.Create : FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
                        s_logFile = new StreamWriter(stream) { AutoFlush = true };
                    }
                    s_logFile.WriteLine(condition);
                    if (type != LogType.Log && stackTrace.Length > 0)
                    {
                        s_logFile.WriteLine(stackTrace);
                    }
                }
                catch (IOException)
                {
                }
            }
            // Both events fire on whichever thread called RaiseLog; Unity raises
            // logMessageReceived only on the main thread.
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }
    }
}
