// Stand-in for xLua's runtime (LuaEnv, LuaTable, DelegateBridgeBase, attributes) on KeraLua's native Lua 5.4.
using System;
using System.Collections.Generic;
using System.Text;

namespace XLua
{
    using XLua.LuaDLL;
    using Lua = XLua.LuaDLL.Lua;

    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8
    }

    public enum GenFlag { No = 0 }
    public enum HotfixFlag { Stateless = 0 }

    [AttributeUsage(AttributeTargets.All)]
    public class LuaCallCSharpAttribute : Attribute
    {
        /// <summary>
        /// The flag is dropped in this stub, whereas xLua's attribute keeps it and exposes it
        /// through its Flag property.
        /// </summary>
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class CSharpCallLuaAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class HotfixAttribute : Attribute
    {
        /// <summary>
        /// The flag is dropped in this stub, whereas xLua's attribute keeps it and exposes it
        /// through its Flag property.
        /// </summary>
        public HotfixAttribute(HotfixFlag e = HotfixFlag.Stateless) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaEnv
    {
        public delegate byte[] CustomLoader(ref string filepath);

        public IntPtr L;
        public IntPtr rawL { get { return L; } }
        public readonly object luaEnvLock = new object();
        public ObjectTranslator translator;
        public int errorFuncRef;
        public LuaTable Global;
        readonly List<CustomLoader> loaders = new List<CustomLoader>();

        const string Init = @"
local mark = ...
local function check(...)
    local first = ...
    if first == mark then error(select(2, ...), 0) end
    return ...
end
local reg = debug.getregistry()
reg.xlua_trampoline = function(cf) return function(...) return check(cf(...)) end end
reg.xlua_objindex = function(methods, getters, fallback)
    return function(obj, k)
        local m = methods[k]
        if m ~= nil then return m end
        local g = getters[k]
        if g ~= nil then return g(obj) end
        return fallback(obj, k)
    end
end
reg.xlua_objnewindex = function(setters, fallback)
    return function(obj, k, v)
        local s = setters[k]
        if s ~= nil then return s(obj, v) end
        return fallback(obj, k, v)
    end
end
reg.xlua_clsindex = function(getters, fallback)
    return function(cls, k)
        local g = getters[k]
        if g ~= nil then return g() end
        return fallback(cls, k)
    end
end
reg.xlua_clsnewindex = function(setters, fallback)
    return function(cls, k, v)
        local s = setters[k]
        if s ~= nil then return s(v) end
        return fallback(cls, k, v)
    end
end
reg.xlua_get = function(t, k) return t[k] end
reg.xlua_set = function(t, k, v) t[k] = v end
reg.xlua_errorfunc = function(msg) return debug.traceback(tostring(msg), 2) end
reg.xlua_cache = setmetatable({}, { __mode = 'v' })
reg.xlua_funcrefs = setmetatable({}, { __mode = 'k' })
";

        const string InitCS = @"
local findtype = ...
local function namespace(path)
    return setmetatable({}, { __index = function(t, k)
        local full = path == '' and k or path .. '.' .. k
        local v = findtype(full)
        if v == nil then v = namespace(full) end
        rawset(t, k, v)
        return v
    end })
end
CS = namespace('')
typeof = function(cls) return getmetatable(cls).__type end
";

        public LuaEnv()
        {
            L = Lua.luaL_newstate();
            Lua.luaL_openlibs(L);
            Lua.lua_pushlightuserdata(L, Lua.ErrorMark);
            DoChunk(Init, 1);
            Lua.lua_getfield(L, Lua.LUA_REGISTRYINDEX, "xlua_errorfunc");
            errorFuncRef = Lua.luaL_ref(L, Lua.LUA_REGISTRYINDEX);
            translator = new ObjectTranslator(this, L);
            ObjectTranslatorPool.Instance.Add(L, translator);
            Lua.lua_rawgeti(L, Lua.LUA_REGISTRYINDEX, 2);
            Global = new LuaTable(Lua.luaL_ref(L, Lua.LUA_REGISTRYINDEX), this);
            Lua.lua_pushstdcallcfunction(L, translator.FindType);
            DoChunk(InitCS, 1);
            var searchers = Global.GetInPath<LuaTable>("package.searchers");
            searchers.Push(L);
            for (int i = Lua.lua_rawlen(L, -1); i >= 2; i--) { Lua.lua_rawgeti(L, -1, i); Lua.lua_rawseti(L, -2, i + 1); }
            Lua.lua_pushstdcallcfunction(L, Searcher);
            Lua.lua_rawseti(L, -2, 2);
            Lua.lua_pop(L, 1);
        }

        /// <summary>Runs an init chunk with the nargs values on top of the stack as its arguments.</summary>
        void DoChunk(string chunk, int nargs)
        {
            int top = Lua.lua_gettop(L) - nargs;
            if (Lua.luaL_loadbuffer(L, Encoding.UTF8.GetBytes(chunk), "xlua_init") != 0) ThrowExceptionFromError(top);
            Lua.lua_insert(L, -(nargs + 1));
            if (Lua.lua_pcall(L, nargs, 0, 0) != 0) ThrowExceptionFromError(top);
            Lua.lua_settop(L, top);
        }

        /// <summary>package.searchers entry that asks the custom loaders before the file searchers.</summary>
        int Searcher(IntPtr L)
        {
            try
            {
                string name = Lua.lua_tostring(L, 1);
                foreach (var loader in loaders)
                {
                    string path = name;
                    byte[] bytes = loader(ref path);
                    if (bytes == null) continue;
                    if (Lua.luaL_loadbuffer(L, bytes, "@" + path) != 0)
                        return Lua.luaL_error(L, "error loading module " + name + " from CustomLoader, " + Lua.lua_tostring(L, -1));
                    Lua.lua_pushstring(L, path);
                    return 2;
                }
                Lua.lua_pushstring(L, "\n\tno such file '" + name + "' in CustomLoaders!");
                return 1;
            }
            catch (Exception e)
            {
                return Lua.luaL_error(L, "c# exception in CustomLoader: " + e);
            }
        }

        public void AddLoader(CustomLoader loader) { loaders.Add(loader); }

        public void AddBuildin(string name, lua_CSFunction initer)
        {
            var preload = Global.GetInPath<LuaTable>("package.preload");
            Lua.lua_getref(L, preload.reference);
            Lua.lua_pushstdcallcfunction(L, initer);
            Lua.lua_setfield(L, -2, name);
            Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// The env argument is ignored in this stub, so the chunk always runs in the global
        /// environment, whereas xLua makes a given env table the chunk's _ENV.
        /// </summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            lock (luaEnvLock)
            {
                int oldTop = Lua.lua_gettop(L);
                int errFunc = Lua.load_error_func(L, errorFuncRef);
                if (Lua.luaL_loadbuffer(L, Encoding.UTF8.GetBytes(chunk), chunkName) != 0) ThrowExceptionFromError(oldTop);
                if (Lua.lua_pcall(L, 0, -1, errFunc) != 0) ThrowExceptionFromError(oldTop);
                var results = new List<object>();
                for (int i = errFunc + 1; i <= Lua.lua_gettop(L); i++) results.Add(translator.GetObject(L, i, typeof(object)));
                Lua.lua_settop(L, oldTop);
                return results.ToArray();
            }
        }

        /// <summary>Raises the error message on top of the stack as a LuaException, after restoring the stack to oldTop.</summary>
        public void ThrowExceptionFromError(int oldTop)
        {
            string message = Lua.lua_tostring(L, -1) ?? "unknown exception (" + Lua.lua_type(L, -1) + ")";
            Lua.lua_settop(L, oldTop);
            throw new LuaException(message);
        }

    }

    /// <summary>A value held in the Lua registry by reference.</summary>
    public abstract class LuaBase
    {
        public int reference;
        public LuaEnv luaEnv;
        protected LuaBase(int reference, LuaEnv luaenv) { this.reference = reference; luaEnv = luaenv; }
        internal void Push(IntPtr L) { Lua.lua_getref(L, reference); }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        public int Length
        {
            get { lock (luaEnv.luaEnvLock) { Push(luaEnv.L); int n = Lua.lua_rawlen(luaEnv.L, -1); Lua.lua_pop(luaEnv.L, 1); return n; } }
        }

        public T Get<T>(string key) { return Get<string, T>(key); }
        public void Get<TKey, TValue>(TKey key, out TValue value) { value = Get<TKey, TValue>(key); }

        public TValue Get<TKey, TValue>(TKey key)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                int top = Prepare(L, "xlua_get", key);
                if (Lua.lua_pcall(L, 2, 1, top + 1) != 0) luaEnv.ThrowExceptionFromError(top);
                try
                {
                    luaEnv.translator.Get(L, -1, out TValue value);
                    return value;
                }
                finally { Lua.lua_settop(L, top); }
            }
        }

        /// <summary>Pushes the error handler, the protected accessor, this table and the key; returns the height before.</summary>
        int Prepare<TKey>(IntPtr L, string accessor, TKey key)
        {
            int top = Lua.lua_gettop(L);
            Lua.load_error_func(L, luaEnv.errorFuncRef);
            Lua.lua_getfield(L, Lua.LUA_REGISTRYINDEX, accessor);
            Push(L);
            luaEnv.translator.PushByType(L, key);
            return top;
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                int top = Prepare(L, "xlua_set", key);
                luaEnv.translator.PushByType(L, value);
                if (Lua.lua_pcall(L, 3, 0, top + 1) != 0) luaEnv.ThrowExceptionFromError(top);
                Lua.lua_settop(L, top);
            }
        }

        /// <summary>Walks "a.b.c" from this table; a missing step gives default(T).</summary>
        public T GetInPath<T>(string path)
        {
            string[] keys = path.Split('.');
            LuaTable table = this;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                table = table.Get<string, LuaTable>(keys[i]);
                if (table == null) return default(T);
            }
            return table.Get<string, T>(keys[keys.Length - 1]);
        }

        public override string ToString() { return "table :" + reference; }
    }

    public abstract class DelegateBridgeBase : LuaBase
    {
        protected int errorFuncRef;
        protected int luaReference { get { return reference; } }

        protected DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        public abstract Delegate GetDelegateByType(Type type);
    }
}
