/*
 * Binds EffectManager for Lua: three instance methods, a parameterless constructor, and a static
 * string ROOT_NAME with its own getter and setter. The PlayEffect callback carries most of the
 * logic. It chooses among eight argument shapes in two families, one built on a target Transform
 * and one on a position plus rotation, by testing the stack count and each slot's type, then
 * pushes the Transform the C# call returns. StopEffect and PlayAllAnimation take a Transform
 * without any overload tests. ROOT_NAME reads and writes a static field, so an assignment from Lua
 * changes the value seen by every EffectManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace XLua.CSObjectWrap
{
    public class EffectManagerWrap 
    {
        public EffectManagerWrap()
        {
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(EffectManager);
            // The count 3 matches the three instance methods registered at -3 below.
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "PlayEffect", (XLua.LuaDLL.lua_CSFunction) _m_PlayEffect);
            Utils.RegisterFunc(L, -3, "StopEffect", (XLua.LuaDLL.lua_CSFunction) _m_StopEffect);
            Utils.RegisterFunc(L, -3, "PlayAllAnimation", (XLua.LuaDLL.lua_CSFunction) _m_PlayAllAnimation);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // The last two counts size the class tables for one static getter and one static
            // setter, both of them for ROOT_NAME.
            Utils.BeginClassRegister(type, L, (XLua.LuaDLL.lua_CSFunction) __CreateInstance, 1, 1, 1);
            // ROOT_NAME is registered twice under the same name: at -2 with the getter and at -1
            // with the setter. A Lua read and a Lua assignment therefore go to different
            // callbacks.
            Utils.RegisterFunc(L, -2, "ROOT_NAME", (XLua.LuaDLL.lua_CSFunction) _g_get_ROOT_NAME);
            Utils.RegisterFunc(L, -1, "ROOT_NAME", (XLua.LuaDLL.lua_CSFunction) _s_set_ROOT_NAME);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // One value means no constructor arguments, because the count includes slot 1.
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    EffectManager gen_ret = new EffectManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to EffectManager constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlayEffect(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EffectManager gen_to_be_invoked = (EffectManager)translator.FastGetCSObj(L, 1);
            
            
                // The count includes self in slot 1, so effects:PlayEffect(name, trans, 0) gives
                // 4.
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                // The Transform-family branches come first, for counts 7 down to 4; the
                // vector-family branches follow, for counts 8 down to 5. Counts 5, 6 and 7 exist
                // in both families, and slot 3 decides between them: a value not assignable to
                // Transform skips the earlier branch and is tried as a Vector3 later. Slot 2 may
                // be nil as well as a string.
                if (gen_param_count == 7 && (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Transform>(L, 3) && XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Action>(L, 5) && XLua.LuaDLL.Lua.lua_type(L, 6) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Action>(L, 7)) 
                {
                    string _fileName = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    // GetObject converts slot 3, and the explicit cast relies on Assignable having
                    // already accepted that slot as a Transform.
                    UnityEngine.Transform _trans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 4);
                    System.Action _callback = translator.GetDelegate<System.Action>(L, 5);
                    // The slot-6 test only asks for a Lua number, so a value such as 2.5 also
                    // passes and is converted to int by xlua_tointeger.
                    int _loopTime = XLua.LuaDLL.Lua.xlua_tointeger(L, 6);
                    System.Action _endCallback = translator.GetDelegate<System.Action>(L, 7);
                    
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.PlayEffect( _fileName, _trans, _delay, _callback, _loopTime, _endCallback );
                        // The Transform returned by the C# call is pushed as the single value Lua
                        // gets back.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                if (gen_param_count == 6 && (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Transform>(L, 3) && XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Action>(L, 5) && XLua.LuaDLL.Lua.lua_type(L, 6) == LuaTypes.LUA_TNUMBER) 
                {
                    string _fileName = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    UnityEngine.Transform _trans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 4);
                    System.Action _callback = translator.GetDelegate<System.Action>(L, 5);
                    int _loopTime = XLua.LuaDLL.Lua.xlua_tointeger(L, 6);
                    
                        // The count-6 form differs from the count-7 form only by leaving out the
                        // end callback.
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.PlayEffect( _fileName, _trans, _delay, _callback, _loopTime );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                if (gen_param_count == 5 && (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Transform>(L, 3) && XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Action>(L, 5)) 
                {
                    string _fileName = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    UnityEngine.Transform _trans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 4);
                    System.Action _callback = translator.GetDelegate<System.Action>(L, 5);
                    
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.PlayEffect( _fileName, _trans, _delay, _callback );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // This is the shortest Transform form: name, target and delay, with both callbacks
                // and the loop count not passed.
                if (gen_param_count == 4 && (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Transform>(L, 3) && XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TNUMBER) 
                {
                    string _fileName = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    UnityEngine.Transform _trans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 4);
                    
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.PlayEffect( _fileName, _trans, _delay );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // Count 8 exists only in the vector family. Position and rotation take two slots,
                // which moves the delay to slot 5, the callback to 6, the loop count to 7 and the
                // end callback to 8.
                if (gen_param_count == 8 && (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Vector3>(L, 3) && translator.Assignable<UnityEngine.Quaternion>(L, 4) && XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Action>(L, 6) && XLua.LuaDLL.Lua.lua_type(L, 7) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Action>(L, 8)) 
                {
                    string _fileName = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    UnityEngine.Vector3 _pos;translator.Get(L, 3, out _pos);
                    UnityEngine.Quaternion _rotate;translator.Get(L, 4, out _rotate);
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 5);
                    System.Action _callback = translator.GetDelegate<System.Action>(L, 6);
                    int _loopTime = XLua.LuaDLL.Lua.xlua_tointeger(L, 7);
                    System.Action _endCallback = translator.GetDelegate<System.Action>(L, 8);
                    
                        // Position and rotation are filled from their Lua values by translator.Get
                        // before the call.
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.PlayEffect( _fileName, _pos, _rotate, _delay, _callback, _loopTime, _endCallback );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                if (gen_param_count == 7 && (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Vector3>(L, 3) && translator.Assignable<UnityEngine.Quaternion>(L, 4) && XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Action>(L, 6) && XLua.LuaDLL.Lua.lua_type(L, 7) == LuaTypes.LUA_TNUMBER) 
                {
                    string _fileName = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    UnityEngine.Vector3 _pos;translator.Get(L, 3, out _pos);
                    UnityEngine.Quaternion _rotate;translator.Get(L, 4, out _rotate);
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 5);
                    System.Action _callback = translator.GetDelegate<System.Action>(L, 6);
                    int _loopTime = XLua.LuaDLL.Lua.xlua_tointeger(L, 7);
                    
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.PlayEffect( _fileName, _pos, _rotate, _delay, _callback, _loopTime );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                if (gen_param_count == 6 && (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Vector3>(L, 3) && translator.Assignable<UnityEngine.Quaternion>(L, 4) && XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Action>(L, 6)) 
                {
                    string _fileName = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    UnityEngine.Vector3 _pos;translator.Get(L, 3, out _pos);
                    UnityEngine.Quaternion _rotate;translator.Get(L, 4, out _rotate);
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 5);
                    System.Action _callback = translator.GetDelegate<System.Action>(L, 6);
                    
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.PlayEffect( _fileName, _pos, _rotate, _delay, _callback );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // Trace of effects:PlayEffect(name, pos, rot, 0): the count is 5, and the count-5
                // Transform branch fails because slot 3 holds a position. This branch then accepts
                // Vector3, Quaternion and a number.
                if (gen_param_count == 5 && (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Vector3>(L, 3) && translator.Assignable<UnityEngine.Quaternion>(L, 4) && XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TNUMBER) 
                {
                    string _fileName = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    UnityEngine.Vector3 _pos;translator.Get(L, 3, out _pos);
                    UnityEngine.Quaternion _rotate;translator.Get(L, 4, out _rotate);
                    float _delay = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 5);
                    
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.PlayEffect( _fileName, _pos, _rotate, _delay );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // This is reached when no branch matched, for example a count of 3 (a name and target
            // with no delay) or a count of 9 or more.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to EffectManager.PlayEffect!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StopEffect(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EffectManager gen_to_be_invoked = (EffectManager)translator.FastGetCSObj(L, 1);
                // Unlike PlayEffect, there is no count or type test here. Whatever GetObject
                // returns for slot 2 is cast to Transform, and a cast that fails throws into the
                // catch.
                UnityEngine.Transform _trans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                
                gen_to_be_invoked.StopEffect( _trans );
                    
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlayAllAnimation(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EffectManager gen_to_be_invoked = (EffectManager)translator.FastGetCSObj(L, 1);
                // This follows the same pattern as StopEffect: slot 2 is taken as the Transform
                // without checking how many values were passed.
                UnityEngine.Transform _trans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                
                gen_to_be_invoked.PlayAllAnimation( _trans );
                    
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_ROOT_NAME(System.IntPtr L)
        {
            try {
                // The field is static, so no self is read, and the string is the single result
                // returned below.
                XLua.LuaDLL.Lua.lua_pushstring(L, EffectManager.ROOT_NAME);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ROOT_NAME(System.IntPtr L)
        {
            try {
                // A static setter has no self, so the assigned value sits at slot 1. It is read
                // with lua_tostring and written without any type check.
                EffectManager.ROOT_NAME = XLua.LuaDLL.Lua.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
    }
}
