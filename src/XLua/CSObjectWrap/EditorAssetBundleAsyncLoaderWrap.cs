/*
 * Exposes EditorAssetBundleAsyncLoader to Lua through xLua. __Register fills the instance method
 * table with four entries and installs __CreateInstance as the class constructor. Each method
 * callback finds the ObjectTranslator for the Lua state, takes the target object from stack slot
 * 1, calls the matching C# method and pushes at most one result. Each callback catches C#
 * exceptions and raises them as Lua errors. __Register has to run for a state before Lua code can
 * call any of these functions.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace XLua.CSObjectWrap
{
    public class EditorAssetBundleAsyncLoaderWrap 
    {
        public EditorAssetBundleAsyncLoaderWrap()
        {
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(EditorAssetBundleAsyncLoader);
            // The count 4 matches the four RegisterFunc calls that follow. All four use index -3,
            // so they go into the same table that BeginObjectRegister set up. Adding a method
            // means raising this count as well.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "IsDone", (XLua.LuaDLL.lua_CSFunction) _m_IsDone);
            Utils.RegisterFunc(L, -3, "Progress", (XLua.LuaDLL.lua_CSFunction) _m_Progress);
            Utils.RegisterFunc(L, -3, "Update", (XLua.LuaDLL.lua_CSFunction) _m_Update);
            Utils.RegisterFunc(L, -3, "Dispose", (XLua.LuaDLL.lua_CSFunction) _m_Dispose);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // At class level only the creator is installed, and no static getters or setters are
            // registered.
            Utils.BeginClassRegister(type, L, (XLua.LuaDLL.lua_CSFunction) __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The stack count includes slot 1, so 2 means exactly one constructor argument.
                // Nil passes this test as well as a string. Any other shape drops out of the try
                // and reaches the invalid-arguments error at the end.
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 2 && (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string _loadUrl = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    EditorAssetBundleAsyncLoader gen_ret = new EditorAssetBundleAsyncLoader(_loadUrl);
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch (System.Exception gen_e)
            {
                // Concatenating the exception uses its ToString, so the Lua error message carries
                // the exception type, message and stack trace.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to EditorAssetBundleAsyncLoader constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsDone(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is the Lua-side self, and the cast is made without a type test. An
                // unsuitable self shows up as an exception at the cast or the call, and the catch
                // turns it into a Lua error.
                EditorAssetBundleAsyncLoader gen_to_be_invoked = (EditorAssetBundleAsyncLoader)translator.FastGetCSObj(L, 1);
                
                
                {
                    bool gen_ret = gen_to_be_invoked.IsDone(  );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    // Returning 1 tells Lua that the pushed boolean is the single result.
                    return 1;
                }
                
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Progress(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EditorAssetBundleAsyncLoader gen_to_be_invoked = (EditorAssetBundleAsyncLoader)translator.FastGetCSObj(L, 1);
                
                
                {
                    float gen_ret = gen_to_be_invoked.Progress(  );
                    // The float result is pushed as a Lua number, which widens it to double.
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Update(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EditorAssetBundleAsyncLoader gen_to_be_invoked = (EditorAssetBundleAsyncLoader)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // Update and Dispose push nothing, so these callbacks return 0 and Lua
                    // receives no values.
                    gen_to_be_invoked.Update(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Dispose(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EditorAssetBundleAsyncLoader gen_to_be_invoked = (EditorAssetBundleAsyncLoader)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // Only the C# Dispose method runs here; this callback does nothing to the
                    // Lua-side reference in slot 1.
                    gen_to_be_invoked.Dispose(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
    }
}
