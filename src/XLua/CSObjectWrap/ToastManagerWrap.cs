/*
 * Exposes ToastManager to Lua through xLua: __Register puts three instance methods on the object
 * metatable, and the static TOAST_POOL value plus getter/setter pairs for the static toastList and
 * MOVE_SPEED on the class table. Each callback reads its arguments from the Lua stack, calls
 * ToastManager, and returns how many values it pushed back. Any C# exception is turned into a Lua
 * error through luaL_error, so it is raised in the calling Lua code instead of crossing the native
 * boundary. Instance callbacks take the target object from stack slot 1, so Lua must call them
 * with colon syntax.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using System.Collections;


namespace XLua.CSObjectWrap
{
    public class ToastManagerWrap
	{
        public ToastManagerWrap(){

        }
        
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(ToastManager);
			// The counts (0 meta, 3 methods, 0 getters, 0 setters) match the registrations between
			// here and EndObjectRegister.
			Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearItem", _m_ClearItem);
            
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

			// __CreateInstance becomes the handler for calling the class table. The members
			// registered up to EndClassRegister live on the class table, not on instances.
			Utils.BeginClassRegister(type, L, __CreateInstance, 2, 2, 2);
			// The value is stored in the class table once, here, rather than read through a
			// getter. Lua sees what ToastManager.TOAST_POOL held at registration time.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TOAST_POOL", ToastManager.TOAST_POOL);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "toastList", _g_get_toastList);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "MOVE_SPEED", _g_get_MOVE_SPEED);
			
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "toastList", _s_set_toastList);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "MOVE_SPEED", _s_set_MOVE_SPEED);
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// A stack holding exactly one value is the argument-free form. Any other count
				// skips the block and reaches the invalid-arguments error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					ToastManager gen_ret = new ToastManager();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to ToastManager constructor!");
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Init(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Slot 1 holds the receiver, which Lua supplies with colon syntax; the
                // ToastManager cast throws if it is something else, and the catch turns that into
                // a Lua error.
                ToastManager gen_to_be_invoked = (ToastManager)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    IEnumerator gen_ret = gen_to_be_invoked.Init(  );
                    // Init's IEnumerator reaches Lua as an object; PushAny chooses how to push it
                    // from its runtime type.
                    translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Show(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                ToastManager gen_to_be_invoked = (ToastManager)translator.FastGetCSObj(L, 1);
            
            
            
                // The count includes the receiver in slot 1. For example, mgr:Show("hi", 2, 3)
                // gives 4: content, type and time.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Overloads are tried from most to fewest arguments. A nil in slot 2 passes the
                // content check, as a string does.
                if(gen_param_count == 4&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)&& (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER))
                {
                    string _content = LuaAPI.lua_tostring(L, 2);
                    // The type argument is read as an integer, and the time argument is narrowed
                    // from a Lua number to float.
                    int _type = LuaAPI.xlua_tointeger(L, 3);
                    float  _time = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    gen_to_be_invoked.Show( _content, _type, _time );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER))
                {
                    string _content = LuaAPI.lua_tostring(L, 2);
                    int _type = LuaAPI.xlua_tointeger(L, 3);
                    
                    // Without a time argument the call uses 2 seconds.
                    gen_to_be_invoked.Show( _content, _type, 2f );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string _content = LuaAPI.lua_tostring(L, 2);
                    
                    // With only content, the defaults are type 1 and time 2f. For example,
                    // mgr:Show("hi") gives a count of 2 and calls Show("hi", 1, 2f).
                    gen_to_be_invoked.Show( _content, 1, 2f );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when no shape matches, for example a table as content or five stack values.
            return LuaAPI.luaL_error(L, "invalid arguments to ToastManager.Show!");
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClearItem(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                ToastManager gen_to_be_invoked = (ToastManager)translator.FastGetCSObj(L, 1);
            
            
            
                {
                    // GetObject converts slot 2 to a ToastItem, which is then passed to ClearItem.
                    ToastItem _item = (ToastItem)translator.GetObject(L, 2, typeof(ToastItem));
                    
                    gen_to_be_invoked.ClearItem( _item );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_toastList(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                // Pushes the List itself, so Lua holds the same list object that
                // ToastManager.toastList refers to.
                translator.Push(L, ToastManager.toastList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MOVE_SPEED(System.IntPtr L)
        {
            try {
                
			    LuaAPI.lua_pushnumber(L, ToastManager.MOVE_SPEED);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_toastList(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Static setters have no receiver, so the new value is in slot 1.
			    ToastManager.toastList = (System.Collections.Generic.List<ToastItem>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<ToastItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MOVE_SPEED(System.IntPtr L)
        {
		    try {
                
			    // Like toastList, the value is read from slot 1 because there is no receiver.
			    ToastManager.MOVE_SPEED = (float)LuaAPI.lua_tonumber(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
