/*
 * Makes UIRawImage usable from Lua through xLua: __Register installs two methods, a getter and
 * setter for imagePath, and a no-argument constructor, and each callback turns one Lua call into a
 * call on the C# object. Every callback finds the ObjectTranslator for the Lua state, takes the
 * UIRawImage from stack slot 1, and converts any C# exception into a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    public class UIRawImageWrap
    {
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UIRawImage);
            // The counts 0, 2, 1, 1 size the metamethod, method, getter and setter tables and are
            // kept equal to the registrations that follow.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 1, 1, -1);
            
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshTexture", _m_RefreshTexture);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Dispose", _m_Dispose);
            
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "imagePath", _g_get_imagePath);
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "imagePath", _s_set_imagePath);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            Utils.EndClassRegister(type, L, translator);
        }
        
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
			
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A call such as UIRawImage() leaves only the class table on the stack, so 1 means
                // no arguments; anything more reaches the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    UIRawImage gen_ret = new UIRawImage();
					translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UIRawImage constructor!");
            
        }
        
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RefreshTexture(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Neither method takes arguments and no count is checked, so any extra Lua
                // arguments are ignored.
                UIRawImage gen_to_be_invoked = (UIRawImage)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    gen_to_be_invoked.RefreshTexture(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Dispose(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIRawImage gen_to_be_invoked = (UIRawImage)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    gen_to_be_invoked.Dispose(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_imagePath(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIRawImage gen_to_be_invoked = (UIRawImage)translator.FastGetCSObj(L, 1);
                // Pushes imagePath as a Lua string and returns 1 for that one value.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.imagePath);
            
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_imagePath(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UIRawImage gen_to_be_invoked = (UIRawImage)translator.FastGetCSObj(L, 1);
                // Takes the value assigned in Lua, as in img.imagePath = path, from slot 2 as a
                // string; nothing is pushed, hence the 0 returned.
                gen_to_be_invoked.imagePath = LuaAPI.lua_tostring(L, 2);
            
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
