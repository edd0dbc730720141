/*
 * Exposes the native protobuf opener in the xlua library as a C# function that xLua can register
 * for Lua.
 */
using System;
using System.Runtime.InteropServices;
using XLua;

namespace LuaDLL {
    /// <summary>
    /// c# 调用 lua dll 
    /// </summary>
    public class Lua {
        const string LUADLL = "xlua";

        /// <summary>
        /// protobuf 调用入口
        /// </summary>
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int luaopen_protobuf_c(System.IntPtr L);

        /// <summary>
        /// This attribute lets native code call this static method under ahead-of-time compilation.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        public static int LoadPbc(System.IntPtr L) {
            return luaopen_protobuf_c(L);
        }
    }
}
