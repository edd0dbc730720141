using System;
using XLua.CSObjectWrap;

namespace XLua
{
    /// <summary>
    /// The part of xLua's generated code that joins the wraps in CSObjectWrap to the runtime: each
    /// wrapped type's __Register runs the first time Lua needs that type, and the enums the wraps
    /// and DelegateBridge push get their pushers.
    /// </summary>
    public partial class ObjectTranslator
    {
        partial void RegisterWraps()
        {
            DelayWrapLoader(typeof(EditorAssetBundleAsyncLoader), EditorAssetBundleAsyncLoaderWrap.__Register);
            DelayWrapLoader(typeof(EffectManager.EffectItem), EffectManagerEffectItemWrap.__Register);
            DelayWrapLoader(typeof(EffectManager), EffectManagerWrap.__Register);
            DelayWrapLoader(typeof(QFramework.Log), LogWrap.__Register);
            DelayWrapLoader(typeof(QFramework.LuaLoader), LuaLoaderWrap.__Register);
            DelayWrapLoader(typeof(ToastManager), ToastManagerWrap.__Register);
            DelayWrapLoader(typeof(UIBase), UIBaseWrap.__Register);
            DelayWrapLoader(typeof(UIPanel), UIPanelWrap.__Register);
            DelayWrapLoader(typeof(UIRawImage), UIRawImageWrap.__Register);
        }

        public void PushResourceLocation(IntPtr L, ResourceLocation val) { PushAny(L, val); }
        public void PushLogLogLevel(IntPtr L, QFramework.Log.LogLevel val) { PushAny(L, val); }
        public void PushUIButtonEvent(IntPtr L, UIButtonEvent val) { PushAny(L, val); }
    }
}
