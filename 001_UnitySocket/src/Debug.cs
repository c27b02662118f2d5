/*
 * Wraps UnityEngine.Debug in a class of the same name, so calls compile away unless DEBUGSWITCH_ON
 * is defined, and filters console output by a numeric level. The level-aware methods also record
 * every message in a 100-entry in-memory history that GetLog exposes. The trailing group of
 * overloads forwards straight to Unity with no level check and no history.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics;

public class Debug
{
    public const int Level_NoneLog = 0;
    public const int Level_Error = 1;
    public const int Level_Error_Warning = 2;
    public const int Level_Error_Warning_Log = 3;

    /// <summary>
    /// Higher levels print more: 3 prints info, warnings and errors, 2 drops info, 1 keeps only
    /// errors, and 0 prints nothing. The history records messages whatever the level.
    /// </summary>
    private static int logLevel = Level_Error_Warning_Log;

    public static class LogLevel
    {
        public const int NONE = Level_NoneLog;
    }

    /// <summary>
    /// Capacity of the history; once it holds this many entries, SaveLog drops the oldest before
    /// adding.
    /// </summary>
    private static int logSize = 100;
    private static Queue<string> log;

    public static void SetLogLevel(int logLevel)
    {
        Debug.logLevel = logLevel;
    }

    /// <summary>
    /// Because of [Conditional], the compiler removes calls to this method, and the building of
    /// their arguments, wherever the calling code is built without the DEBUGSWITCH_ON symbol.
    /// </summary>
    [Conditional("DEBUGSWITCH_ON")]
    public static void Log(string msg)
    {
        msg = GetTraceInfo() + "[INFO]" + msg;

        // Info needs level 3, the only value above Level_Error_Warning.
        if (logLevel > Level_Error_Warning)
        {
            UnityEngine.Debug.Log(msg);
        }

        SaveLog(msg);
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void Log(object msg, Object context)
    {
        msg = GetTraceInfo() + msg;

        if (logLevel > Level_Error_Warning)
        {
            UnityEngine.Debug.Log(msg, context);
        }

        SaveLog(msg.ToString());

    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void LogWarning(string msg)
    {
        msg = GetTraceInfo() + "[WARNING]" + msg;

        if (logLevel > Level_Error)
        {
            UnityEngine.Debug.LogWarning(msg);
        }
        // The console shows the [WARNING] tag, and the history entry also gets a "Warning:" prefix
        // in front of it.
        SaveLog(string.Format("Warning:{0}", msg));
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void LogWarning(object msg, Object context)
    {

        if (logLevel > Level_Error)
        {
            UnityEngine.Debug.LogWarning(msg, context);
        }
        SaveLog(string.Format("Warning:{0}", msg.ToString()));
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void LogError(string msg)
    {
        msg = GetTraceInfo() + "[ERROR]" + msg;
        // Errors print at every level above zero, so level 1 still shows them.
        if (logLevel > Level_NoneLog)
        {
            UnityEngine.Debug.LogError(msg);
        }
        SaveLog(string.Format("Error:{0}", msg));
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void LogError(object msg, Object context)
    {
        if (logLevel > Level_NoneLog)
        {
            UnityEngine.Debug.LogError(msg, context);
        }
        SaveLog(string.Format("Error:{0}", msg.ToString()));
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
        if (logLevel > Level_Error_Warning)
        {
            UnityEngine.Debug.DrawLine(start, end, color);
        }
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void Break()
    {
        if (logLevel > Level_Error_Warning)
        {
            UnityEngine.Debug.Break();
        }
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void DebugBreak()
    {
        if (logLevel > Level_Error_Warning)
        {
            UnityEngine.Debug.DebugBreak();
        }
    }

    /// <summary>
    /// Creates the queue lazily, so GetLog returns null until the first message is recorded.
    /// Example: with 100 entries held, a new message dequeues the oldest and the count stays at
    /// 100.
    /// </summary>
    private static void SaveLog(string msg)
    {
        if (log == null)
        {
            log = new Queue<string>(logSize);
        }

        if (log.Count == logSize)
        {
            log.Dequeue();
        }
        log.Enqueue(msg);
    }

    /// <summary>
    /// Returns the field itself, so the caller sees later messages and any changes it makes alter
    /// the history.
    /// </summary>
    public static Queue<string> GetLog()
    {
        return log;
    }

    private static string GetTraceInfo()
    {
        return "";
    }

    //-------------------------------------------------扩展开关方法

    [Conditional("DEBUGSWITCH_ON")]
    public static void Log(bool print, string msg)
    {
        // The print flag only gates console output; the message goes into the history either way.
        msg = GetTraceInfo() + "[INFO]" + msg;

        if (print && logLevel > Level_Error_Warning)
        {
            UnityEngine.Debug.Log(msg);
        }

        SaveLog(msg);
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void LogWarning(bool print, string msg)
    {
        msg = GetTraceInfo() + "[WARNING]" + msg;

        if (print && logLevel > Level_Error)
        {
            UnityEngine.Debug.LogWarning(msg);
        }
        SaveLog(string.Format("Warning:{0}", msg));
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void LogError(bool print, string msg)
    {
        msg = GetTraceInfo() + "[ERROR]" + msg;
        if (print && logLevel > Level_NoneLog)
        {
            UnityEngine.Debug.LogError(msg);
        }
        SaveLog(string.Format("Error:{0}", msg));
    }

    /// <summary>
    /// This overload and the ones after it skip both logLevel and SaveLog.
    /// </summary>
    [Conditional("DEBUGSWITCH_ON")]
    public static void DrawRay(Vector3 start, Vector3 dir)
    {
        UnityEngine.Debug.DrawRay(start, dir);
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void DrawRay(Vector3 start, Vector3 dir, Color color)
    {
        UnityEngine.Debug.DrawRay(start, dir, color);
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
    {
        UnityEngine.Debug.DrawRay(start, dir, color, duration);
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
    {
        UnityEngine.Debug.DrawLine(start, end, color, duration);
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void Log(object message)
    {
        UnityEngine.Debug.Log(message);
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void DrawLine(Vector3 start, Vector3 end)
    {
        UnityEngine.Debug.DrawLine(start, end);
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void LogException(System.Exception exception)
    {
        UnityEngine.Debug.LogException(exception);
    }

    [Conditional("DEBUGSWITCH_ON")]
    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }
}
