/*
 * Exposes UIBase to Lua with a constructor that takes no arguments and a readable and writable
 * visible property. There are no methods and no static members.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    public class UIBaseWrap
	{
        public UIBaseWrap(){

        }
        
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UIBase);
			// The counts (0 meta, 0 methods, 1 getter, 1 setter) match the single visible getter
			// and setter registered below.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 1, 1);
			
			
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "visible", _g_get_visible);
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "visible", _s_set_visible);
            
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

			// No static getters or setters are registered, so the class table only offers
			// construction.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Only the argument-free call, a stack of exactly one value, creates a UIBase. Any
				// other count reaches the error after the try block.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					UIBase gen_ret = new UIBase();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UIBase constructor!");
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_visible(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The receiver comes from slot 1, so Lua must use obj.visible on a UIBase
                // instance.
                UIBase gen_to_be_invoked = (UIBase)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.visible);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_visible(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // For an instance setter, slot 1 holds the receiver and slot 2 holds the new
			    // value.
			    UIBase gen_to_be_invoked = (UIBase)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: only nil and false give false. Assigning 0
                // or an empty string makes visible true.
                gen_to_be_invoked.visible = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
