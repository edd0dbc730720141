/*
 * Binds EffectManager.EffectItem, a type nested in EffectManager, for Lua. __Register adds three
 * instance methods and a parameterless constructor. InitEffect is the overloaded entry point: its
 * callback picks a C# overload from the number of values on the Lua stack and the type in each
 * slot, converts the arguments, then calls it. PlayEffect and StopEffect take nothing beyond self
 * and return nothing. Each callback raises C# exceptions as Lua errors, and a call that fits no
 * overload ends in an invalid-arguments error.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace XLua.CSObjectWrap
{
    public class EffectManagerEffectItemWrap
    {
        public EffectManagerEffectItemWrap()
        {
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(EffectManager.EffectItem);
            // Three methods are registered, matching the count 3, and all of them go to index -3.
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "InitEffect", (XLua.LuaDLL.lua_CSFunction) _m_InitEffect);
            Utils.RegisterFunc(L, -3, "PlayEffect", (XLua.LuaDLL.lua_CSFunction) _m_PlayEffect);
            Utils.RegisterFunc(L, -3, "StopEffect", (XLua.LuaDLL.lua_CSFunction) _m_StopEffect);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, (XLua.LuaDLL.lua_CSFunction) __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The count includes slot 1, so exactly one value means no constructor arguments
                // were passed. Any extra argument is rejected with the invalid-arguments error
                // rather than ignored.
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    EffectManager.EffectItem gen_ret = new EffectManager.EffectItem();
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to EffectManager.EffectItem constructor!");
        }

        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitEffect(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EffectManager.EffectItem gen_to_be_invoked = (EffectManager.EffectItem)translator.FastGetCSObj(L, 1);
            
            
                // The total includes self, so a Lua call with N arguments sees N + 1 here. For
                // example, item:InitEffect(pos, 0.5) gives 3 and takes the three-value branch.
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                // Each branch requires its own exact count, so the order of the branches never
                // changes which one is chosen. Slot 4 must be a real Lua boolean, so nil there
                // fails the test even though lua_toboolean would read it as false.
                if(gen_param_count == 5&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<System.Action>(L, 5)) 
                {
                    UnityEngine.Vector3 _pos;translator.Get(L, 2, out _pos);
                    // The Lua number is narrowed to float, so precision beyond float is rounded
                    // away.
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 3);
                    bool _isRelateWorld = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                    // The Lua value in slot 5 is turned into a System.Action delegate that the C#
                    // method receives.
                    System.Action _cb = translator.GetDelegate<System.Action>(L, 5);
                    
                    gen_to_be_invoked.InitEffect( _pos, _delay, _isRelateWorld, _cb );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 4&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) 
                {
                    UnityEngine.Vector3 _pos;translator.Get(L, 2, out _pos);
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 3);
                    bool _isRelateWorld = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                    
                    // With four values the delegate is left out, and the three-argument C# call
                    // decides what happens without a callback.
                    gen_to_be_invoked.InitEffect( _pos, _delay, _isRelateWorld );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.Vector3 _pos;translator.Get(L, 2, out _pos);
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.InitEffect( _pos, _delay );
                    
                    
                    
                    return 0;
                }
                // With only a position, the one-argument form runs. A non-Vector3 value in slot 2
                // fails here and falls through to the error below.
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.Vector3>(L, 2)) 
                {
                    UnityEngine.Vector3 _pos;translator.Get(L, 2, out _pos);
                    
                    gen_to_be_invoked.InitEffect( _pos );
                    
                    
                    
                    return 0;
                }
                
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // This is reached when no branch matched. For example, a Vector3 followed by a string
            // delay fails the number test on slot 3 in every branch that reads a delay.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to EffectManager.EffectItem.InitEffect!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlayEffect(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EffectManager.EffectItem gen_to_be_invoked = (EffectManager.EffectItem)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // PlayEffect and StopEffect never look past self, so extra Lua arguments are
                    // ignored rather than rejected.
                    gen_to_be_invoked.PlayEffect(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StopEffect(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EffectManager.EffectItem gen_to_be_invoked = (EffectManager.EffectItem)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    gen_to_be_invoked.StopEffect(  );
                    
                    
                    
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
