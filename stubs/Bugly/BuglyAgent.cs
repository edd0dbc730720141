// Stand-in for BuglyAgent, the crash-reporting service: it records its settings and the user id, and the errors it would report.
using System.Collections.Generic;
using UnityEngine;

public static class BuglyAgent
{
    public static bool DebugMode { get; private set; }
    public static string AppId { get; private set; }
    public static string UserId { get; private set; }
    public static bool ExceptionHandlerEnabled { get; private set; }
    /// <summary>Errors and exceptions the agent would have reported.</summary>
    public static readonly List<string> Reports = new List<string>();

    public static void ConfigDebugMode(bool enable) { DebugMode = enable; }
    public static void InitWithAppId(string appId) { AppId = appId; }
    public static void SetUserId(string userId) { UserId = userId; }

    public static void EnableExceptionHandler()
    {
        if (ExceptionHandlerEnabled) return;
        ExceptionHandlerEnabled = true;
        Application.logMessageReceived += (condition, stackTrace, type) =>
        {
            if (type == LogType.Exception || type == LogType.Error) lock (Reports) Reports.Add(condition);
        };
    }
}
