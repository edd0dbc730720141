/*
 * Boots the game once at startup: sets screen, input and frame-rate options, starts logging and
 * crash reporting, and initialises the UI and resource managers. It then builds the shared Lua
 * environment and runs the Lua entry script. After startup it pumps the network manager every
 * frame and closes it on quit.
 */
using UnityEngine;
using DG.Tweening;
using XLua;
using DG.Tweening.Core;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class Entrance : MonoBehaviour
{
    private static LuaEnv.CustomLoader customLoader = null;
    private static XLua.LuaDLL.lua_CSFunction csFunction = null;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Input.multiTouchEnabled = false;
        Application.runInBackground = true;

		// 设置游戏帧数为30帧
		Application.targetFrameRate = 30;

        Log.Record();

        // 初始化bugly
        BuglyAgent.ConfigDebugMode(false);
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();

        float time = Time.realtimeSinceStartup;
        Singleton<UIManager>.Instance.Init();

        // 初始化AB资源管理器
        SingletonMono<ResourceManager>.Instance.Init();

        // 初始化LUA环境
        float time1 = Time.realtimeSinceStartup;
        // time1 - time covers both UIManager and ResourceManager initialisation; time4 - time2
        // covers building the Lua environment plus running Core/Entrance.
        float time2 = Time.realtimeSinceStartup;

        Global.luaEnv = new LuaEnv();
        // The loader and the protobuf.c builtin must be registered before DoString, or require
        // calls inside Core/Entrance could not resolve their modules.
        Global.luaEnv.AddLoader(LuaLoader.loader);
        Global.luaEnv.AddBuildin("protobuf.c", LuaDLL.Lua.LoadPbc);
        LuaFunction.Init(Global.luaEnv);
        LuaLoader.Init();

        float time3 = Time.realtimeSinceStartup;
        Global.luaEnv.DoString(@"
            require 'Core/Entrance'
        ");

        float time4 = Time.realtimeSinceStartup;
        Log.Debug("耗时分析,Lua代码加载耗时: {0}ms", (time4 - time2) * 1000);
        Log.Debug("耗时分析,UI管理器初始化耗时: {0}ms", (time1 - time) * 1000);

        // 游戏进程不被销毁
        DontDestroyOnLoad(this.gameObject);
    }

    void Update()
    {
        Singleton<NetManager>.Instance.Update();
    }

    void OnApplicationQuit()
    {
        Singleton<NetManager>.Instance.Close();
        Global.isApplicationQuit = true;
    }
}
