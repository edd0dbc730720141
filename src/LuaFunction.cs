using System;
using XLua;

/// <summary>
/// require for the C# side: the module's table through the environment's own require.
/// </summary>
public static class LuaFunction
{
    private static Func<string, LuaTable> luaRequire;

    public static void Init(LuaEnv luaEnv)
    {
        luaRequire = luaEnv.Global.Get<Func<string, LuaTable>>("require");
    }

    /// <summary>
    /// A module that fails to load, or returns no table, is logged and gives null.
    /// </summary>
    public static LuaTable require(string name)
    {
        try
        {
            return luaRequire(name);
        }
        catch (Exception e) when (e is LuaException || e is InvalidCastException)
        {
            Log.Error("require " + name + " : " + e.Message);
            return null;
        }
    }
}
