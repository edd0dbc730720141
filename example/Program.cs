using System;
using System.IO;
using UnityEditor;
using UnityEngine;

/// <summary>
/// The host's part of the game, as the engine plays it: build the bundles into the package,
/// point the device's data folder at a work folder, start Entrance, run frames, then quit.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "Assets")) || !Directory.Exists(Path.Combine(root, "src")))
            root = Path.GetDirectoryName(root);
        string work = Path.Combine(Path.GetTempPath(), "game-example");
        if (Directory.Exists(work)) Directory.Delete(work, true);
        Application.streamingAssetsPath = Path.Combine(work, "StreamingAssets");
        Application.persistentDataPath = Path.Combine(work, "persistent");

        BuildPipeline.assetRoots.Add(root);
        BuildPipeline.BuildAssetBundles(Path.Combine(Application.streamingAssetsPath, "Bundles"), BuildAssetBundleOptions.None, BuildTarget.Android);

        new GameObject("Entrance").AddComponent<Entrance>();
        bool booted = EngineLoop.RunUntil(() => ObjectPoolManager.Instance.IsExistPool(ToastManager.TOAST_POOL), 1 / 30f, 300);
        if (booted)
        {
            Singleton<ToastManager>.Instance.Show("Boot finished", 2, 1f);
            for (int i = 0; i < 45; i++) EngineLoop.Frame(1 / 30f);
        }
        EngineLoop.Quit();

        Console.WriteLine("---- " + Path.Combine(Application.persistentDataPath, QFramework.Log.LOG_FILE) + " ----");
        Console.WriteLine(File.ReadAllText(Path.Combine(Application.persistentDataPath, QFramework.Log.LOG_FILE)));
        return booted && Global.isApplicationQuit ? 0 : 1;
    }
}
