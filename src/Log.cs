/*
 * Sends messages to the engine log by level, and can copy everything the engine logs into a file.
 * Debug and Warning calls are dropped while enable is off unless the call forces output; errors
 * always pass. Record writes a header in place of the old file, then subscribes to
 * logMessageReceived, so each later engine message, including those from Output, is appended as a
 * tagged line.
 */
using System;
using System.IO;
using UnityEngine;

namespace QFramework
{
    /// <summary>
    /// 日志输出：Debug and Warning print only while enable is set; the *Always forms and errors
    /// always print. Record also writes every message to a file under persistentDataPath.
    /// </summary>
    [XLua.LuaCallCSharp]
    public class Log
    {
        public enum LogLevel
        {
            Debug,
            Warning,
            Error,
        }

        public const string LOG_FILE = "log.txt";
        public static readonly bool IsUnityEditor = Application.isEditor;
        public static bool enable = true;
        private static bool isRecording = false;

        /// <summary>
        /// 开始记录日志：每条日志写入 persistentDataPath 下的日志文件，错误带上堆栈
        /// </summary>
        public static void Record()
        {
            // Without this flag a second call would subscribe again, writing every line twice, and
            // would wipe the file again.
            if (isRecording)
                return;
            isRecording = true;
            // appendToLast is false here, so the previous run's log is replaced and the file
            // starts with this header.
            LogToFile(LOG_FILE, false, "---- " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ----");
            Application.logMessageReceived += OnLogMessage;
        }

        private static void OnLogMessage(string condition, string stackTrace, LogType type)
        {
            // A warning "x" becomes "[Warning] x"; only errors and exceptions add the stack trace
            // on the following lines.
            string line = "[" + type + "] " + condition;
            if (type == LogType.Error || type == LogType.Exception)
                line += "\n" + stackTrace;
            LogToFile(LOG_FILE, true, line);
        }

        public static void Debug(object log, params object[] args)
        {
            Output(log, args, LogLevel.Debug, false);
        }

        public static void DebugAlways(object log, params object[] args)
        {
            Output(log, args, LogLevel.Debug, true);
        }

        public static void Warning(object log, params object[] args)
        {
            Output(log, args, LogLevel.Warning, false);
        }

        public static void Error(object log, params object[] args)
        {
            Output(log, args, LogLevel.Error, false);
        }

        public static void ErrorAlways(object log, params object[] args)
        {
            Output(log, args, LogLevel.Error, true);
        }

        public static void Exception(Exception e)
        {
            UnityEngine.Debug.LogException(e);
        }

        private static void Output(object log, object[] args, LogLevel level, bool always)
        {
            // With enable false, Warning("x") returns here, while WarningAlways does not exist, so
            // only DebugAlways, ErrorAlways and Error still print.
            if (!enable && !always && level != LogLevel.Error)
                return;
            // With no args, log is passed on unformatted, so braces in it are kept as they are;
            // with args, a null log is formatted as "Null".
            object message = args != null && args.Length > 0 ? string.Format(log == null ? "Null" : log.ToString(), args) : log;
            if (level == LogLevel.Error)
                UnityEngine.Debug.LogError(message);
            else if (level == LogLevel.Warning)
                UnityEngine.Debug.LogWarning(message);
            else
                UnityEngine.Debug.Log(message);
        }

        /// <summary>
        /// Writes log as one line of persistentDataPath/fileName, after what is there when appendToLast
        /// is set, else in place of it. A null log only makes sure the file exists.
        /// </summary>
        public static void LogToFile(string fileName, bool appendToLast, string log)
        {
            string path = Path.Combine(Application.persistentDataPath, fileName);
            // The folder is created first, so the first write of a new or nested fileName does not
            // fail.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            string text = log == null ? string.Empty : log + Environment.NewLine;
            // Every file shares this one lock object, so concurrent writes never interleave within
            // a line.
            lock (LOG_FILE)
            {
                if (appendToLast)
                    File.AppendAllText(path, text);
                else
                    File.WriteAllText(path, text);
            }
        }
    }
}
