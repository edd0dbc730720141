// Stand-in for Unity's runtime services (Time, Screen, Input, Application, Debug, Resources, TextAsset); the host sets what a device would.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        static readonly System.Diagnostics.Stopwatch sinceStartup = System.Diagnostics.Stopwatch.StartNew();
        /// <summary>Wall-clock seconds since the engine started, whatever frames the host runs.</summary>
        public static float realtimeSinceStartup { get { return (float)sinceStartup.Elapsed.TotalSeconds; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// The host can set these, and until it does they stay 1280 by 720. In Unity both are
        /// read-only and follow the real window.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>Pointer input fed by the host: it sets mousePosition and presses or releases buttons between frames.</summary>
    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly bool[] pressQueued = new bool[3], releaseQueued = new bool[3];
        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;

        public static void PressMouseButton(int button) { pressQueued[button] = true; }
        public static void ReleaseMouseButton(int button) { releaseQueued[button] = true; }

        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++)
            {
                down[i] = pressQueued[i] && !held[i];
                up[i] = releaseQueued[i] && (held[i] || down[i]);
                held[i] = (held[i] || down[i]) && !up[i];
                pressQueued[i] = releaseQueued[i] = false;
            }
        }
        internal static void EndFrame() { for (int i = 0; i < 3; i++) down[i] = up[i] = false; }
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11 }

    public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Always Android and never the editor, whatever machine runs the code; Unity reports the
        /// real platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string persistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "persistent");
        public static string streamingAssetsPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() { EngineLoop.Quit(); }

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogException(Exception e) { Write(e, LogType.Exception); }

        static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message is Exception e ? e.GetType().Name + ": " + e.Message : message.ToString();
            // Log and Warning messages get an empty stack trace here, while Unity passes a stack
            // trace for these as well by default.
            string stack = type == LogType.Error || type == LogType.Exception
                ? (message as Exception)?.StackTrace ?? Environment.StackTrace : string.Empty;
            Console.WriteLine("[" + type + "] " + text);
            Application.Raise(text, stack, type);
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset(byte[] data) { this.data = data; }
        public byte[] bytes { get { return data; } }
        public string text { get { return Encoding.UTF8.GetString(data); } }
    }

    public static class Resources
    {
        /// <summary>Drops the asset from the bundle that loaded it, so the next load makes a new one.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            if (assetToUnload != null) AssetBundle.Forget(assetToUnload);
        }
    }
}
