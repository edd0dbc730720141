/*
 * Holds process-wide static flags and settings, plus one shared xLua environment, that any code
 * can read or change at run time.
 */
using UnityEngine;
using XLua;
using ALRIRIO;

/// <summary>
/// These xLua attributes let Lua scripts call this class and patch it at run time.
/// </summary>
[Hotfix]
[LuaCallCSharp]
public class Global
{
    public static LuaEnv luaEnv;
    /// <summary>
    /// 是否上报
    /// </summary>
    public static bool isReport = false;

    /// <summary>
    /// 手机信息
    /// </summary>
    public static PhoneInfo phoneInfo = new PhoneInfo();

    /// <summary>
    /// 客户端判断退出的标识
    /// </summary> 
    public static bool isApplicationQuit = false;

    public static string http = "http://";
    
    /// <summary>
    /// 移动端
    /// </summary>
    public static bool isMobile = true;

    public static bool isIOS = false;

    public static bool isAndroid = true;

    /// <summary>
    /// 是编辑模式吗
    /// </summary>
    public static bool IsEditorMode = false;
    /// <summary>
    /// The four mode flags all start false and are separate booleans, so more than one could be
    /// true at once.
    /// </summary>
    public static bool IsStreamingAssetsMode = false;
    public static bool IsProductMode = false;
    public static bool IsRemoteMode = false;
}
