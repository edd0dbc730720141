// Stand-in for xLua's native layer (XLua.LuaDLL): the Lua C API on KeraLua's native Lua 5.4, with xLua's helper functions written in C#.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    public partial class Lua
    {
        const string LUADLL = "lua54";
        public const int LUA_REGISTRYINDEX = -1001000;
        const int LUA_RIDX_MAINTHREAD = 1;

        /// <summary>A C# function never long-jumps: luaL_error pushes this mark and the message, and the Lua-side trampoline raises the error.</summary>
        internal static readonly IntPtr ErrorMark = new IntPtr(0x0E77);
        static readonly HashSet<lua_CSFunction> keepAlive = new HashSet<lua_CSFunction>();

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr luaL_newstate();
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settop(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushvalue(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rotate(IntPtr L, int index, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_type")] static extern int lua_type_native(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_isinteger(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern double lua_tonumberx(IntPtr L, int index, IntPtr isnum);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern long lua_tointegerx(IntPtr L, int index, IntPtr isnum);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_toboolean")] static extern int lua_toboolean_native(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern IntPtr lua_tolstring(IntPtr L, int index, out UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_touserdata(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tothread(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_rawlen")] static extern UIntPtr lua_rawlen_native(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern IntPtr lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushboolean")] static extern void lua_pushboolean_native(IntPtr L, int b);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_getfield(IntPtr L, int index, string k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawget(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawgeti(IntPtr L, int index, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_getmetatable(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_setfield(IntPtr L, int index, string k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawset(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawseti(IntPtr L, int index, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_setmetatable(IntPtr L, int index);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, string name, string mode);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_next(IntPtr L, int index);

        public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)lua_type_native(L, index); }
        public static bool lua_isnil(IntPtr L, int index) { return lua_type(L, index) == LuaTypes.LUA_TNIL; }
        public static bool lua_toboolean(IntPtr L, int index) { return lua_toboolean_native(L, index) != 0; }
        public static double lua_tonumber(IntPtr L, int index) { return lua_tonumberx(L, index, IntPtr.Zero); }
        public static long lua_toint64(IntPtr L, int index) { return lua_isinteger(L, index) != 0 ? lua_tointegerx(L, index, IntPtr.Zero) : (long)lua_tonumber(L, index); }
        public static int xlua_tointeger(IntPtr L, int index) { return (int)lua_toint64(L, index); }
        public static uint xlua_touint(IntPtr L, int index) { return (uint)lua_toint64(L, index); }
        public static int lua_rawlen(IntPtr L, int index) { return (int)lua_rawlen_native(L, index); }
        public static void lua_pushboolean(IntPtr L, bool b) { lua_pushboolean_native(L, b ? 1 : 0); }
        public static void xlua_pushinteger(IntPtr L, int n) { lua_pushinteger(L, n); }
        public static void xlua_pushuint(IntPtr L, uint n) { lua_pushinteger(L, n); }
        public static void lua_pushint64(IntPtr L, long n) { lua_pushinteger(L, n); }
        public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void lua_insert(IntPtr L, int index) { lua_rotate(L, index, 1); }
        public static void lua_remove(IntPtr L, int index) { lua_rotate(L, index, -1); lua_pop(L, 1); }

        public static byte[] lua_tobytes(IntPtr L, int index)
        {
            if (lua_type(L, index) != LuaTypes.LUA_TSTRING) return null;
            IntPtr p = lua_tolstring(L, index, out UIntPtr len);
            var bytes = new byte[(int)len];
            Marshal.Copy(p, bytes, 0, bytes.Length);
            return bytes;
        }

        public static string lua_tostring(IntPtr L, int index)
        {
            var t = lua_type(L, index);
            if (t != LuaTypes.LUA_TSTRING && t != LuaTypes.LUA_TNUMBER) return null;
            // Numbers are formatted in C# and stay numbers on the stack. Native lua_tolstring
            // turns the slot into a string and writes a float with no fraction as, for example,
            // 3.0, where "R" gives 3.
            if (t == LuaTypes.LUA_TNUMBER)
                return lua_isinteger(L, index) != 0 ? lua_toint64(L, index).ToString() : lua_tonumber(L, index).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            return Encoding.UTF8.GetString(lua_tobytes(L, index));
        }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            lua_pushstring(L, Encoding.UTF8.GetBytes(s));
        }
        public static void lua_pushstring(IntPtr L, byte[] s)
        {
            if (s == null) { lua_pushnil(L); return; }
            lua_pushlstring(L, s, (UIntPtr)s.Length);
        }

        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc) { return lua_pcallk(L, nArgs, nResults, errfunc, IntPtr.Zero, IntPtr.Zero); }

        public static int luaL_loadbuffer(IntPtr L, byte[] buff, string name)
        {
            return luaL_loadbufferx(L, buff, (UIntPtr)buff.Length, name, null);
        }

        /// <summary>Pushes a C# function behind the Lua trampoline that turns its error mark into a Lua error;
        /// an exception the function throws becomes such an error too, and never unwinds through native Lua.</summary>
        public static void lua_pushstdcallcfunction(IntPtr L, lua_CSFunction function)
        {
            lua_CSFunction guarded = l =>
            {
                try { return function(l); }
                catch (Exception e) { return luaL_error(l, "c# exception:" + e); }
            };
            lock (keepAlive) keepAlive.Add(guarded);
            lua_getfield(L, LUA_REGISTRYINDEX, "xlua_trampoline");
            lua_pushcclosure(L, Marshal.GetFunctionPointerForDelegate(guarded), 0);
            lua_pcall(L, 1, 1, 0);
        }

        /// <summary>Raises a Lua error from C#: the message goes up to the trampoline, no long jump crosses managed frames.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            // Unlike the native luaL_error, which long-jumps and never returns, this one empties
            // the stack and returns. Code after the call still runs, and the error is raised only
            // if the caller returns this value at once, as in return luaL_error(L, message).
            lua_settop(L, 0);
            lua_pushlightuserdata(L, ErrorMark);
            lua_pushstring(L, message);
            return 2;
        }

        public static IntPtr lua_mainthread(IntPtr L)
        {
            lua_rawgeti(L, LUA_REGISTRYINDEX, LUA_RIDX_MAINTHREAD);
            IntPtr main = lua_tothread(L, -1);
            lua_pop(L, 1);
            return main;
        }

        public static void lua_getref(IntPtr L, int reference) { lua_rawgeti(L, LUA_REGISTRYINDEX, reference); }

        public static int load_error_func(IntPtr L, int reference)
        {
            lua_getref(L, reference);
            return lua_gettop(L);
        }

        /// <summary>Pushes the error handler and the referenced function; returns the handler's slot.</summary>
        public static int pcall_prepare(IntPtr L, int errorFuncRef, int funcRef)
        {
            int errFunc = load_error_func(L, errorFuncRef);
            lua_getref(L, funcRef);
            return errFunc;
        }
    }
}
