/*
 * Checks the Lua side of the game. It covers how require turns module names into scripts, taken
 * from the built bundles or from downloaded files under persistentDataPath, and the Lua.Get,
 * GetArray and Call helpers with their caches. It also covers scripts that use C# types, and C#
 * delegates that call into Lua. The test modules record where they came from or what they were
 * called with, and the assertions read those fields back. Each instance boots the host so the
 * shared Lua environment exists.
 */
using System;
using System.IO;
using UnityEngine;
using XLua;
using Xunit;

public class LuaTests
{
    public LuaTests() { GameHost.Boot(); }

    [Fact]
    public void RequireMapsModuleNamesToBundleEntriesAndDownloadedFilesWin()
    {
        // A plain name, a name with an "_" suffix and one with a "-" suffix each resolve to their
        // own bundled script.
        Assert.Equal("bundle ShopPanel", GameHost.Lua("return require('ShopPanel').from")[0]);
        Assert.Equal("bundle ShopPanel_Item", GameHost.Lua("return require('ShopPanel_Item').from")[0]);
        Assert.Equal("bundle ShopPanel-Buy", GameHost.Lua("return require('ShopPanel-Buy').from")[0]);
        // Called directly with a name ending in .bytes, the loader returns the file's raw content
        // as a string.
        Assert.Equal("raw bytes", GameHost.Lua("return CS.QFramework.LuaLoader.loader('x.bytes')")[0]);

        // ShopPanel_Item is placed in the ShopPanel folder, so the downloaded copy is looked up
        // under the folder named by the part before "_".
        string downloaded = Path.Combine(Application.persistentDataPath, "Bundles", "scripts", "UI", "ShopPanel", "ShopPanel_Item.lua.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(downloaded));
        File.WriteAllText(downloaded, "return { from = 'downloaded' }");
        try
        {
            // Clearing package.loaded makes require run the loader again, and the downloaded file
            // must win over the bundled script.
            Assert.Equal("downloaded", GameHost.Lua("package.loaded['ShopPanel_Item'] = nil return require('ShopPanel_Item').from")[0]);
        }
        finally { File.Delete(downloaded); }
        // With the downloaded file deleted, asking the loader for that path returns null.
        Assert.Null(QFramework.LuaLoader.loader(ref downloaded));

        // A name with no "_" or "-" is looked up directly under Bundles/scripts.
        string plain = Path.Combine(Application.persistentDataPath, "Bundles", "scripts", "Plain.lua.txt");
        File.WriteAllText(plain, "return { from = 'downloaded plain' }");
        try { Assert.Equal("downloaded plain", GameHost.Lua("return require('Plain').from")[0]); }
        finally { File.Delete(plain); }
    }

    [Fact]
    public void GetReadsValuesArraysAndGlobalsWithTheirCaches()
    {
        Assert.Equal(3, global::Lua.Get<int>("Test/Values", "count"));
        Assert.Equal("shop", global::Lua.Get<string>("Test/Values", "cfg.name"));
        Assert.Equal(new[] { 4, 5, 6 }, global::Lua.GetArray<int>("Test/Values", "list"));
        GameHost.Lua("local m = require('Test/Values') m.count = 9 m.list[1] = 7");
        // Without the third argument, Get returns the cached 3 rather than the live 9; passing
        // true reads again. Arrays behave the same way: 4 cached, 7 live.
        Assert.Equal(3, global::Lua.Get<int>("Test/Values", "count"));
        Assert.Equal(9, global::Lua.Get<int>("Test/Values", "count", true));
        Assert.Equal(4, global::Lua.GetArray<int>("Test/Values", "list")[0]);
        Assert.Equal(7, global::Lua.GetArray<int>("Test/Values", "list", true)[0]);

        GameHost.Lua("testGlobal = { depth = { value = 'deep' } }");
        // With no module name, the dotted path is resolved from Lua globals, and a missing key
        // gives null rather than throwing.
        Assert.Equal("deep", global::Lua.Get<string>("testGlobal.depth.value"));
        Assert.Null(global::Lua.Get<string>("testGlobal.missing"));
    }

    [Fact]
    public void CallsPassSelfOrNotAndReturnValues()
    {
        // Call passes a self argument ahead of 1, "b" and true. The test script stores what it
        // received in "last", which is read back bypassing the cache.
        global::Lua.Call("Test/Values", "Self", 1, "b", true);
        Assert.Equal("True,1,b,True", string.Join(",", global::Lua.Get<object[]>("Test/Values", "last", true)));
        // Call2 returns the function's result. Join got only "x", so its missing parameters print
        // as nil.
        Assert.Equal("x,nil,nil", global::Lua.Call2("Test/Values", "Join", "x"));
        global::Lua.CallStatic("Test/Values", "Static", 1, 2);
        // Lua integers come back into object slots as long, hence 1L and 2L.
        Assert.Equal(new object[] { 1L, 2L }, global::Lua.Get<object[]>("Test/Values", "lastStatic", true));
        // CallStatic2 passes no self and returns the result as a long: 1 + 2 + 3 = 6.
        Assert.Equal(6L, global::Lua.CallStatic2("Test/Values", "Sum", 1, 2, 3));
        GameHost.Lua("require('Test/Values').total = 11");
        Assert.Equal(11L, global::Lua.CallStatic2("Test/Values", "Count"));
    }

    [Fact]
    public void MissingModulesAndFunctionsAreLoggedAndNull()
    {
        var logged = new System.Collections.Generic.List<string>();
        // Only Error-level messages are collected, by their message text.
        Application.LogCallback listen = (c, s, t) => { if (t == LogType.Error) logged.Add(c); };
        Application.logMessageReceived += listen;
        try
        {
            Assert.Null(global::Lua.Call2("Test/Missing", "Any"));
            Assert.Null(global::Lua.CallStatic2("Test/Values", "Missing"));
            // A missing module, a missing function and a missing field all give null. The first
            // two also log the "Not Found" lines checked below.
            Assert.Null(global::Lua.GetArray<int>("Test/Values", "nothing"));
        }
        finally { Application.logMessageReceived -= listen; }
        Assert.Contains("Not Found : Test/Missing", logged);
        Assert.Contains("Not Found : Test/Values - Missing", logged);
    }

    [Fact]
    public void ScriptsUseWrappedAndReflectedClassesAndDelegatesCallLua()
    {
        // The script adds a UIBase, sets a static field, reads a singleton, builds a Vector3 and
        // calls a static method, then returns seven values in that order.
        var results = GameHost.Lua(@"
            local go = CS.UnityEngine.GameObject('wrapped')
            local panel = go:AddComponent(typeof(CS.UIBase))
            panel.visible = false
            local shown = panel.visible
            CS.EffectManager.ROOT_NAME = 'AsyncEffect'
            local toast = CS.ToastManager.Instance
            local v = CS.UnityEngine.Vector3(1, 2, 3)
            return shown, go.activeSelf, toast == CS.ToastManager.Instance and CS.ToastManager.TOAST_POOL, CS.EffectManager.ROOT_NAME, v.y, CS.Command.Substring('abcdef', 1, 3), go
        ");
        Assert.Equal(false, results[0]);
        Assert.Equal(false, results[1]);
        Assert.Equal(ToastManager.TOAST_POOL, results[2]);
        Assert.Equal("AsyncEffect", results[3]);
        // Lua numbers reach C# as double, so v.y is 2.0.
        Assert.Equal(2.0, results[4]);
        // Substring('abcdef', 1, 3) gives "bcd", with the same start-and-length meaning as
        // string.Substring.
        Assert.Equal("bcd", results[5]);
        Assert.Equal("wrapped", ((GameObject)results[6]).name);

        // Functions in a Lua table are fetched as typed C# delegates and called from C#.
        var table = (LuaTable)GameHost.Lua("return { add = function(a, b) return a + b end, greet = function(s) return 'hi ' .. s end }")[0];
        Assert.Equal(5, table.Get<Func<int, int, int>>("add")(2, 3));
        Assert.Equal("hi you", table.Get<Func<string, string>>("greet")("you"));

        // The loop creates 3000 temporary Vector3 values and Find calls, then the script runs two
        // full collections. The GameObject held in the local must still compare equal to a fresh
        // Find and keep its name.
        var churned = GameHost.Lua(@"
            local go = CS.UnityEngine.GameObject('kept')
            for i = 1, 3000 do local v = CS.UnityEngine.Vector3(i, 0, 0) CS.UnityEngine.GameObject.Find('kept') end
            collectgarbage() collectgarbage()
            return CS.UnityEngine.GameObject.Find('kept') == go, CS.UnityEngine.GameObject.Find('kept').name");
        Assert.Equal(new object[] { true, "kept" }, churned);

        var e = Assert.Throws<LuaException>(() => GameHost.Lua("error('broken script')"));
        Assert.Contains("broken script", e.Message);
        // A C# exception raised inside a call from Lua surfaces as a LuaException that names the
        // cause: start 2 with length 5 runs past the end of "abc".
        var inner = Assert.Throws<LuaException>(() => GameHost.Lua("CS.Command.Substring('abc', 2, 5)"));
        Assert.Contains("ArgumentOutOfRange", inner.Message);
    }
}
