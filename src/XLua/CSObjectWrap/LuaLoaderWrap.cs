/*
 * Exposes the static members of QFramework.LuaLoader to Lua: __Register adds Init, loader and
 * Destory as class functions plus the LUA_ASSETBUNDLE value. Each callback forwards to the
 * matching LuaLoader member. loader is the only callback that moves data both ways: it takes a
 * path string and returns two values. Any C# exception is raised as a Lua error with the exception
 * text.
 */
using QFramework;
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class LuaLoaderWrap
    {
        public static void __Register(System.IntPtr L)
        {
            XLua.ObjectTranslator tmpTranslator = XLua.ObjectTranslatorPool.Instance.Find(L);
            System.Type tmpType = typeof(QFramework.LuaLoader);

            XLua.Utils.BeginObjectRegister(tmpType, L, tmpTranslator, 0, 0, 0, 0, -1);

            XLua.Utils.EndObjectRegister(tmpType, L, tmpTranslator, null, null, null, null, null);

            XLua.Utils.BeginClassRegister(tmpType, L, __CreateInstance, 5, 0, 0);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "Init", _m_Init_xlua_st_);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "loader", _m_loader_xlua_st_);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "Destory", _m_Destory_xlua_st_);
            // LUA_ASSETBUNDLE is read when this line runs. Reassigning it in C# later does not
            // change what Lua sees here.
            XLua.Utils.RegisterObject(L, tmpTranslator, XLua.Utils.CLS_IDX, "LUA_ASSETBUNDLE", QFramework.LuaLoader.LUA_ASSETBUNDLE);
            
			XLua.Utils.EndClassRegister(tmpType, L, tmpTranslator);
        }
        
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
			try {
			    XLua.ObjectTranslator tmpTranslator = XLua.ObjectTranslatorPool.Instance.Find(L);
			    // A LuaLoader is built only when exactly one value is on the stack. Otherwise the
			    // constructor error below is raised.
			    if(LuaAPI.lua_gettop(L) == 1)
				{
					QFramework.LuaLoader __cl_gen_ret = new QFramework.LuaLoader();
					tmpTranslator.Push(L, __cl_gen_ret);
				    
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LuaLoader constructor!");
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Init_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    
                    // Init takes no arguments, so anything passed from Lua is ignored.
                    QFramework.LuaLoader.Init(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_loader_xlua_st_(System.IntPtr L)
        {
            try {
            
                // The path is read without a type check. It is passed by ref, so LuaLoader.loader
                // can replace it, and the possibly changed path becomes the second result.
                string filePath = LuaAPI.lua_tostring(L, 1);
                
                    byte[] __cl_gen_ret = QFramework.LuaLoader.loader( ref filePath );
                    // The returned byte array is pushed as a Lua string, and filePath is pushed
                    // after it. Lua therefore receives (content, path), which is why the callback
                    // reports 2 results.
                    LuaAPI.lua_pushstring(L, __cl_gen_ret);
                        
                LuaAPI.lua_pushstring(L, filePath);
                
                
                
                return 2;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Destory_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    
                    // Destory takes no arguments, so anything passed from Lua is ignored, and
                    // nothing is returned.
                    QFramework.LuaLoader.Destory(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
		
		
    }
}
