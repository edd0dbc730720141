/*
 * Exposes the static side of QFramework.Log to Lua: __Register builds a class table holding eight
 * static functions, an IsUnityEditor value and an enable property. Each callback reads its
 * arguments from the Lua stack, calls the matching Log member and returns how many results it
 * pushed. The object-side registration is given no members, so everything Lua uses is reached
 * through the class table, as in Log.Warning(...). Every callback catches C# exceptions and raises
 * them as Lua errors carrying the exception text, so Lua code sees a failing Log call as an
 * ordinary error.
 */
using QFramework;
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class LogWrap
    {
        /// <summary>
        /// Object registration is opened and closed empty first, then the class table is filled.
        /// Each name registered here is the key Lua code uses after the class name.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            XLua.ObjectTranslator tmpTranslator = XLua.ObjectTranslatorPool.Instance.Find(L);
            System.Type tmpType = typeof(QFramework.Log);

            XLua.Utils.BeginObjectRegister(tmpType, L, tmpTranslator, 0, 0, 0, 0, -1);

            XLua.Utils.EndObjectRegister(tmpType, L, tmpTranslator, null, null, null, null, null);

            XLua.Utils.BeginClassRegister(tmpType, L, __CreateInstance, 10, 1, 1);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "Record", _m_Record_xlua_st_);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "Debug", _m_Debug_xlua_st_);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "DebugAlways", _m_DebugAlways_xlua_st_);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "Warning", _m_Warning_xlua_st_);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "Error", _m_Error_xlua_st_);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "ErrorAlways", _m_ErrorAlways_xlua_st_);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "Exception", _m_Exception_xlua_st_);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_IDX, "LogToFile", _m_LogToFile_xlua_st_);
            // The value of IsUnityEditor is taken when this line runs. Reassigning the C# member
            // afterwards does not update this entry, unlike enable, which goes through getter and
            // setter callbacks on every access.
            XLua.Utils.RegisterObject(L, tmpTranslator, XLua.Utils.CLS_IDX, "IsUnityEditor", QFramework.Log.IsUnityEditor);
            // Registering enable as a getter/setter pair means each read or assignment from Lua
            // reaches the live static member instead of a copy stored at registration.
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_GETTER_IDX, "enable", _g_get_enable);
            XLua.Utils.RegisterFunc(L, XLua.Utils.CLS_SETTER_IDX, "enable", _s_set_enable);
            
			XLua.Utils.EndClassRegister(tmpType, L, tmpTranslator);
        }
        
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
			try {
			    XLua.ObjectTranslator tmpTranslator = XLua.ObjectTranslatorPool.Instance.Find(L);
			    // A Log is built only when the stack holds exactly one value. Any other count
			    // falls through to the "invalid arguments" error below.
			    if(LuaAPI.lua_gettop(L) == 1)
				{
					QFramework.Log __cl_gen_ret = new QFramework.Log();
					tmpTranslator.Push(L, __cl_gen_ret);
				    
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				// luaL_error raises a Lua error, so the exception text is handed to Lua code
				// rather than escaping into native code.
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to Log constructor!");
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Record_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    
                    // Record takes no arguments, so anything passed from Lua is ignored, and no
                    // result is pushed back.
                    QFramework.Log.Record(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Debug_xlua_st_(System.IntPtr L)
        {
            try {
                XLua.ObjectTranslator translator = XLua.ObjectTranslatorPool.Instance.Find(L);
            
            
                {
                    // The first argument is the message, taken as any object. Every argument from
                    // index 2 onward is gathered into args, so Log.Debug("x={0}", 5) yields log
                    // "x={0}" and args holding the single value 5.
                    object log = translator.GetObject(L, 1, typeof(object));
                    object[] args = translator.GetParams<object>(L, 2);
                    
                    QFramework.Log.Debug( log, args );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DebugAlways_xlua_st_(System.IntPtr L)
        {
            try {
                XLua.ObjectTranslator translator = XLua.ObjectTranslatorPool.Instance.Find(L);
            
            
                {
                    // Same layout as Debug: message at index 1, and all later arguments collected
                    // into the params array.
                    object log = translator.GetObject(L, 1, typeof(object));
                    object[] args = translator.GetParams<object>(L, 2);
                    
                    QFramework.Log.DebugAlways( log, args );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Warning_xlua_st_(System.IntPtr L)
        {
            try {
                XLua.ObjectTranslator translator = XLua.ObjectTranslatorPool.Instance.Find(L);
            
            
                {
                    // Same layout as Debug: message at index 1, and all later arguments collected
                    // into the params array.
                    object log = translator.GetObject(L, 1, typeof(object));
                    object[] args = translator.GetParams<object>(L, 2);
                    
                    QFramework.Log.Warning( log, args );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Error_xlua_st_(System.IntPtr L)
        {
            try {
                XLua.ObjectTranslator translator = XLua.ObjectTranslatorPool.Instance.Find(L);
            
            
                {
                    // Same layout as Debug: message at index 1, and all later arguments collected
                    // into the params array.
                    object log = translator.GetObject(L, 1, typeof(object));
                    object[] args = translator.GetParams<object>(L, 2);
                    
                    QFramework.Log.Error( log, args );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ErrorAlways_xlua_st_(System.IntPtr L)
        {
            try {
                XLua.ObjectTranslator translator = XLua.ObjectTranslatorPool.Instance.Find(L);
            
            
                {
                    // Same layout as Debug: message at index 1, and all later arguments collected
                    // into the params array.
                    object log = translator.GetObject(L, 1, typeof(object));
                    object[] args = translator.GetParams<object>(L, 2);
                    
                    QFramework.Log.ErrorAlways( log, args );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Exception_xlua_st_(System.IntPtr L)
        {
            try {
                XLua.ObjectTranslator translator = XLua.ObjectTranslatorPool.Instance.Find(L);
            
            
                {
                    // Only the first argument is read, fetched as System.Exception and cast. Any
                    // extra arguments are ignored.
                    System.Exception e = (System.Exception)translator.GetObject(L, 1, typeof(System.Exception));
                    
                    QFramework.Log.Exception( e );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LogToFile_xlua_st_(System.IntPtr L)
        {
            try {
            
            
            
                // The count of arguments on the stack picks which overload shape applies.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Shapes are tried from three arguments down to one. Each string position accepts
                // nil as well as a string, but the boolean position needs a real Lua boolean. So
                // LogToFile("a.txt", nil) matches no branch and ends in the "invalid arguments"
                // error.
                if(__gen_param_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING))
                {
                    // A nil fileName or log reaches LogToFile as null, because xLua's lua_tostring
                    // yields null for nil.
                    string fileName = LuaAPI.lua_tostring(L, 1);
                    bool appendToLast = LuaAPI.lua_toboolean(L, 2);
                    string log = LuaAPI.lua_tostring(L, 3);
                    
                    QFramework.Log.LogToFile( fileName, appendToLast, log );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)
                {
                    string fileName = LuaAPI.lua_tostring(L, 1);
                    bool appendToLast = LuaAPI.lua_toboolean(L, 2);
                    
                    // The two-argument form passes null for the log text. LogToFile("a.txt",
                    // false) becomes LogToFile("a.txt", false, null).
                    QFramework.Log.LogToFile( fileName, appendToLast, null );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 1&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING))
                {
                    string fileName = LuaAPI.lua_tostring(L, 1);
                    
                    // The one-argument form fills appendToLast with true and log with null.
                    // LogToFile("a.txt") becomes LogToFile("a.txt", true, null).
                    QFramework.Log.LogToFile( fileName, true, null );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached only when no branch matched, for example with zero or four arguments, or a
            // number in the boolean position.
            return LuaAPI.luaL_error(L, "invalid arguments to Log.LogToFile!");
            
        }
        
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_enable(System.IntPtr L)
        {
            try {
            
			    // Pushes the current value as a Lua boolean, and the return of 1 below tells Lua
			    // one result is on the stack.
			    LuaAPI.lua_pushboolean(L, QFramework.Log.enable);
        } catch(System.Exception __gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
            return 1;
        }
        
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_enable(System.IntPtr L)
        {
            try {
                
			    // This follows Lua truthiness, not a strict boolean check. nil and false give
			    // false, while any other value, including 0 or an empty table, gives true.
			    QFramework.Log.enable = LuaAPI.lua_toboolean(L, 1);
            
        } catch(System.Exception __gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
            return 0;
        }
        
		
		
    }
}
