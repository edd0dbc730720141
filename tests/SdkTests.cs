/*
 * Tests for the SDK bridge, in which C# calls go out to an Android activity stub that records
 * them, and SDK results come back as UnitySendMessage calls. Those results update server
 * variables, post charge requests to a local HTTP server, or raise Lua events. A Lua listener
 * installed by the constructor turns those events into strings that Events() drains. The last test
 * covers screen capture, reading packaged assets and request signing.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SdkTests
{
    readonly List<string> events = new List<string>();

    public SdkTests()
    {
        GameHost.Boot();
        // sdkEvents is reset on every construction, but the listeners are added only once, because
        // the sdkListening global stays set in the Lua state. Each event is stored as "NAME:arg"
        // through tostring, so a missing argument reads "nil".
        GameHost.Lua(@"sdkEvents = {}
            if sdkListening then return end
            sdkListening = true
            local events = require('Manager/EventManager').Instance
            for _, name in ipairs({ 'SDK_LOGIN_SUCCESS', 'SDK_LOGOUT', 'SDK_EXIT', 'SDK_PERMISSIONS', 'GET_ALBUM_PHOTO' }) do
                events:AddListener(name, function(arg) sdkEvents[#sdkEvents + 1] = name .. ':' .. tostring(arg) end)
            end");
        // The activity stub keeps every call it receives, so it is cleared to let each test see
        // only its own calls.
        AndroidJavaObject.activityCalls.Clear();
    }

    static List<string> Events()
    {
        // Swapping in a fresh table means each call returns only the events raised since the
        // previous call.
        return GameHost.LuaStrings("local e = sdkEvents sdkEvents = {} return e");
    }

    [Fact]
    public void WithoutTheSdkLoginSucceedsAtOnce()
    {
        // With the SDK off, Login raises login success at once with no argument, Pay does nothing,
        // and the activity is never called.
        Command.SetServerVarField("useSdk", false);
        SDKInterface.InitSDK();
        SDKInterface.Login();
        SDKInterface.Pay();
        Assert.Equal(new[] { "SDK_LOGIN_SUCCESS:nil" }, Events());
        Assert.Empty(AndroidJavaObject.activityCalls);
    }

    [Fact]
    public void CallsReachTheSdkAndItsResultsComeBackAsMessages()
    {
        using (var center = new LocalServer())
        {
            Command.SetServerVarField("useSdk", true);
            // Charge requests go to this local server, which records method, path and body.
            Command.SetServerVarField("centerServer", center.Url);
            SDKInterface.InitSDK();
            // Pay and SubmitRole serialize these Lua tables as query strings: order becomes
            // "item=gem&price=6", and player plus the submit type becomes
            // "name=hero&submitType=2".
            GameHost.Lua("local s = require('Core/SDKInterface') s.order = { item = 'gem', price = 6 } s.player = { name = 'hero' }");
            SDKInterface.Login();
            SDKInterface.Login("channel");
            SDKInterface.Logout();
            SDKInterface.Pay();
            SDKInterface.SubmitRole(2);
            SDKInterface.CallFunction("x");
            // A null function name is sent as an empty argument.
            SDKInterface.CallFunction(null, true);
            SDKInterface.TakePhoto();
            Assert.Equal(new[] { "login()", "login(channel)", "logout(1)", "pay(item=gem&price=6)", "submitRoleInfo(name=hero&submitType=2)",
                "CallFunction(x)", "CallFunction()", "takePhoto(takeSave)" }, AndroidJavaObject.activityCalls);
            // None of the outgoing calls raises an event; results arrive only through the messages
            // below.
            Assert.Empty(Events());

            // The login result is parsed as a query string: channel_userid becomes userID, and the
            // whole map is kept as sdkLoginData.
            AndroidJavaObject.UnitySendMessage("SDKInterface", "SDKCallback_LoginResult", "channel_userid=u9&token=t");
            Assert.Equal("u9", Command.GetServerVarField<string>("userID"));
            Assert.Equal("t", Command.GetServerVarField<Dictionary<string, string>>("sdkLoginData")["token"]);
            // Each pay result is posted with the login fields first and then the pay fields. A
            // request_url, when present, replaces the path and is left out of the body.
            AndroidJavaObject.UnitySendMessage("SDKInterface", "SDKCallback_PayResult", "order=o1&amount=6");
            AndroidJavaObject.UnitySendMessage("SDKInterface", "SDKCallback_PayResult", "order=o2&request_url=" + center.Url + "/other");
            Assert.Contains(("POST", "/interface/charge/common", "channel_userid=u9&token=t&order=o1&amount=6"), center.Requests);
            Assert.Contains(("POST", "/other", "channel_userid=u9&token=t&order=o2"), center.Requests);

            AndroidJavaObject.UnitySendMessage("SDKInterface", "SDKCallback_Logout", "out");
            AndroidJavaObject.UnitySendMessage("SDKInterface", "SDKCallback_ExitResult", "bye");
            AndroidJavaObject.UnitySendMessage("SDKInterface", "SDKCallback_AndroidPermissions", "camera");
            AndroidJavaObject.UnitySendMessage("SDKInterface", "SDKCallback_TakePhotoResult", "photo.png");
            // OnMessage carries "code;payload": 0 is a login, like LoginResult; 1 is '~'-separated
            // phone info, where "IPv6" sets isIpv4 false; and 3 is a pay result. Only code 0
            // raises an event.
            AndroidJavaObject.UnitySendMessage("SDKInterface", "OnMessage", "0;channel_userid=ios1");
            AndroidJavaObject.UnitySendMessage("SDKInterface", "OnMessage", "1;Phone~13.1~uid7~2048~IPv6");
            AndroidJavaObject.UnitySendMessage("SDKInterface", "OnMessage", "3;order=o3");
            Assert.Equal(new[] { "SDK_LOGIN_SUCCESS:nil", "SDK_LOGOUT:out", "SDK_EXIT:bye", "SDK_PERMISSIONS:camera",
                "GET_ALBUM_PHOTO:photo.png", "SDK_LOGIN_SUCCESS:nil" }, Events());
            Assert.Equal("ios1", Command.GetServerVarField<string>("userID"));
            Assert.Equal("Phone", Global.phoneInfo.model);
            Assert.Equal(2048, Global.phoneInfo.availableMemory);
            Assert.False(Global.phoneInfo.isIpv4);
            // After the code-0 login, sdkLoginData holds only channel_userid, so the token no
            // longer appears in the body.
            Assert.Contains(("POST", "/interface/charge/common", "channel_userid=ios1&order=o3"), center.Requests);
            // These globals are shared with other tests, so they are put back to their defaults.
            Global.phoneInfo = new ALRIRIO.PhoneInfo();
            Command.SetServerVarField("useSdk", false);
        }
    }

    [Fact]
    public void UcCallbacksLogAndForward()
    {
        var msg = new GameObject("MsgText").AddComponent<Text>();
        var uc = new GameObject("UC").AddComponent<UCCallbackMessage>();
        GameHost.Frames(1);
        // The callbacks are expected to write their messages into the MsgText Text: "初始化成功"
        // reports a successful init, and the failure line carries the reason "denied".
        uc.onInitSucc();
        uc.onLoginSucc("channel_userid=uc1");
        uc.onLoginFailed("denied");
        Assert.Contains("初始化成功", msg.text);
        Assert.Contains("账号登录失败：denied", msg.text);
        Assert.Equal("uc1", Command.GetServerVarField<string>("userID"));
        Assert.Equal(new[] { "SDK_LOGIN_SUCCESS:nil" }, Events());
        Object.Destroy(msg.gameObject);
        Object.Destroy(uc.gameObject);
    }

    [Fact]
    public void ScreenshotsPackageAssetsAndSigning()
    {
        string shot = Path.Combine(GameHost.Work, "shots", "screen.png");
        // The capture is written in a later frame as a PNG (first byte 0x89) at the current screen
        // size.
        Object.FindObjectOfType<SDKInterface>().CapruerScreen(shot);
        Assert.True(GameHost.Frames(() => File.Exists(shot)));
        var png = File.ReadAllBytes(shot);
        Assert.Equal(0x89, png[0]);
        var texture = new Texture2D(0, 0);
        Assert.True(texture.LoadImage(png));
        Assert.Equal(Screen.width, texture.width);
        Assert.Equal(Screen.height, texture.height);

        // Packaged asset paths are relative to streaming assets, and the bytes returned match the
        // file on disk.
        Assert.True(EngineAndroidPlugin.IsAssetExists("Bundles/Bundles"));
        Assert.False(EngineAndroidPlugin.IsAssetExists("Bundles/none"));
        Assert.Equal(File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, "Bundles", "Bundles")), EngineAndroidPlugin.GetAssetBytes("Bundles/Bundles"));

        var request = new Dictionary<string, object> { { "b", 2 }, { "a", "x&y" }, { "sign", "old" }, { "signType", "MD5" }, { "c", null } };
        var logs = new List<string>();
        Application.LogCallback listen = (text, trace, type) => logs.Add(text);
        Application.logMessageReceived += listen;
        // Signing drops sign, signType and null values, puts key a before key b, joins "key=value"
        // pairs with nothing between them, removes '&' from values and appends the key before
        // hashing with MD5: "a=xyb=2" + "key".
        Assert.Equal(Utils.MD5Encrypt("a=xyb=2key"), Utils.sign(request, "key"));
        Application.logMessageReceived -= listen;
        // The logged sign source stops before the key, and no log line may contain it.
        Assert.Contains("UCGameSdk: signSrc > a=xyb=2", logs);
        Assert.DoesNotContain(logs, text => text.Contains("2key"));
    }
}
