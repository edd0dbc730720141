using System;
using System.IO;
using UnityEditor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game once for the whole test run, as example/ does: the bundles of the project's
/// Assets and of tests/data are built into the package, and Entrance runs on the frame driver.
/// </summary>
public static class GameHost
{
    public static string Root { get; private set; }
    public static string Work { get; private set; }
    static bool booted;

    public static void Boot()
    {
        if (booted) return;
        booted = true;
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "Assets")) || !Directory.Exists(Path.Combine(root, "tests")))
            root = Path.GetDirectoryName(root);
        Root = root;
        Work = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        Application.streamingAssetsPath = Path.Combine(Work, "StreamingAssets");
        Application.persistentDataPath = Path.Combine(Work, "persistent");
        BuildPipeline.assetRoots.Add(Path.Combine(root, "tests", "data"));
        BuildPipeline.assetRoots.Add(root);
        BuildPipeline.BuildAssetBundles(Path.Combine(Application.streamingAssetsPath, "Bundles"), BuildAssetBundleOptions.None, BuildTarget.Android);
        new GameObject("Entrance").AddComponent<Entrance>();
        Assert.True(Frames(() => ObjectPoolManager.Instance.IsExistPool(ToastManager.TOAST_POOL)), "boot did not finish");
    }

    /// <summary>Runs frames until the condition holds, for ten seconds of wall time at most.</summary>
    public static bool Frames(Func<bool> condition, float deltaTime = 0.02f)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.ElapsedMilliseconds > 10000) return false;
            EngineLoop.Frame(deltaTime);
            System.Threading.Thread.Sleep(1);
        }
        return true;
    }

    public static void Frames(int count, float deltaTime = 0.02f)
    {
        for (int i = 0; i < count; i++) EngineLoop.Frame(deltaTime);
    }

    public static object[] Lua(string chunk)
    {
        return Global.luaEnv.DoString(chunk);
    }

    /// <summary>The strings of the Lua array the chunk returns.</summary>
    public static System.Collections.Generic.List<string> LuaStrings(string chunk)
    {
        var table = (XLua.LuaTable)Lua(chunk)[0];
        var list = new System.Collections.Generic.List<string>();
        for (int i = 1; i <= table.Length; i++) list.Add(table.Get<int, string>(i));
        return list;
    }
}

/// <summary>The panels the tests open, reached through the program's own UIManager.</summary>
public static class Panels
{
    public static UIPanel Open(string name, object data = null)
    {
        Singleton<UIManager>.Instance.ShowPanel(name, data);
        GameHost.Frames(() => Singleton<UIManager>.Instance.GetPanel(name) != null);
        return Singleton<UIManager>.Instance.GetPanel(name);
    }

    public static object Field(string module, string field)
    {
        return GameHost.Lua("return require('" + module + "').Instance." + field)[0];
    }

    public static void SetRule(string panel, string rule)
    {
        GameHost.Lua("require('Defines/PanelRules').rules['" + panel + "'] = " + rule);
    }
}
