/*
 * Static bridge from C# to Java on Android: each method forwards one call through JNI and returns
 * the Java result unchanged. Asset, device-identifier and restart calls go to static methods of
 * one Java helper class, which is cached on first use. Permission, notch and account calls go to
 * instance methods on Unity's current activity, which is fetched again for each call.
 */
using UnityEngine;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class EngineAndroidPlugin
{
    static UnityEngine.AndroidJavaClass _helper = null;
    /// <summary>
    /// Created lazily on first access and kept for the life of the process; it is never disposed,
    /// so every later helper call reuses the same JNI class reference.
    /// </summary>
    static UnityEngine.AndroidJavaClass AndroidHelper
    {
        get
        {
            if (_helper != null)
            {
                return _helper;
            }
            _helper = new UnityEngine.AndroidJavaClass("com.brirovex.utils.AndroidHelper");
            return _helper;
        }
    }
    
    #region AndroidHelper

    public static bool IsAssetExists(string path)
    {
        // The generic argument sets the Java return type that JNI expects; the path is passed as a
        // Java string and interpreted by the Java side.
        return AndroidHelper.CallStatic<bool>("isAssetExists", path);
    }

    public static string GetAssetString(string path)
    {
        return AndroidHelper.CallStatic<string>("getAssetString", path);
    }

    public static byte[] GetAssetBytes(string path)
    {
        return AndroidHelper.CallStatic<byte[]>("getAssetBytes", path);
    }

    public static void RestartApplication()
    {
        AndroidHelper.CallStatic("restartApplication");
    }

    public static string GetMac()
    {
        return AndroidHelper.CallStatic<string>("getMac");
    }

    public static string GetDeviceId()
    {
        return AndroidHelper.CallStatic<string>("getDeviceId");
    }

    public static string getSN()
    {
        return AndroidHelper.CallStatic<string>("getSN");
    }

    #endregion
    #region CurrentActivity

    /// <summary>
    /// The index is passed as a Java int to the activity's requestPermission; which permission it
    /// selects is decided by the activity's own code.
    /// </summary>
    public static void GetPermissions(int index)
    {
        // Both the class and activity references are disposed when the using block ends, so each
        // call does a fresh lookup instead of holding a reference.
        using (var UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            currentActivity.Call("requestPermission", index);
    }

    public static bool HasPermissions(int index)
    {
        using (var UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            return currentActivity.Call<bool>("hasPermission", index);
    }

    // 检查是否全面屏
    public static bool HasNotchInScreen()
    {
        using (var UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            return currentActivity.Call<bool>("hasNotchInScreen");
    }

    // 获取全面屏高度
    public static int GetNotchPixelHeight()
    {
        using (var UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            return currentActivity.Call<int>("getNotchPixelHeight");
    }

    // 切换账号
    public static void SwitchAccount()
    {
        using (var UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            currentActivity.Call("switchAccount");
    }

    #endregion
}
