// Stand-in for the Bugly crash-report SDK: a small local replacement that keeps its settings and
// writes its log lines to the game's log instead of uploading them.
using UnityEngine;

public enum LogSeverity { LogInfo }

public static class BuglyAgent
{
    static bool debugMode;

    public static void ConfigDebugMode(bool enable) { debugMode = enable; }

    public static void InitWithAppId(string appId)
    {
        if (debugMode) Debug.Log("Bugly init " + appId);
    }

    public static void EnableExceptionHandler()
    {
        if (debugMode) Debug.Log("Bugly exception handler on");
    }

    public static void PrintLog(LogSeverity level, string message) { Debug.Log("Bugly " + level + " " + message); }
}
