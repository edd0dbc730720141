/*
 * Connects the game to a native SDK on Android and takes its results back as string callbacks.
 * InitSDK must run first: it reads platformType and useSdk from server variables, loads the Lua
 * table that supplies pay and player info and handles logout, exit and permissions, and creates
 * the persistent receiver object. While useSdk is false, Login dispatches SDK_LOGIN_SUCCESS at
 * once, and Logout, Pay and SubmitRole return without calling native code. A login result stores
 * userID and sdkLoginData, and PayResult later merges sdkLoginData into the body it posts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using XLua;
using ALRIRIO;

[LuaCallCSharp]
[Hotfix]
public class SDKInterface : MonoBehaviour
{
    private const string UC = "aligame";
    private static string platformType;
    /// <summary>
    /// Null until InitSDK runs; Pay, SubmitRole and the logout, exit and permission handlers all
    /// read their functions from it.
    /// </summary>
    private static LuaTable luaSDKInterface;
    /// <summary>
    /// Defaults to false, so before InitSDK runs, Login reports success at once and the other gated
    /// calls return.
    /// </summary>
    private static bool useSdk;

    /// <summary>
    /// Set in Awake to the most recently awakened component.
    /// </summary>
    private static SDKInterface Instance;

    /// <summary>
    /// These instance methods receive string results on the component and forward them to static
    /// handlers, which UCCallbackMessage also calls directly.
    /// </summary>
    public void SDKCallback_LoginResult(string result)
    {
        LoginResult(result);
    }

    public void SDKCallback_Logout(string result)
    {
        LogoutResult(result);
    }

    public void SDKCallback_PayResult(string result)
    {
        PayResult(result);
    }

    public void SDKCallback_ExitResult(string result)
    {
        ExitResult(result);
    }

    public void SDKCallback_AndroidPermissions(string result)
    {
        PermissionsResult(result);
    }

    private void Awake()
    {
        // Keeps the callback receiver alive across scene loads so results arriving later still
        // find it.
        DontDestroyOnLoad(gameObject);

        Instance = this;
    }

    public static void InitSDK()
    {
        platformType = Command.GetServerVarField<string>("platformType");
        useSdk = Command.GetServerVarField<bool>("useSdk");
        luaSDKInterface = LuaFunction.require("Core/SDKInterface");

        // AddComponent runs Awake at once, which makes the object persistent and stores it in
        // Instance.
        var go = new GameObject("SDKInterface");
        go.AddComponent<SDKInterface>();

        Log.Debug("-------------SDK初始化--------------");
    }

    public static void Login(string param = null)
    {
        if (!useSdk)
        {
            // No userID is set on this path, unlike LoginResult.
            Command.EventDispatch("SDK_LOGIN_SUCCESS");
            return;
        }
        Log.Debug("SDK登陆，PlatformType = " + platformType + " param = " + param);

        // Clears any earlier ID, because LoginResult overwrites userID only when the result
        // carries channel_userid.
        Command.SetServerVarField("userID", string.Empty);

        // Fetches the current Android activity through UnityPlayer's static field; the using
        // blocks release the Java references after the call.
        using (var ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            // Null and empty both select the native login that takes no argument.
            if (string.IsNullOrEmpty(param))
                jo.Call("login");
            else
                jo.Call("login", param);
        }
    }

    public static void Logout(string param = "1")
    {
        if (!useSdk)
        {
            
            return;
        }
        Log.Debug("-------------SDK注销--------------");

        using (var ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("logout", param);
        }
    }

    public static void Pay()
    {
        if (!useSdk)
        {
            return;
        }
        Log.Debug("-------------SDK支付--------------");

        // The Lua GetPayInfo string is passed unchanged to the native pay method.
        var payInfo = luaSDKInterface.Get<Func<string>>("GetPayInfo").Invoke();
        Log.Debug("payInfo--------\n" + payInfo);

        using (var ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("pay", payInfo);
        }
    }

    public static void SubmitRole(int submitType)
    {
        if (!useSdk)
        {
            return;
        }
        Log.Debug("-------------SDK上报数据--------------");

        var playerInfo = luaSDKInterface.Get<Func<int, string>>("GetPlayerInfo").Invoke(submitType);
        Log.Debug("playerInfo--------\n" + playerInfo);
        // An empty string from Lua cancels the report without calling native code.
        if (string.IsNullOrEmpty(playerInfo)) return;

        using (var ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("submitRoleInfo", playerInfo);
        }
    }

    public static void LoginResult(string result)
    {
        Log.Debug("LoginResult = " + result);
        // An empty result returns without dispatching, so login listeners get no event.
        if (string.IsNullOrEmpty(result)) return;

        var dict = result.StringToDict();
        if (dict.ContainsKey("channel_userid"))
        {
            Command.SetServerVarField("userID", dict["channel_userid"]);
        }

        // The whole parsed dictionary is kept for PayResult to merge into its post body.
        Command.SetServerVarField("sdkLoginData", dict);

        Command.EventDispatch("SDK_LOGIN_SUCCESS");
    }

    public static void LogoutResult(string result)
    {
        Log.Debug("LogoutResult = " + result);
        if (string.IsNullOrEmpty(result)) return;

        var luaAction = luaSDKInterface.Get<Action<string>>("Logout");
        luaAction.Invoke(result);
    }

    public static void PayResult(string result)
    {
        Log.Debug("PayResult = " + result);

        string param = string.Empty;
        // Relies on a login result having stored sdkLoginData earlier.
        var loginInfo = Command.GetServerVarField<Dictionary<string, string>>("sdkLoginData");
        foreach (var item in loginInfo)
        {
            // Login pairs come first, then the result pairs; a key present in both is sent twice.
            param += "&" + item.Key + "=" + item.Value;
        }
        var dict = result.StringToDict();
        foreach (var item in dict)
        {
            if (item.Key != "request_url")
                param += "&" + item.Key + "=" + item.Value;
        }

        // Strips the leading & from the first pair. Example: login {channel_userid: u1} and result
        // {order: 9, request_url: X} give "channel_userid=u1&order=9", posted to X.
        param = param.Substring(1);

        string centerServer = Command.GetServerVarField<string>("centerServer");

        string url = centerServer + "/interface/charge/common";
        // A request_url in the result replaces the default charge endpoint and is left out of the
        // body.
        if (dict.ContainsKey("request_url")) url = dict["request_url"];

        Log.Debug(url + "\n" + param);
        HttpUtil.PhpPost(url, null, param);
    }

    public  static void ExitResult(string result)
    {
        Log.Debug("ExitResult = " + result);

        // Unlike logout, an empty exit result is still forwarded to Lua.
        var luaAction = luaSDKInterface.Get<Action<string>>("Exit");
        luaAction.Invoke(result);
    }

    /// <summary>
    /// Parses messages of the form "key;payload": 0 is login, handled like LoginResult but without
    /// its empty check; 1 is phone info; 3 is a pay result; 2 and any other key do nothing. Only
    /// the text between the first and second ';' is used as the payload, and a non-numeric key
    /// makes Convert.ToInt16 throw.
    /// </summary>
    public void OnMessage(string info)
    {
        Log.Debug("IOS OnMessage:" + info);
        string[] arr = info.Split(';');
        short key = Convert.ToInt16(arr[0]);
        if (key == 0)
        {
            var dict = arr[1].StringToDict();
            if (dict.ContainsKey("channel_userid"))
            {
                Command.SetServerVarField("userID", dict["channel_userid"]);
            }

            Command.SetServerVarField("sdkLoginData", dict);
            Log.Debug("IOS 登录返回------" + arr[1]);

			Command.EventDispatch("SDK_LOGIN_SUCCESS");
        }
        else if (key == 1)
        {
            InitPhoneInfo(arr[1]);
        }
        else if (key == 2)
        {
        }
        else if (key == 3)
        {
            PayResult(arr[1]);
        }
    }

    //初始化手机信息，在游戏启动的时候所有判断
    private void InitPhoneInfo(string info)
    {
        // Expects five '~'-separated fields. Example: "M1~14~abc~2048~IPv4" gives availableMemory
        // 2048 and isIpv4 true; any other fifth value gives false.
        string[] arr = info.Split('~');
        Global.phoneInfo = new PhoneInfo()
        {
            model = arr[0],
            systemVersion = arr[1],
            uid = arr[2],
            availableMemory = Convert.ToInt32(arr[3]),
            isIpv4 = arr[4]=="IPv4"
        };
    }

    #region 预留接口：直接回调方法
    /// <summary>
    /// A generic pass-through that useSdk does not gate; isStatic chooses CallStatic over Call on
    /// the activity. Only null selects the argument-free form, so an empty string is still passed
    /// as an argument.
    /// </summary>
    public static void CallFunction(string param = null,bool isStatic = false)
    {
        Log.Debug("sdk CallFunction------param=" + param);
        using (var ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            if (isStatic)
            {
                if (param == null) jo.CallStatic("CallFunction");
                else jo.CallStatic("CallFunction", param);
            }
            else
            {
                if (param == null) jo.Call("CallFunction");
                else jo.Call("CallFunction", param);
            }
        }
    }
    #endregion

    public void CapruerScreen(string path)
    {
        // Runs as a coroutine so that reading the screen can wait for the end of the frame.
        StartCoroutine(CaptureScreenshot(path));
    }

    IEnumerator CaptureScreenshot(string path)
    {
        // We should only read the screen buffer after rendering is complete
        yield return new WaitForEndOfFrame();
        // Create a texture the size of the screen, RGB24 format

        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        var tex = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(rect, 0, 0);
        // Apply uploads the read pixels. The texture is destroyed right after encoding, since the
        // PNG bytes are already a separate array.
        tex.Apply();
        // Encode texture into PNG
        byte[] bytes = tex.EncodeToPNG();
        Destroy(tex);

        string dir = Path.GetDirectoryName(path);
        // Creates a missing parent folder; a bare file name has no directory part and skips this
        // step.
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        // Write PNG file
        File.WriteAllBytes(path, bytes);
        
        Log.Debug(string.Format("截屏了一张图片: {0}", path));

    }

    public static void PermissionsResult(string result)
    {
        Log.Debug("PermissionsResult = " + result);

        var luaAction = luaSDKInterface.Get<Func<string, string>>("PermissionsEvents");
        // The string returned by the Lua function is discarded.
        luaAction.Invoke(result);
    }

    public static void TakePhoto(string result = null)
    {
        using (var ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            // A null argument is replaced by "takeSave" before it goes to the native takePhoto.
            jo.Call("takePhoto", result ?? "takeSave");
        }
    }

    public void SDKCallback_TakePhotoResult(string result)
    {
        Log.Debug("回调选中照片"+result);
        // Passes the native string unchanged as the GET_ALBUM_PHOTO event argument.
        Command.EventDispatch("GET_ALBUM_PHOTO", result);
    }
}
