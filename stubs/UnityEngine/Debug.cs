// Stand-in for the game engine's UnityEngine.Debug: log lines printed to the console and passed to
// Application.logMessageReceived; drawing calls do nothing.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly Logger s_logger = new Logger();

        public static ILogger unityLogger => s_logger;

        public static void Log(object message)
        {
            Write(LogType.Log, message, null);
        }

        /// <summary>
        /// The context argument is dropped here; Unity uses it to tie the message to that object in
        /// the Console. The same holds for the other overloads that take a context.
        /// </summary>
        public static void Log(object message, Object context)
        {
            Write(LogType.Log, message, null);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(format, args), null);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message, null);
        }

        public static void LogWarning(object message, Object context)
        {
            Write(LogType.Warning, message, null);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message, null);
        }

        public static void LogError(object message, Object context)
        {
            Write(LogType.Error, message, null);
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                Write(LogType.Assert, "Assertion failed", null);
            }
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                Write(LogType.Assert, message, null);
            }
        }

        /// <summary>
        /// DrawLine and DrawRay draw nothing in this stub, unlike Unity, which shows the line in
        /// the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f, bool depthTest = true)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f, bool depthTest = true)
        {
        }

        internal static void Write(LogType type, object message, string stackTrace)
        {
            if (!s_logger.logEnabled)
            {
                return;
            }
            string text = message == null ? "Null" : message.ToString();
            string trace = stackTrace ?? "";
            if (type == LogType.Log)
            {
                Console.Out.WriteLine(text);
            }
            else
            {
                Console.Error.WriteLine(type + ": " + text + (trace.Length > 0 ? Environment.NewLine + trace : ""));
            }
            Application.RaiseLog(text, trace, type);
        }
    }
}
