/*
 * Supplies the bytes of a Lua script to a custom loader, first from a file under the persistent
 * data folder and then from the "scripts" asset bundle. Init must open the bundle before loader
 * can use it, and Destory unloads it. Both lookups build their path with similar rules: names with
 * "/" are used as given, names with "Panel" go into a UI folder named after their prefix, and
 * ".bytes" names keep their own extension.
 */
using System.IO;
using UnityEngine;
using XLua;

namespace QFramework;

[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag.No)]
public class LuaLoader {
    public const string LUA_ASSETBUNDLE = "scripts";
    /// <summary>
    /// Null before Init and after Destory; loader skips the bundle while it is null.
    /// </summary>
    private static AssetBundle luaAB;

    private const string LUA_RELATIVE = "Assets/Scripts/Lua/Scripts/{0}.lua.txt";
    private const string BYTE_RELATIVE = "Assets/Scripts/Lua/Scripts/{0}";
    private const string UI_PATTERN = "Assets/Scripts/Lua/Scripts/UI/{0}/{1}.lua.txt";
    private const string EXTERNAL_PATTERN = "{0}/{1}/{2}/{3}.lua.txt";

    /// <summary>
    /// 初始化资源配置
    /// </summary>
    public static void Init() {
        string path = ResourceUtil.GetFileUrl(LUA_ASSETBUNDLE);
        // The bundle starts BUNDLE_OFFSET bytes into the file, and crc 0 turns off the CRC check.
        luaAB = AssetBundle.LoadFromFile(path, 0, ResourceManager.BUNDLE_OFFSET);
    }

    /// <summary>
    /// 自定义Lua加载过程
    /// </summary>
    public static byte[] loader(ref string filename) {
        TextAsset asset = null;
        byte[] bytes = null;
        string abUrl = GetLuaScriptPath(filename);
        string externalUrl = GetPersistentDataPath(filename);
        // A file under the persistent data folder wins over the bundled copy, so placing a script
        // there replaces the bundled one.
        if(File.Exists(externalUrl)) {
            Log.Debug("externalUrl = " + externalUrl);
            return Util.GetEncryptBytes(externalUrl);
        }

        if(luaAB != null) {
            asset = luaAB.LoadAsset(abUrl) as TextAsset;
        }
        if(asset != null) {
            bytes = asset.bytes;
            // The bytes are taken first, and the TextAsset is then unloaded, so loaded scripts do
            // not keep holding asset memory.
            Resources.UnloadAsset(asset);
            return bytes;
        }
        // Null means this loader has no script by that name.
        return null;
    }

    /// <summary>
    /// 获取LuaScript资源路径
    /// </summary>
    private static string GetLuaScriptPath(string filename) {
        // Checks run in order: ".bytes", then "/", then "Panel". "ShopPanel_Cell" maps to
        // Assets/Scripts/Lua/Scripts/UI/ShopPanel/ShopPanel_Cell.lua.txt, while "ui/ShopPanel"
        // contains "/" and so skips the UI folder.
        if(filename.EndsWith(".bytes")) {
            return string.Format(BYTE_RELATIVE, filename);
        }
        if(filename.IndexOf("/") != -1) {
            return string.Format(LUA_RELATIVE, filename);
        }
        if(filename.IndexOf("Panel") != -1) {
            // "-" is checked before "_", so "BagPanel-Item_A" uses folder "BagPanel"; with
            // neither, the folder is the whole name.
            if(filename.IndexOf("-") != -1) {
                return string.Format(UI_PATTERN, filename.Substring(0, filename.IndexOf("-")), filename);
            } else if(filename.IndexOf("_") != -1) {
                return string.Format(UI_PATTERN, filename.Substring(0, filename.IndexOf("_")), filename);
            }
            return string.Format(UI_PATTERN, filename, filename);
        }
        return string.Format(LUA_RELATIVE, filename);
    }

    private static string GetPersistentDataPath(string filename) {
        string tempUrl = filename;
        if(filename.IndexOf("/") != -1) {
            tempUrl = filename;
        } else if(filename.IndexOf("Panel") != -1) {
            if(filename.IndexOf("-") != -1) {
                tempUrl = IOUtil.Combine("UI", filename.Substring(0, filename.IndexOf("-")), filename);
            } else if(filename.IndexOf("_") != -1) {
                tempUrl = IOUtil.Combine("UI", filename.Substring(0, filename.IndexOf("_")), filename);
            } else {
                tempUrl = IOUtil.Combine("UI", filename, filename);
            }
        }
        // A ".bytes" name discards the UI step and is looked for directly in Bundles/scripts under
        // persistentDataPath; other names get ".lua.txt" appended.
        if(filename.EndsWith(".bytes")) {
            tempUrl = IOUtil.Combine(Application.persistentDataPath, "Bundles", LUA_ASSETBUNDLE, filename);
        } else {
            tempUrl = string.Format(EXTERNAL_PATTERN, Application.persistentDataPath, "Bundles", LUA_ASSETBUNDLE, tempUrl);
        }
        return tempUrl;
    }

    /// <summary>
    /// 销毁自身
    /// </summary>
    public static void Destory() {
        if(luaAB != null) {
            // Passing true also unloads assets already loaded from the bundle; clearing luaAB
            // makes loader stop using it.
            luaAB.Unload(true);
            luaAB = null;
        }
    }
}
