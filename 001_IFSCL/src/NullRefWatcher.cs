/*
 * Shows NullReferenceException and InvalidOperationException log messages to the player as
 * critical info, with a cleaned stack trace.
 */
using IFSCL;
using IFSCL.UI;
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NullRefWatcher
{
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
    static void AutoSubscribe()
    {
        // Removing first keeps a single subscription if this runs more than once.
        Application.logMessageReceived -= OnLogMessage;
        Application.logMessageReceived += OnLogMessage;
        Debug.Log("[NullRefWatcher] Activated — watching");
    }
    
    private static float lastLogTime = -10f; 
    static void OnLogMessage(string message, string stackTrace, LogType type)
    {
        string CleanStackTrace(string originalStack)
        {
            if (string.IsNullOrEmpty(originalStack))
                return originalStack;

            // Strips location suffixes such as " (at <abc123>:0)", which carry no usable file or
            // line.
            const string pattern = @"\s*\(at <[^>]+>:0\)";
            return Regex.Replace(
                originalStack,
                pattern,
                string.Empty,
                RegexOptions.CultureInvariant
            );
        }
        if (type != LogType.Exception && type != LogType.Error) return ;
        // Nothing is shown once the bug report is flagged outdated.
        if (LauncherScene.isBugReportOutdated) return ;
        if (!message.Contains("NullReferenceException") && !message.Contains("InvalidOperationException")) return ;
        
        float timeNow = Time.realtimeSinceStartup;
        // Drops messages within 0.6 s of the last shown one: after a message at 10.0 s, one at
        // 10.4 s is skipped and one at 10.7 s is shown. Skipped messages do not reset the timer.
        if (timeNow - lastLogTime < 0.6f) return ;
        lastLogTime = timeNow;
        
        MSG.AffCriticalInfo(message + "\nStack:"+CleanStackTrace(stackTrace), null, true);
    }
}
