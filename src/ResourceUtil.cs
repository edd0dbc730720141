/*
 * Maps asset paths to asset-bundle file names and builds paths or URLs for them in the persistent
 * data folder, in StreamingAssets or on the CDN; it also reports a platform name. The path
 * builders convert any name lacking ".assetbundle" through AssetBundlePathToAssetBundleName and
 * place bundles under a "Bundles" folder. Exists and GetFileUrl with Auto look in persistent
 * storage first, then in StreamingAssets through EngineAndroidPlugin, and GetFileUrl falls back to
 * GameConfig.cdn. In the editor, the platform comes from the active build target, read by
 * reflection and cached in a static field.
 */
using System.IO;
 
using System.Reflection;
using System;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class ResourceUtil
{
 
    /// <summary>
    /// Build target name from the last reflection lookup; it is reused only while the editor is
    /// playing.
    /// </summary>
    private static string _unityEditorEditorUserBuildSettingsActiveBuildTarget = null;

    #region 常规方法

    /// <summary>
    /// Unmatched targets or platforms, and a null build target, all give "Windows"; for example,
    /// "WebGL" in the editor returns "Windows".
    /// </summary>
    public static string GetPlatformName()
    {
        var result = "Windows";
        if (UnityEngine.Application.isEditor)
        {
            switch (UnityEditor_EditorUserBuildSettings_activeBuildTarget)
            {
                case "StandaloneOSX":
                case "StandaloneOSXIntel":
                case "StandaloneOSXIntel64":
                case "StandaloneOSXUniversal": result = "MacOS"; break;
                case "StandaloneWindows":
                case "StandaloneWindows64": result = "Windows"; break;
                case "Android": result = "Android"; break;
                case "iPhone":
                case "iOS": result = "iOS"; break;
            }
        }
        else
        {
            switch (UnityEngine.Application.platform)
            {
                case UnityEngine.RuntimePlatform.WindowsPlayer: result = "Windows"; break;
                case UnityEngine.RuntimePlatform.OSXPlayer: result = "MacOS"; break;
                case UnityEngine.RuntimePlatform.Android: result = "Android"; break;
                case UnityEngine.RuntimePlatform.IPhonePlayer: result = "iOS"; break;
            }
        }
        return result;
    }

    /// <summary>
    /// Result is StreamingAssets, plus "Bundles" and the bundle-name form of assetPath when isAb is
    /// set, passed through IOUtil.Separator.
    /// </summary>
    public static string GetStreamingAssetsDataPath(string assetPath = null, bool isAb = true, bool isAsync = false)
    {
        var resPath = UnityEngine.Application.streamingAssetsPath;
        var scheme = (isAsync ? "file://" : string.Empty);
        scheme = string.Empty; // 不知道为什么加不加"file://"会出问题, 先禁止(文件路径能生效，但最后加载, Android打出来的Apk内空有个file:/)
        if (isAb)
        {
            resPath = Path.Combine(resPath, "Bundles");
        }
        if (!string.IsNullOrEmpty(assetPath))
        {
            if (isAb && !assetPath.Contains(".assetbundle"))
            {
                assetPath = AssetBundlePathToAssetBundleName(assetPath);
            }
            resPath = Path.Combine(resPath, assetPath);
        }
        resPath = scheme + resPath;
        resPath = IOUtil.Separator(resPath);
        return resPath;
    }

    public static string GetPersistentDataPath(string assetPath = null, bool isAb = true, bool isAsyncRead = false)
    {
        var scheme = (isAsyncRead ? "file://" : string.Empty);
        var resPath = UnityEngine.Application.persistentDataPath;
        if (isAb)
        {
            resPath = Path.Combine(resPath, "Bundles");
        }
        if (!string.IsNullOrEmpty(assetPath))
        {
            if (isAb && !assetPath.Contains(".assetbundle"))
            {
                assetPath = AssetBundlePathToAssetBundleName(assetPath);
            }
            resPath = Path.Combine(resPath, assetPath);
        }
        resPath = scheme + resPath;
        resPath = IOUtil.Separator(resPath);
        return resPath;
    }

    /// <summary>
    /// Converts to the bundle name first, so the path builders below do not convert again.
    /// Persistent checks the file system. StreamingAssets asks EngineAndroidPlugin with a path
    /// relative to StreamingAssets, so "Bundles" is prepended here. Auto tries persistent, then
    /// StreamingAssets. filePath must not be null.
    /// </summary>
    public static bool Exists(string filePath, bool isAb = true, ResourceLocation location = ResourceLocation.Auto)
    {
        if (isAb && !filePath.EndsWith(".assetbundle"))
        {
            filePath = AssetBundlePathToAssetBundleName(filePath);
        }
        if (location == ResourceLocation.Persistent)
        {
            return File.Exists(GetPersistentDataPath(filePath, isAb));
        }
        else if (location == ResourceLocation.StreamingAssets)
        {
            if (isAb)
            {
                filePath = Path.Combine("Bundles", filePath);
            }
            return EngineAndroidPlugin.IsAssetExists(filePath);
        }
        else
        {
            if (File.Exists(GetPersistentDataPath(filePath, isAb)))
            {
                return true;
            }
            if (isAb)
            {
                filePath = Path.Combine("Bundles", filePath);
            }
            return EngineAndroidPlugin.IsAssetExists(filePath);
        }
    }

    /// <summary>
    /// An explicit location returns its path without checking that the file exists. Auto prefers a
    /// persistent copy, then a StreamingAssets one; otherwise it builds GameConfig.cdn + "/" +
    /// bundle name, e.g. cdn + "/ui/mainpanel_prefab.assetbundle".
    /// </summary>
    public static string GetFileUrl(string filePath, bool isAb = true, ResourceLocation location = ResourceLocation.Auto, bool isAsyncRead = true)
    {
        if (location == ResourceLocation.Persistent)
        {
            return GetPersistentDataPath(filePath, isAb, isAsyncRead);
        }
        else if (location == ResourceLocation.StreamingAssets)
        {
            return GetStreamingAssetsDataPath(filePath, isAb, isAsyncRead);
        }

        if (Exists(filePath, isAb, ResourceLocation.Persistent))
        {
            return GetPersistentDataPath(filePath, isAb, isAsyncRead);
        }
        else if (Exists(filePath, isAb, ResourceLocation.StreamingAssets))
        {
            return GetStreamingAssetsDataPath(filePath, isAb, isAsyncRead);
        }

        if (isAb && !filePath.Contains(".assetbundle"))
        {
            filePath = AssetBundlePathToAssetBundleName(filePath);
        }
         

        var url = GameConfig.cdn + "/" + filePath;
        url = IOUtil.Separator(url);
        return url;
    }

    /// <summary>
    /// Example: "Assets/Arts/BundleResources/UI/Main Panel.prefab" loses its prefix, then spaces
    /// are removed and dots become underscores ("UI/MainPanel_prefab"). ".assetbundle" is appended
    /// after that replacement so its own dot survives, and lowercasing gives
    /// "ui/mainpanel_prefab.assetbundle". Null or empty input gives null.
    /// </summary>
    public static string AssetBundlePathToAssetBundleName(string assetPath)
    {
        if (!string.IsNullOrEmpty(assetPath))
        {
            if (assetPath.StartsWith("Assets/"))
            {
                assetPath = AssetsPathToPackagePath(assetPath);
            }
            assetPath = assetPath.Replace(" ", string.Empty).Replace(".", "_");
            assetPath = assetPath + ".assetbundle";
            return assetPath.ToLower();
        }
        return null;
    }

    /// <summary>
    /// Inverse of AssetsPathToPackagePath for paths under the bundle resources folder.
    /// </summary>
    public static string PackagePathToAssetsPath(string assetPath)
    {
        return "Assets/Arts/BundleResources/" + assetPath;
    }

    /// <summary>
    /// Paths outside that folder come back unchanged.
    /// </summary>
    public static string AssetsPathToPackagePath(string assetPath)
    {
        if (assetPath.StartsWith("Assets/Arts/BundleResources/"))
        {
            return assetPath.Substring("Assets/Arts/BundleResources/".Length);
        }
        return assetPath;
    }

    #endregion

    #region 通过反射获取类型


    /// <summary>
    /// Scans loaded assemblies for UnityEditor and reads EditorUserBuildSettings.activeBuildTarget
    /// as its enum name, such as "Android". Returns null when no UnityEditor assembly is loaded,
    /// and outside play mode it repeats the lookup on every read.
    /// </summary>
    private static string UnityEditor_EditorUserBuildSettings_activeBuildTarget
    {
        get
        {
            if (UnityEngine.Application.isPlaying)
            {
                if (!string.IsNullOrEmpty(_unityEditorEditorUserBuildSettingsActiveBuildTarget))
                {
                    return _unityEditorEditorUserBuildSettingsActiveBuildTarget;
                }
            }

            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            for (int i = 0; i < assemblies.Length; i++)
            {
                var assembly = assemblies[i];
                if (assembly.GetName().Name == "UnityEditor")
                {
                    var type = assembly.GetType("UnityEditor.EditorUserBuildSettings");
                    var activeBuildTarget = type.GetProperty("activeBuildTarget");
                    var result = activeBuildTarget.GetGetMethod().Invoke(null, null).ToString();
                    _unityEditorEditorUserBuildSettingsActiveBuildTarget = result;
                    return result;
                }
            }

            return null;
        }
    }

    #endregion
}
