/*
 * Exposes UIPanel to Lua through xLua: __Register fills the type's metatable with method, getter
 * and setter callbacks plus a constructor, and each callback bridges one Lua call to the C#
 * object. Every callback follows the same path: find the ObjectTranslator bound to the Lua state,
 * read the UIPanel from stack slot 1, convert the remaining slots to C# arguments, invoke the
 * member, push any result, and return how many values it pushed. C# exceptions never leave a
 * callback; they are turned into Lua errors. Where a method has overloads, the argument count and
 * the Lua types on the stack pick one.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and keeps no state of its own; everything each callback needs
    /// comes from the Lua state pointer it receives.
    /// </summary>
    public class UIPanelWrap
    {
        public static void __Register(IntPtr L)
        {
			// The translator is looked up per Lua state, so the same registration works for any
			// state that has a translator in the pool.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UIPanel);
            // The numbers after the translator size the metamethod, method, getter and setter
            // tables (0, 13, 4, 3) and are kept equal to the registrations that follow, so adding
            // or removing a member means changing them too.
            Utils.BeginObjectRegister(type, L, translator, 0, 13, 4, 3, -1);
            
            // Methods are reached from Lua with colon syntax, e.g. panel:Show(), which places the
            // panel in stack slot 1 ahead of any arguments; every callback below relies on that
            // layout.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LuaInit", _m_LuaInit);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetData", _m_SetData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Hide", _m_Hide);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnReset", _m_OnReset);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Destroy", _m_Destroy);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowSubpanel", _m_ShowSubpanel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateSubpanel", _m_UpdateSubpanel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideSubpanel", _m_HideSubpanel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSubPanel", _m_GetSubPanel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideAllSubpanel", _m_HideAllSubpanel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsShow", _m_IsShow);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DestroyAllSubpanel", _m_DestroyAllSubpanel);
            
			
			// Getter and setter entries let Lua read and assign these members like plain table
			// fields; luaThis gets a getter but no setter is registered for it.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "sortingLayerName", _g_get_sortingLayerName);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "sortingOrder", _g_get_sortingOrder);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaThis", _g_get_luaThis);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "visible", _g_get_visible);
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "sortingLayerName", _s_set_sortingLayerName);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "sortingOrder", _s_set_sortingOrder);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "visible", _s_set_visible);
            
			// Finishes the instance metatable, so it must come after every instance registration
			// above.
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// Class-level registration installs __CreateInstance as the constructor; no static
			// getters or setters are registered, hence the two zeros.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            Utils.EndClassRegister(type, L, translator);
        }
        
		
		/// <summary>
		/// The attribute marks the static method as a native callback, which AOT builds such as
		/// IL2CPP need for functions handed to Lua.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
			
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Called as UIPanel(), the stack holds only the class table the call passes in, so
                // a count of 1 means no constructor arguments; UIPanel(x) gives 2 and falls
                // through to the error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    UIPanel gen_ret = new UIPanel();
					translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            } catch (Exception gen_e) {
                // The exception text, stack trace included, is carried into the Lua error so the
                // calling script sees the C# failure.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count did not match; luaL_error raises a Lua error,
            // and its return value is passed back by convention.
            return LuaAPI.luaL_error(L, "invalid arguments to UIPanel constructor!");
            
        }
        
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LuaInit(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // FastGetCSObj maps the userdata in slot 1 back to its C# object; a self of
                // another type makes the cast throw, and the catch reports that as a Lua error.
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                    // No count or type check here: slot 2 is read as a string whatever it holds,
                    // and any further arguments are ignored.
                    string _filename = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.LuaInit( _filename );
                    
                    
                    
                    return 0;
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetData(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                    // GetObject with typeof(object) accepts any Lua value, so SetData receives
                    // whatever the script passes, in the form the translator converts it to.
                    object _data = translator.GetObject(L, 2, typeof(object));
                    
                    gen_to_be_invoked.SetData( _data );
                    
                    
                    
                    return 0;
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Show(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    gen_to_be_invoked.Show(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Hide(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
            
                // Hide has two overloads, and the stack size, self included, picks one:
                // panel:Hide() gives 1, panel:Hide(true) gives 2.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.Hide(  );
                    
                    
                    
                    return 0;
                }
                // The second argument must be a real Lua boolean; panel:Hide(1) or panel:Hide(nil)
                // fails this test and ends at the invalid-arguments error below.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool _toDestroy = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.Hide( _toDestroy );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UIPanel.Hide!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnReset(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    gen_to_be_invoked.OnReset(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Destroy(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    gen_to_be_invoked.Destroy(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ShowSubpanel(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Three slots mean name plus data: the name must be a string or nil, and the data
                // may be any value the translator can assign to object.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && translator.Assignable<object>(L, 3)) 
                {
                    string _name = LuaAPI.lua_tostring(L, 2);
                    object _data = translator.GetObject(L, 3, typeof(object));
                    
                    gen_to_be_invoked.ShowSubpanel( _name, _data );
                    
                    
                    
                    return 0;
                }
                // With only the name given, data defaults to null, so panel:ShowSubpanel("x")
                // becomes ShowSubpanel("x", null).
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))) 
                {
                    string _name = LuaAPI.lua_tostring(L, 2);
                    object _data = null;
                    
                    gen_to_be_invoked.ShowSubpanel( _name, _data );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any other count, or a name that is neither a string nor nil (a number, for example),
            // lands here.
            return LuaAPI.luaL_error(L, "invalid arguments to UIPanel.ShowSubpanel!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateSubpanel(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Same overload rules as ShowSubpanel: three slots pass the data along, two pass
                // null.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && translator.Assignable<object>(L, 3)) 
                {
                    string _name = LuaAPI.lua_tostring(L, 2);
                    object _data = translator.GetObject(L, 3, typeof(object));
                    
                    gen_to_be_invoked.UpdateSubpanel( _name, _data );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))) 
                {
                    string _name = LuaAPI.lua_tostring(L, 2);
                    object _data = null;
                    
                    gen_to_be_invoked.UpdateSubpanel( _name, _data );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UIPanel.UpdateSubpanel!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_HideSubpanel(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                    // Read without a count or type check; arguments after the name are ignored.
                    string _name = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.HideSubpanel( _name );
                    
                    
                    
                    return 0;
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSubPanel(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                    string _name = LuaAPI.lua_tostring(L, 2);
                    
                        // The returned panel goes back to Lua through the translator, and the 1
                        // returned tells Lua there is one result.
                        UIPanel gen_ret = gen_to_be_invoked.GetSubPanel( _name );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_HideAllSubpanel(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    gen_to_be_invoked.HideAllSubpanel(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsShow(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                    // The sub-panel name comes from slot 2, and the C# bool is pushed as a native
                    // Lua boolean, the single result.
                    string _subName = LuaAPI.lua_tostring(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.IsShow( _subName );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DestroyAllSubpanel(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    gen_to_be_invoked.DestroyAllSubpanel(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_sortingLayerName(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Getters find the object in slot 1 and push the member's value; the 1 returned
                // after the try tells Lua one value was pushed.
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.sortingLayerName);
            
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_sortingOrder(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
                // The int is pushed as a Lua integer rather than a float.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.sortingOrder);
            
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_luaThis(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
                // luaThis goes through the general Push, so its Lua form follows its runtime type.
                translator.Push(L, gen_to_be_invoked.luaThis);
            
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_visible(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.visible);
            
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_sortingLayerName(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Setters find the object in slot 1 and the assigned value in slot 2, as in
                // panel.sortingLayerName = value; they push nothing and return 0.
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.sortingLayerName = LuaAPI.lua_tostring(L, 2);
            
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_sortingOrder(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
                // xlua_tointeger yields a long, and the plain int cast keeps only the low 32 bits
                // in C#'s default unchecked context: 4294967297 becomes 1.
                gen_to_be_invoked.sortingOrder = (int)LuaAPI.xlua_tointeger(L, 2);
            
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_visible(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIPanel gen_to_be_invoked = (UIPanel)translator.FastGetCSObj(L, 1);
                // Lua truthiness applies: only nil and false give false, so assigning 0 or an
                // empty string sets visible to true.
                gen_to_be_invoked.visible = LuaAPI.lua_toboolean(L, 2);
            
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
