/*
 * Keeps only the latest log message and its stack trace, listening to the threaded log event while
 * enabled.
 */
using UnityEngine;

public class ExtraLog : MonoBehaviour
{
    public string output = "";
    public string stack = "";

    private void OnDisable()
    {
        Application.logMessageReceivedThreaded -= HandleLog;
    }

    void OnEnable()
    {
        Application.logMessageReceivedThreaded += HandleLog;
    }

    /// <summary>
    /// May run off the main thread; each call overwrites the previous message and trace.
    /// </summary>
    void HandleLog(string logString, string stackTrace, LogType type)
    {
        output = logString;
        stack = stackTrace;
    }
}
