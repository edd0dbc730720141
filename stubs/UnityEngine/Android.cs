// Stand-in for the Android bridge (AndroidJavaClass/AndroidJavaObject): it answers the Java classes this project names, as the device would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call the game made on the activity (its sign-in and billing SDK), as "method(arg,...)".</summary>
        public static readonly List<string> activityCalls = new List<string>();
        static readonly HashSet<int> grantedPermissions = new HashSet<int>();
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        /// <summary>What the SDK sends back to the game: UnitySendMessage to a GameObject by name.</summary>
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            var go = GameObject.Find(gameObjectName);
            if (go == null) { Debug.LogWarning("UnitySendMessage: no GameObject " + gameObjectName); return; }
            go.SendMessage(methodName, message);
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayer$Activity");
            throw new AndroidJavaException("java.lang.NoSuchFieldError: " + className + "." + fieldName);
        }

        object Invoke(string method, object[] args)
        {
            if (className == "com.brirovex.utils.AndroidHelper") return Helper(method, args);
            if (className.EndsWith("$Activity"))
            {
                activityCalls.Add(method + "(" + string.Join(",", args) + ")");
                switch (method)
                {
                    case "requestPermission": grantedPermissions.Add(Convert.ToInt32(args[0])); return null;
                    case "hasPermission": return grantedPermissions.Contains(Convert.ToInt32(args[0]));
                    // Fixed answers in this stub: no notch and a height of 0, whatever the screen.
                    case "hasNotchInScreen": return false;
                    case "getNotchPixelHeight": return 0;
                    // Any other method on the activity is recorded and gives null in this stub,
                    // whereas the real bridge throws an AndroidJavaException for a method the Java
                    // object lacks.
                    default: return null;
                }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + className + "." + method);
        }

        /// <summary>The app's package assets are the files under streamingAssetsPath.</summary>
        static object Helper(string method, object[] args)
        {
            string Asset() { return Path.Combine(Application.streamingAssetsPath, (string)args[0]); }
            switch (method)
            {
                case "isAssetExists": return File.Exists(Asset());
                case "getAssetString": return File.Exists(Asset()) ? File.ReadAllText(Asset()) : null;
                case "getAssetBytes": return File.Exists(Asset()) ? File.ReadAllBytes(Asset()) : null;
                case "getMac":
                    return NetworkInterface.GetAllNetworkInterfaces().Select(n => n.GetPhysicalAddress().ToString())
                        .FirstOrDefault(a => a.Length > 0 && a.Trim('0').Length > 0) ?? string.Empty;
                case "getDeviceId":
                case "getSN": return Environment.MachineName;
                case "restartApplication": Application.Quit(); return null;
                default: throw new AndroidJavaException("java.lang.NoSuchMethodError: AndroidHelper." + method);
            }
        }

        /// <summary>Releases the Java reference on a device; the stand-in holds none.</summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
