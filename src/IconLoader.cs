/*
 * Loads and caches icon sprites from one asset bundle per icon folder. The Init coroutine must run
 * first: it reads a newline-separated list of folder names and loads one bundle for each into
 * abDict, and CheckInit lets other coroutines wait until that finishes. Load picks the bundle from
 * the part of the name before its first slash and caches each result in spriteCache until Destory
 * unloads everything.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class IconLoader {
    private const string ICON_TEXTURE = "Assets/Arts/Textures/UI/Icon/{0}.png";

    private const string HOLDER_ASSETBUNDLE = "Holder/";

    private static Dictionary<string, AssetBundle> abDict = new Dictionary<string, AssetBundle>();

    private static Dictionary<string, Sprite> spriteCache = new Dictionary<string, Sprite>();

    private static bool _isInit = false;

    public static IEnumerator Init() {
        byte[] bytes = ResourceManager.Instance.LoadBytes("Raw/Configs/icon_loader.dat");
        // Carriage returns are removed so Windows line endings don't leave a trailing '\r' on each
        // name.
        string[] arr = Encoding.UTF8.GetString(bytes).Replace("\r",string.Empty).Split('\n');
        foreach (var name in arr) {
            // The name is lowercased for the path (for example, "Item" loads "ui/icon/item/item"),
            // but abDict keeps the original case as its key, and a repeated name makes Add throw.
            var resLoader = ResourceManager.Instance.LoadFileAsync(string.Format("ui/icon/{0}/{0}", name.ToLower()),null,null,true);
            while (!resLoader.isDone) {
                yield return null;
            }
            abDict.Add(name, resLoader.assetbundle);
            resLoader.Dispose();
        }
        _isInit = true;
    }
	
	public static IEnumerator CheckInit() {
		while (!_isInit) {
			yield return null;
		}
	}

    public static Sprite Load(string fileName) {
        Sprite sp = null;
        string path = string.Format(ICON_TEXTURE, fileName);
        if (spriteCache.ContainsKey(path)) {
            return spriteCache[path];
        }
        // fileName must contain '/'. For example, "item/sword" looks up the bundle "item".
        string folder = fileName.Substring(0, fileName.IndexOf("/"));
        if (!abDict.ContainsKey(folder)) {
            Log.Error("加载的配置不在配置中：Raw/Configs/icon_loader.dat");
            return null;
        }
        sp = abDict[folder].LoadAsset<Sprite>(path);
        // A null result is cached too, so a missing sprite is not looked up again.
        spriteCache[path] = sp;
        return sp;
    }

    public static void LoadHolder(Image img,string fileName) {
        var path = HOLDER_ASSETBUNDLE + fileName;
        ResourceManager.Instance.LoadAssetAsync(path, OnHolderLoad, img);
    }

    /// <summary>
    /// Copies the sprite from the loaded SpriteHolder onto the Image passed as user data, then
    /// unloads the holder asset.
    /// </summary>
    private static void OnHolderLoad(object asset, object holderImg) {
        if (asset != null && holderImg != null) {
            SpriteHolder holder = asset as SpriteHolder;
            (holderImg as Image).sprite = holder.sprite;
            Resources.UnloadAsset(holder);
        }
    }

    public static void Destory() {
        foreach (var pair in abDict) {
            // Unload(true) also destroys the assets already loaded from each bundle.
            pair.Value.Unload(true);
        }
        abDict.Clear();
        foreach (var res in spriteCache) {
            Resources.UnloadAsset(res.Value);
        }
        spriteCache.Clear();
    }
}
